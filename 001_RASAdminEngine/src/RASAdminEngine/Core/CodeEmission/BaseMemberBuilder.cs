/*
 * Holds the shared inputs for an object that emits one member onto a dynamic type: the type being
 * built, the source property, the target API version, and that property's legacy-name aliases.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

namespace RASAdminEngine.Core.CodeEmission
{
    internal abstract class BaseMemberBuilder
    {
        protected TypeBuilder TypeBuilder { get; }

        protected PropertyInfo OriginalProperty { get; }

        protected IEnumerable<LegacyNameAttribute> LegacyNameAttrs { get; set; }

        protected Interfaces.APIVersion APIVersion { get; }

        public BaseMemberBuilder(TypeBuilder typeBuilder, PropertyInfo originalProperty, Interfaces.APIVersion apiVersion)
        {
            APIVersion = apiVersion;
            TypeBuilder = typeBuilder;
            OriginalProperty = originalProperty;
            // The Where query is deferred, so it is re-run each time LegacyNameAttrs is
            // enumerated. An alias is kept when its version is greater than or equal to the
            // requested one.
            LegacyNameAttrs = originalProperty
                .GetCustomAttributes<LegacyNameAttribute>()
                .Where(alias => alias.APIVersion >= apiVersion);
        }
    }
}
