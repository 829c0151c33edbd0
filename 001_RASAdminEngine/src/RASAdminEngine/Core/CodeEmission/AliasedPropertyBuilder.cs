/*
 * Adds read-only alias properties to a type under construction, one for each LegacyName attribute
 * that the base collected for the original property. Each alias gets its own getter, whose IL
 * forwards to the original property's getter on the same instance. Reading any alias therefore
 * returns exactly what the original property returns. No field and no constructor code is emitted
 * here, unlike BaseAliasedMemberBuilder.
 */
using System.Reflection;
using System.Reflection.Emit;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.CodeEmission
{
    internal class AliasedPropertyBuilder : BaseMemberBuilder, IParameterBuilder
    {
        public AliasedPropertyBuilder(
            TypeBuilder typeBuilder,
            PropertyInfo originalProperty,
                APIVersion apiVersion)
            : base(typeBuilder, originalProperty, apiVersion) { }

        public void BuildParameter(Label jumpNext)
        {
            // With an empty LegacyNameAttrs nothing is emitted, and the original property keeps
            // its single name.
            foreach (LegacyNameAttribute legacyName in LegacyNameAttrs)
            {
                PropertyBuilder propertyBuilder = TypeBuilder.DefineProperty(legacyName.Alias, // the key property exposed to PowerShell
                                                                             PropertyAttributes.HasDefault,
                                                                             OriginalProperty.PropertyType,
                                                                             System.Type.EmptyTypes);
                // The get_<Name> name plus SpecialName follows the property-accessor convention.
                // FamANDAssem | Family together equal FamORAssem, which makes the getter protected
                // internal.
                MethodBuilder getterMethodBuilder = TypeBuilder.DefineMethod($"get_{legacyName.Alias}",
                                                                             MethodAttributes.FamANDAssem | MethodAttributes.Family |
                                                                             MethodAttributes.HideBySig |
                                                                             MethodAttributes.SpecialName,
                                                                             OriginalProperty.PropertyType,
                                                                             System.Type.EmptyTypes);

                ILGenerator pGetMethodIL = getterMethodBuilder.GetILGenerator();
                // The stack holds this, then the original getter's return value, which Ret hands
                // back unchanged.
                pGetMethodIL.Emit(OpCodes.Ldarg_0);
                pGetMethodIL.Emit(OpCodes.Callvirt, OriginalProperty.GetGetMethod());
                pGetMethodIL.Emit(OpCodes.Ret);

                propertyBuilder.SetGetMethod(getterMethodBuilder);
            }
        }
    }
}
