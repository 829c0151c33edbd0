/*
 * CopyType builds, for a type and an API version, a public sealed subclass in a shared dynamic
 * module. Its constructor takes an instance of the original type and copies that instance's fields
 * and settable properties into the new object. Properties carrying ParamAlias are redeclared with
 * a PowerShell Alias attribute. Properties with a legacy name or a RAS-serializable type are
 * handed to IParameterBuilder implementations, which may call CopyType again for the property's
 * type. Generated types are cached by name in the module. CopyType returns null when a type needs
 * no versioned copy.
 */
using RASAdminEngine.Core.OutputModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.Reflection.Emit;

namespace RASAdminEngine.Core.CodeEmission
{
    /// <summary>
    /// One ModuleBuilder is held for the factory's lifetime, and every generated type is defined in
    /// it; the name lookup in TypeAlreadyDefined depends on this.
    /// </summary>
    public class TypeFactory : ITypeFactory
    {
        /// <summary>
        /// Generated types derive from the original type, so an instance can be used wherever the
        /// original is expected, but nothing can derive from them.
        /// </summary>
        private const TypeAttributes PUBLIC_SEALED_TYPE = TypeAttributes.Public | TypeAttributes.Sealed;

        /// <summary>
        /// Access values inside MemberAccessMask are numbers, not independent flags: Family (4)
        /// combined with FamANDAssem (2) gives 6, the Public value, so the emitted accessors are
        /// public.
        /// </summary>
        public const MethodAttributes GETTER_SETTER_ATTRS = MethodAttributes.Family | MethodAttributes.FamANDAssem | MethodAttributes.HideBySig
                                                            | MethodAttributes.SpecialName;
        private class AliasedTypeInfo
        {
            public Type Type { get; set; }
            public ConstructorInfo TypeCtor { get; set; }
            public bool IsCollection { get; set; }
            public Type[] GenericTypes { get; set; }
        }

        private ModuleBuilder moduleBuilder;

        /// <summary>
        /// Private bool field added to every generated type; CopyType checks for it to recognise a
        /// type it produced earlier.
        /// </summary>
        private const string ALIASED_FIELD_NAME = "__aliased";

        public TypeFactory(ModuleBuilder moduleBuilder)
        {
            this.moduleBuilder = moduleBuilder;
        }

        /// <summary>Get the value of a private field.</summary>
        public static object GetPrivateField(object srcInstance, string privateFieldName)
        {
            // A null source yields null without any reflection.
            if (srcInstance == null)
            {
                return null;
            }
            Type type = srcInstance.GetType();
            // Only the runtime type's own declarations are searched, because GetField on a derived
            // type does not return private fields declared on its base classes.
            FieldInfo field = type.GetField(privateFieldName, BindingFlags.NonPublic | BindingFlags.Instance);
            return field.GetValue(srcInstance);
        }

        /// <summary>Assign a private field.</summary>
        public static void SetPrivateField(object thisObject, object srcInstance, string privateFieldName)
        {
            // If any argument is null, the target is left untouched; the emitted constructors call
            // this method at run time for every copied field.
            if (srcInstance == null || thisObject == null || privateFieldName == null)
            {
                return;
            }
            // Walks from the source's runtime type up through its bases, because a private field
            // is only visible on the type that declares it. If the same name is declared at
            // several levels, each level's field is copied.
            for (System.Type originalType = srcInstance.GetType(); originalType != (System.Type)null; originalType = originalType.BaseType)
            {
                // The walk stops at the first base that is not RAS-serializable, so framework base
                // classes are never touched.
                if (!IsRASSerializable(originalType))
                {
                    break;
                }                
                FieldInfo field = originalType.GetField(privateFieldName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != (FieldInfo)null)
                {
                    // Reads the value from the source and writes it into thisObject. This works
                    // because the generated type derives from the original, so the field also
                    // exists on the new object.
                    field.SetValue(thisObject, field.GetValue(srcInstance));
                }
            }
        }

        /// <summary>Export the type definition from an existing type.</summary>
        public Type CopyType(Type originalType, Interfaces.APIVersion apiVersion)
        {
            if (originalType == null)
                return null;

            // A type that CopyType produced is returned unchanged, so a generated type is never
            // used as the parent of another generated type.
            if (originalType.GetField(ALIASED_FIELD_NAME, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
            {
                return originalType;
            }

            string newTypeName = "";

            // Includes non-public and inherited instance properties; each one is copied in the
            // constructor loop below.
            List<PropertyInfo> props = new List<PropertyInfo>(originalType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy));

            List<FieldInfo> fields = new List<FieldInfo>();
            GetAllFieldsWithFlattenHierarchy(originalType, fields);

            // See if this type already has an alias defined for this version
            IEnumerable<LegacyNameAttribute> aliasAttrs = originalType.GetCustomAttributes<LegacyNameAttribute>();
            // Each of the three branches below either picks the new type's name or returns null
            // when the type needs no versioned copy.
            if (aliasAttrs.Any())
            {
                // For a requested version v, only an alias tagged with v or a later version
                // qualifies, and the first one returned is used. If none qualifies, null is
                // returned.
                LegacyNameAttribute aliasToUse = aliasAttrs.Where(alias => alias.APIVersion >= apiVersion).FirstOrDefault();
                if (aliasToUse == null)
                {
                    return null;
                }                
                newTypeName = aliasToUse.Alias;

                // A type already built under this alias name is reused instead of defined a second
                // time, which DefineType would reject.
                if (TypeAlreadyDefined(newTypeName, out Type existingType))
                {
                    return existingType;
                }
            }
            else if (IsRASSerializable(originalType))
            {
                // A RAS type with no alias of its own is still copied if any RAS-serializable base
                // carries LegacyName. Each level is checked without inheritance, and the walk
                // stops at the first non-RAS base.
                bool hasLegacyNameAttr = false;
                for (System.Type typeToCheck = originalType.BaseType;
                     typeToCheck != null && IsRASSerializable(typeToCheck);
                     typeToCheck = typeToCheck.BaseType)
                {
                    hasLegacyNameAttr |= (typeToCheck.IsDefined(typeof(LegacyNameAttribute), false));
                }
                if (!hasLegacyNameAttr)
                {
                    return null;
                }

                // The name is the original type name, an underscore, then the version enum's
                // ToString text.
                newTypeName = originalType.Name + '_' + apiVersion.ToString();

                if (TypeAlreadyDefined(newTypeName, out Type existingType))
                {
                    return existingType;
                }
            }
            else
            {
                // For non-RAS types, the cache is checked before the property scan, so a cached
                // type skips the scan.
                newTypeName = originalType.Name + '_' + apiVersion.ToString();

                if (TypeAlreadyDefined(newTypeName, out Type existingType))
                {
                    return existingType;
                }

                // A non-RAS type is copied only if at least one property has a ParamAlias. Any
                // version counts here; the per-version filter is applied later, per property.
                bool hasAlias = false;
                foreach (PropertyInfo info in props)
                {
                    if (info.GetCustomAttributes<ParamAliasAttribute>().Any())
                    {
                        hasAlias = true;
                        break;
                    }
                }

                if (!hasAlias)
                {
                    return null;
                }
            }

            // The original type becomes the parent, so inherited members keep working and the copy
            // can be passed where the original is expected.
            TypeBuilder builder = moduleBuilder.DefineType(newTypeName, PUBLIC_SEALED_TYPE, originalType);

            // Add the __aliased bit field, to query whether an instance is aliased or not.
            builder.DefineField(ALIASED_FIELD_NAME, typeof(bool), FieldAttributes.Private);

            // Create Ctor
            ConstructorBuilder ctorBuilder
                = builder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[] { originalType });
            ILGenerator ctorIL = ctorBuilder.GetILGenerator();
            // The emitted constructor starts by running the original's parameterless constructor
            // on the new object, so a type without one cannot be copied.
            ConstructorInfo defaultCtor = originalType.GetConstructor(Type.EmptyTypes);
            if (defaultCtor == null)
            {
                throw new Exception("Type '" + originalType.Name + "' does not have an empty ctor.");
            }
            ctorIL.Emit(OpCodes.Ldarg_0);
            ctorIL.Emit(OpCodes.Call, defaultCtor);            
            // Each gathered field becomes an emitted call to SetPrivateField(this, source, name),
            // which uses reflection every time an instance is constructed.
            foreach (FieldInfo field in fields)
            {
                AssignBaseFieldFromSourceInstance(ctorIL, field);
            }

            // Copy the properties over
            foreach (PropertyInfo property in props)
            {
                Type propertyType = property.PropertyType;
                // Each property gets its own label. It is marked just before the plain copy of
                // that property, so a builder that branches to it skips its own remaining code,
                // but the copy at the end of the loop still runs.
                Label skipCopyLabel = ctorIL.DefineLabel();

                // Properties with their own LegacyName, or RAS-typed properties on a RAS type, go
                // to a specialised builder chosen by GetParameterBuilder.
                if (property.IsDefined(typeof(LegacyNameAttribute), false) || (IsRASSerializable(originalType) && IsRASSerializable(propertyType)) )
                {
                    IParameterBuilder parameterBuilder = GetParameterBuilder(originalType, builder, ctorBuilder, ctorIL, property, apiVersion);
                    parameterBuilder.BuildParameter(skipCopyLabel);
                }
                else
                {
                    // Only aliases valid for the requested version are applied to the redeclared
                    // property.
                    IEnumerable<ParamAliasAttribute> paramAlias
                        = property.GetCustomAttributes<ParamAliasAttribute>().Where(alias => alias.APIVersion >= apiVersion);
                    if (paramAlias.Any())
                    {
                        // A property with the same name on the new type hides the inherited one,
                        // so the new property can carry the Alias attribute.
                        PropertyBuilder newProperty
                            = builder.DefineProperty(property.Name, PropertyAttributes.HasDefault, property.PropertyType, Type.EmptyTypes);
                        // Getter
                        MethodBuilder getMethod
                            = builder.DefineMethod("get_" + property.Name,
                                GETTER_SETTER_ATTRS,
                                property.PropertyType, Type.EmptyTypes);
                        ILGenerator getIL = getMethod.GetILGenerator();
                        getIL.Emit(OpCodes.Ldarg_0);
                        // The getter forwards to the original property's public getter on this;
                        // the setter below forwards to its public setter the same way.
                        getIL.Emit(OpCodes.Callvirt, property.GetGetMethod());
                        getIL.Emit(OpCodes.Ret);
                        newProperty.SetGetMethod(getMethod);

                        // Setter
                        MethodBuilder setMethod
                            = builder.DefineMethod("set_" + property.Name,
                                GETTER_SETTER_ATTRS,
                                null, new Type[] { property.PropertyType });
                        ILGenerator setIL = setMethod.GetILGenerator();
                        setIL.Emit(OpCodes.Ldarg_0);
                        setIL.Emit(OpCodes.Ldarg_1);
                        setIL.Emit(OpCodes.Callvirt, property.GetSetMethod());
                        setIL.Emit(OpCodes.Ret);
                        newProperty.SetSetMethod(setMethod);

                        // Property Attributes
                        IEnumerable<CustomAttributeData> propertyAttrDatas = property.GetCustomAttributesData().Where(AttributeIsNotOfType(typeof(ParamAliasAttribute)));

                        foreach (CustomAttributeData attributeData in propertyAttrDatas)
                        {
                            // Constructor arguments are converted with GetAttributeArgumentValue
                            // because CustomAttributeData reports array arguments as lists of
                            // typed arguments, not as arrays.
                            object[] constructorArgs =
                                attributeData.ConstructorArguments.Select(GetAttributeArgumentValue).ToArray();
                            Dictionary<FieldInfo, object> namedFieldArgs =
                                new Dictionary<FieldInfo, object>();
                            Dictionary<PropertyInfo, object> namedPropertyArgs =
                                new Dictionary<PropertyInfo, object>();
                            // CustomAttributeBuilder takes named arguments as separate field and
                            // property arrays, so they are split here by member kind.
                            foreach (CustomAttributeNamedArgument attributeInfo in attributeData.NamedArguments)
                            {
                                if (attributeInfo.IsField)
                                {
                                    namedFieldArgs[(FieldInfo)attributeInfo.MemberInfo] = attributeInfo.TypedValue.Value;
                                }
                                else
                                {
                                    namedPropertyArgs[(PropertyInfo)attributeInfo.MemberInfo] = attributeInfo.TypedValue.Value;
                                }
                            }
                            CustomAttributeBuilder cab = new CustomAttributeBuilder(attributeData.Constructor, constructorArgs.ToArray(),
                                namedPropertyArgs.Keys.ToArray(), namedPropertyArgs.Values.ToArray(),
                                namedFieldArgs.Keys.ToArray(), namedFieldArgs.Values.ToArray());
                            newProperty.SetCustomAttribute(cab);
                        }
                        // PowerShell's AliasAttribute takes a string array. For example,
                        // qualifying aliases "A" and "B" produce Alias("A","B"), and parameter
                        // binding then accepts either name.
                        Type[] types = { typeof(string[]) };
                        ConstructorInfo aliasCtorInfo = typeof(AliasAttribute).GetConstructor(types);

                        CustomAttributeBuilder aliasAttribute = new CustomAttributeBuilder(aliasCtorInfo,
                                new object[] { paramAlias.Select(aliasAttr => aliasAttr.Alias).ToArray() });
                        newProperty.SetCustomAttribute(aliasAttribute);

                    }
                }
                
                ctorIL.MarkLabel(skipCopyLabel);
                // The non-public accessors are requested too, so properties with private or
                // protected setters are also copied from the source.
                AssignBasePropertyFromSourceInstance(ctorIL, property.GetGetMethod(true), property.GetSetMethod(true));
            }

            ctorIL.Emit(OpCodes.Ret);

            // CreateType completes the type; later CopyType calls for the same name find it
            // through TypeAlreadyDefined.
            return builder.CreateType();
        }

        public static bool IsRASSerializable(System.Type originalType)
        {
            // A type counts as RAS-serializable if it implements IRASSerializable or derives from
            // RASSerilazableObj.
            return typeof(IRASSerializable).IsAssignableFrom(originalType) || typeof(RASSerilazableObj).IsAssignableFrom(originalType);
        }

        private void GetAllFieldsWithFlattenHierarchy(System.Type originalType, List<FieldInfo> fields)
        {
            // Non-public Fields The rationale for obtaining the non-public field is because I don't know of a 
            // better option.- 
            // Copying the internal state of an object SO I know a]DataContract classes can be populated by an external
            //    set of attributes during the deserialization process or might not have all of relevant 
            //    pieces of their state set - this is especially true among base classes (defined in Engine).
            // b] They contain fields that don't have corresponding properties that map to them, due to the the nature 
            //  of 'extended' AE protocol in place today.  These fields are lost during the copy process
            //  if we only vie public properties. 
            // In truth, maybe the problem is with our model and maybe they keep internal state that is not bound
            // to a valid property/json attribute in these data contracts.
            Func<System.Type, IEnumerable<FieldInfo>> GetFields = (System.Type t) =>
            {
                // Compiler-generated fields, such as auto-property backing fields, are excluded;
                // their values are copied through the properties instead.
                return t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(FieldIsNotCompilerGenerated());
            };

            System.Type currentType = originalType;

            // Field names are tracked so that, when a base declares a field with the same name,
            // only the most-derived field is kept, because the walk starts at the original type.
            HashSet<string> uniqueFields = new HashSet<string>();            
            while (currentType != null)
            {
                // Fields of non-RAS base types are not collected; this matches the stopping rule
                // in SetPrivateField.
                if (!IsRASSerializable(currentType))
                {
                    break;
                }                
                
                IEnumerable<FieldInfo> nonUniqueFields = GetFields(currentType);

                // The Add call inside Where runs when AddRange enumerates the query, once per
                // field, which is what filters out the repeated names.
                IEnumerable<FieldInfo> uniqueFieldCollection = nonUniqueFields.Where(f => uniqueFields.Add(f.Name));

                fields.AddRange(uniqueFieldCollection);
                currentType = currentType.BaseType;
            }
        }

        private static Func<FieldInfo, bool> FieldIsNotCompilerGenerated()
        {
            return (field) => { return !field.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false); };
        }

        private static object GetAttributeArgumentValue(CustomAttributeTypedArgument argument)
        {
            // Array arguments are rebuilt as real arrays of the element type, recursively. For
            // example, two string items become a string[2].
            if (argument.Value is IList<CustomAttributeTypedArgument> items)
            {
                Array array = Array.CreateInstance(argument.ArgumentType.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(GetAttributeArgumentValue(items[i]), i);
                }
                return array;
            }
            return argument.Value;
        }

        private static Func<CustomAttributeData, bool> AttributeIsNotOfType(Type type)
        {
            return (attrData) => { return attrData.AttributeType != type; };
        }

        private bool TypeAlreadyDefined(string newTypeName, out Type existingType)
        {
            // The module is the cache: any type defined there earlier under this name is returned.
            existingType = moduleBuilder.GetType(newTypeName);
            return existingType != null;
        }

        /// <summary>Return an IParameterBuilder representing the property's type.</summary>
        private IParameterBuilder GetParameterBuilder(System.Type originalType, TypeBuilder typeBuilder, ConstructorBuilder ctorBuilder, ILGenerator ctorIL, PropertyInfo property, Interfaces.APIVersion apiVersion)
        {
            // A property whose type is exactly the original type is given the TypeBuilder under
            // construction as its target instead of a call to CopyType for the same type.
            if (PropertyIsOriginalType(property, originalType))
            {
                return new ComplexRASType(property, typeBuilder, ctorBuilder, ctorIL, typeBuilder, apiVersion);
            }
            else if (typeof(IList).IsAssignableFrom(property.PropertyType))
            {
                // The element type is the first generic argument, or the array element type when
                // the list type has no generic arguments.
                Type genericType = null;
                if (property.PropertyType.GenericTypeArguments.Length > 0)
                {
                    genericType = property.PropertyType.GenericTypeArguments[0];
                }
                else
                {
                    genericType = property.PropertyType.GetElementType();
                }

                genericType = CopyType(genericType, apiVersion);
                // If the element type needs no versioned copy, the property is handled by the
                // alias-only builder.
                if (genericType == null)
                {
                    return new AliasedPropertyBuilder(typeBuilder, property, apiVersion);
                }

                // The same generic definition is closed over the copied element type. For example,
                // List<T> of the original element becomes List<T> of the generated element.
                Type listType = property.PropertyType.GetGenericTypeDefinition().MakeGenericType(new Type[] { genericType });
                return new ListOfComplexRASTypes(new Type[] { genericType }, property, listType, listType.GetConstructor(Type.EmptyTypes), ctorIL, typeBuilder, apiVersion);
            }
            else
            {
                Type type = CopyType(property.PropertyType, apiVersion);
                if (type == null)
                {
                    return new AliasedPropertyBuilder(typeBuilder, property, apiVersion);
                }
                // The target constructor is the one CopyType emitted, which takes an instance of
                // the original property type.
                return new ComplexRASType(property, type, type.GetConstructor(new Type[] { property.PropertyType }), ctorIL, typeBuilder, apiVersion);
            }
        }
        
        private static void AssignBaseFieldFromSourceInstance(ILGenerator ctorILGenerator, FieldInfo fieldInfo)
        {
            // SetPrivateField is public and static, so it can be found by name and called directly
            // from the emitted IL.
            var setPrivateFieldMethodInfo =
                typeof(TypeFactory).GetMethod("SetPrivateField");            
            ctorILGenerator.Emit(OpCodes.Ldarg_0);
            ctorILGenerator.Emit(OpCodes.Ldarg_1);
            ctorILGenerator.Emit(OpCodes.Ldstr, fieldInfo.Name);
            ctorILGenerator.Emit(OpCodes.Call, setPrivateFieldMethodInfo);                        
        }

        /// <summary>
        /// Emits this.setter(source.getter()). The getter is called virtually on the source, and
        /// the setter is called non-virtually, so the original implementation runs on the new
        /// object.
        /// </summary>
        private static void AssignBasePropertyFromSourceInstance(ILGenerator ctorILGenerator, MethodInfo getter, MethodInfo setter)
        {
            // Get-only properties emit nothing and are not copied.
            if (setter != null)
            {
                // I do not copy a base type having a null setter
                ctorILGenerator.Emit(OpCodes.Ldarg_0);
                ctorILGenerator.Emit(OpCodes.Ldarg_1);
                ctorILGenerator.Emit(OpCodes.Callvirt, getter);
                ctorILGenerator.Emit(OpCodes.Call, setter);
            }
        }

        private static bool PropertyIsOriginalType(PropertyInfo property, Type type)
        {
            // Only exact type equality matches; a subclass of the original type does not.
            return type.Equals(property.PropertyType);
        }

        private bool PropertyIsRASType(PropertyInfo property)
        {
            return null == property;
        }

        public object CreateInstance(Type type, params object[] args)
        {
            // For generated types, pass the original instance as the single argument to reach the
            // emitted copy constructor.
            return Activator.CreateInstance(type, args);
        }
    }
}
