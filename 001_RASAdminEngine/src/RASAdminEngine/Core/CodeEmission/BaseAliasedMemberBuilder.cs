/*
 * Shared template for alias properties that each own a private backing field, filled in by a
 * parent class constructor whose IL is being generated. BuildParameter first emits a guard. The
 * guard reads the original property from the constructor's first argument and branches to jumpNext
 * when the value is null, false or zero. Then, for each alias, it defines a field, a property and
 * a getter that returns the field, and lets the subclass's InternalBuildType emit the constructor
 * IL that assigns the field. All of this IL goes into the one shared ParentClassCtorILGen stream,
 * so emission order is execution order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.CodeEmission
{
    internal abstract class BaseAliasedMemberBuilder : BaseMemberBuilder, IParameterBuilder
    {
        /// <summary>
        /// Constructor of the wrapper or collection type that subclasses instantiate with Newobj.
        /// </summary>
        public ConstructorInfo TypeCtor { get; }
        protected Type MemberType { get; }
        /// <summary>
        /// Reassigned for each alias, so after BuildParameter it holds the getter of the last alias
        /// built.
        /// </summary>
        protected MethodBuilder GetterMethodBuilder { get; private set; }
        protected ILGenerator ParentClassCtorILGen { get; }
        protected abstract void InternalBuildType(PropertyInfo originalProperty, LegacyNameAttribute legacyName, FieldBuilder backingField, Label jumpNext);

        public BaseAliasedMemberBuilder(
            PropertyInfo originalProperty,
            Type memberType,
            ConstructorInfo typeCtor,
            ILGenerator parentClassCtorILGen,
            TypeBuilder typeBuilder,
            APIVersion apiVersion)
            : base(typeBuilder, originalProperty, apiVersion)
        {
            MemberType = memberType;
            TypeCtor = typeCtor;
            ParentClassCtorILGen = parentClassCtorILGen;
        }

        public void BuildParameter(Label jumpNext)
        {
            // Guarantees at least one property: with no LegacyName attributes, the original
            // property's own name becomes the alias.
            if (!LegacyNameAttrs.Any())
            {
                // If user did not specify any LegacyName properties, then we'll have to add one with the original property's name
                LegacyNameAttrs = new List<LegacyNameAttribute> { new LegacyNameAttribute(OriginalProperty.Name, APIVersion) };
            }

            // Ldarg_1 is the constructor's first parameter (Ldarg_0 is this), and
            // GetGetMethod(true) also finds a non-public getter. A null value skips the
            // initialization of every alias, so their fields keep their default.
            ParentClassCtorILGen.Emit(OpCodes.Ldarg_1);
            ParentClassCtorILGen.Emit(OpCodes.Callvirt, OriginalProperty.GetGetMethod(true));
            ParentClassCtorILGen.Emit(OpCodes.Brfalse_S, jumpNext);

            foreach (LegacyNameAttribute legacyName in LegacyNameAttrs)
            {
                // The field name is built from the alias, so each alias has a distinct field,
                // which InternalBuildType fills separately.
                FieldBuilder backingField = TypeBuilder.DefineField($"<{legacyName.Alias}>k__BackingField", MemberType, FieldAttributes.Private);
                PropertyBuilder propertyBuilder = TypeBuilder.DefineProperty(legacyName.Alias, // the key property exposed to PowerShell
                                                                             PropertyAttributes.HasDefault,
                                                                             MemberType,
                                                                             Type.EmptyTypes);
                GetterMethodBuilder = TypeBuilder.DefineMethod($"get_{legacyName.Alias}",
                                                               MethodAttributes.FamANDAssem | MethodAttributes.Family |
                                                               MethodAttributes.HideBySig |
                                                               MethodAttributes.SpecialName,
                                                               MemberType,
                                                               Type.EmptyTypes);

                ILGenerator pGetMethodIL = GetterMethodBuilder.GetILGenerator();
                pGetMethodIL.Emit(OpCodes.Ldarg_0);
                // The getter only loads the backing field from this.
                pGetMethodIL.Emit(OpCodes.Ldfld, backingField);
                pGetMethodIL.Emit(OpCodes.Ret);

                propertyBuilder.SetGetMethod(GetterMethodBuilder);

                // This runs after the guard, so subclass IL can assume the original property value
                // is non-null.
                InternalBuildType(OriginalProperty, legacyName, backingField, jumpNext);
            }
        }
    }
}
