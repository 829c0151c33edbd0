/*
 * For each alias, emits constructor IL equivalent to this.field = new T(arg.Property), which wraps
 * the original property's value in the type that TypeCtor constructs. TypeCtor must take exactly
 * one parameter that accepts the property's type.
 */
using System.Reflection;
using System.Reflection.Emit;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.CodeEmission
{
    internal class ComplexRASType : BaseAliasedMemberBuilder
    {
        public ComplexRASType(PropertyInfo originalProperty,
                              System.Type memberType,
                              ConstructorInfo typeCtor,
                              ILGenerator parentClassCtorILGen,
                              TypeBuilder typeBuilder,
                              APIVersion apiVersion)
            : base(originalProperty, memberType, typeCtor, parentClassCtorILGen, typeBuilder, apiVersion) { }

        protected override void InternalBuildType(PropertyInfo originalProperty, LegacyNameAttribute legacyName, FieldBuilder backingField, Label jumpNext)
        {
            // Stack order matters: this goes first as the Stfld target, then the property value as
            // the Newobj argument, and Newobj leaves the new object for Stfld to store.
            ParentClassCtorILGen.Emit(OpCodes.Ldarg_0);
            ParentClassCtorILGen.Emit(OpCodes.Ldarg_1);
            ParentClassCtorILGen.Emit(OpCodes.Callvirt, originalProperty.GetGetMethod(true));
            ParentClassCtorILGen.Emit(OpCodes.Newobj, TypeCtor);
            ParentClassCtorILGen.Emit(OpCodes.Stfld, (FieldInfo)backingField);
        }
    }
}
