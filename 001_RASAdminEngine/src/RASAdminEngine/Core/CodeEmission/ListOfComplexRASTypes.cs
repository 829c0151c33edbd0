/*
 * For each alias, emits constructor IL equivalent to this.field = new MemberType(); foreach (var
 * item in arg.Property) this.field.Add(new GenericTypes[0](item)); so each element of the original
 * list is wrapped in its own new object. The original property type must be generic, with a nested
 * generic Enumerator value type as List<T> has. GenericTypes[0] must have a constructor that takes
 * that enumerator's Current type.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.CodeEmission
{
    internal class ListOfComplexRASTypes : BaseAliasedMemberBuilder
    {
        public Type[] GenericTypes { get; }

        public ListOfComplexRASTypes(
            Type[] genericTypes,
            PropertyInfo originalProperty,
            Type memberType,
            ConstructorInfo typeCtor,
            ILGenerator parentClassCtorILGen,
            TypeBuilder typeBuilder,
                APIVersion apiVersion)
            : base(originalProperty, memberType, typeCtor, parentClassCtorILGen, typeBuilder, apiVersion)
        {
            GenericTypes = genericTypes;
        }

        protected override void InternalBuildType(PropertyInfo originalProperty, LegacyNameAttribute legacyName, FieldBuilder backingField, Label jumpNext)
        {
            Label forEachGen = ParentClassCtorILGen.DefineLabel();
            Label forEachBody = ParentClassCtorILGen.DefineLabel();

            System.Type originalPropertyInfo = OriginalProperty.PropertyType;
            // GetNestedType returns the open nested definition, so it is closed with the list's
            // element type; for List<Foo> this gives List<Foo>.Enumerator.
            Type propEnumaratorType = originalPropertyInfo.GetNestedType("Enumerator").MakeGenericType(originalPropertyInfo.GetGenericArguments()[0]);
            PropertyInfo currentProperty = propEnumaratorType.GetProperty("Current");
            LocalBuilder enumeratorLocal = ParentClassCtorILGen.DeclareLocal(propEnumaratorType);

            ParentClassCtorILGen.Emit(OpCodes.Ldarg_0);
            // TypeCtor is called with no arguments here, so it must be parameterless; the field is
            // set before the loop so that Add has a target.
            ParentClassCtorILGen.Emit(OpCodes.Newobj, TypeCtor);
            ParentClassCtorILGen.Emit(OpCodes.Stfld, (FieldInfo)backingField);
            ParentClassCtorILGen.Emit(OpCodes.Ldarg_1);
            ParentClassCtorILGen.Emit(OpCodes.Callvirt, OriginalProperty.GetGetMethod());

            ParentClassCtorILGen.Emit(OpCodes.Callvirt, OriginalProperty.PropertyType.GetMethod("GetEnumerator"));
            ParentClassCtorILGen.Emit(OpCodes.Stloc, enumeratorLocal);
            // Jumps straight to the MoveNext test, which gives a while-loop shape, so an empty
            // list adds nothing.
            ParentClassCtorILGen.Emit(OpCodes.Br_S, forEachGen);
            ParentClassCtorILGen.MarkLabel(forEachBody);
            ParentClassCtorILGen.Emit(OpCodes.Ldarg_0);
            ParentClassCtorILGen.Emit(OpCodes.Ldfld, (FieldInfo)backingField);
            // The enumerator is a value-type local, so its address is loaded and its members are
            // invoked with Call rather than Callvirt, which keeps the enumerator's position in the
            // local itself.
            ParentClassCtorILGen.Emit(OpCodes.Ldloca_S, enumeratorLocal);
            ParentClassCtorILGen.Emit(OpCodes.Call, currentProperty.GetGetMethod());
            ParentClassCtorILGen.Emit(OpCodes.Newobj, GenericTypes[0].GetConstructor(new Type[] { currentProperty.PropertyType }));
            ParentClassCtorILGen.Emit(OpCodes.Callvirt, backingField.FieldType.GetMethod("Add"));
            ParentClassCtorILGen.MarkLabel(forEachGen);
            ParentClassCtorILGen.Emit(OpCodes.Ldloca_S, enumeratorLocal);
            ParentClassCtorILGen.Emit(OpCodes.Call, propEnumaratorType.GetMethod("MoveNext"));
            // Loops back to the body for as long as MoveNext returns true.
            ParentClassCtorILGen.Emit(OpCodes.Brtrue_S, forEachBody);
        }
    }
}
