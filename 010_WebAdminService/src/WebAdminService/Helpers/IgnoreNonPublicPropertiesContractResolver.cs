using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace WebAdminService.Helpers
{
    /// <summary>
    ///  By overriding CreateProperty, we ensure the serializer doesn't serialize internal properties
    ///  By overridding CreateProperties, we allow to ignore inherited properties regardless foo it's access modifier
    ///  It also handles the case of 'new' keyword, that hides a property in the inherited class.  
    /// </summary>
    public class IgnoreNonPublicPropertiesContractResolver : CamelCasePropertyNamesContractResolver
    {
        // This stores del class with the properties to ignore
        // It doesn't store the actual properties because internal and public will be at different levels in the hierachical chain of inheritance
        readonly Dictionary<Type, HashSet<string>> m_propertiesToIgnore;

        public IgnoreNonPublicPropertiesContractResolver()
        {
            m_propertiesToIgnore = new Dictionary<Type, HashSet<string>>();
        }

        /// <summary>
        /// Mark a property of type as ignored
        /// </summary>
        /// <param name="type"></param>
        /// <param name="propertyNames"></param>
        public void IgnoreProperty(Type type, params string[] propertyNames)
        {
            // Names match case-insensitively, so "Foo" also covers the camel-cased "foo" that
            // CreateProperty compares against.
            if (!m_propertiesToIgnore.ContainsKey(type))
                m_propertiesToIgnore[type] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var prop in propertyNames)
                m_propertiesToIgnore[type].Add(prop);
        }

        /// <summary>
        /// This method will check for non public properties of the type
        /// and will add the matching members to the IgnoreProperties list.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="members"></param>
        internal void IgnoreNewInternalProperties(Type type, List<MemberInfo> members)
        {
            //get the non public properties
            var internalProps = type
                .GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static)
                .ToList();

            //find members that will be ignored
            foreach (var propertyInfo in internalProps)
            {
                // Matching is by name only, and static non-public properties count too. The entry
                // goes under the declaring type of the first member with that name, which can be a
                // base class when a 'new' property hides it.
                var member = members.FirstOrDefault(m => m.Name.Equals(propertyInfo.Name, StringComparison.OrdinalIgnoreCase));

                //if member does not exist, ignore, since it's probably an internal property of Result<T> or Base classes.
                if (member == null)
                {
                    continue;
                }

                //now ignore it
                IgnoreProperty(member.DeclaringType, member.Name);
            }
        }

        /// <summary>
        /// IgnoreNewInternalProperties must run before the CreateProperty loop, because that loop
        /// consults the ignore set it fills.
        /// </summary>
        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            //get all members!
            var serializableMembers = GetSerializableMembers(type);

            if (serializableMembers == null)
            {
                throw new JsonSerializationException("Null collection of serializable members returned.");
            }

            //Address those internal properties as well
            IgnoreNewInternalProperties(type, serializableMembers);

            //Remove the default camelCase name, which mixes it all up
            // with this we can be sure the memberName is properly serialized.
            var nameTable = new DefaultJsonNameTable();

            var allProperties = new JsonPropertyCollection(type);

            foreach (var member in serializableMembers)
            {
                var property = CreateProperty(member, memberSerialization);

                if (property == null) continue;

                lock (nameTable)
                {
                    property.PropertyName = nameTable.Add(property.PropertyName);
                }

                allProperties.AddProperty(property);
            }

            // Clear all the ignored properties
            m_propertiesToIgnore.Clear();

            // The ignore set was just emptied, so entries added through IgnoreProperty apply only
            // to the next contract built. Properties without Order sort as -1, ahead of Order 0;
            // OrderBy is stable, so equal orders keep member order.
            var orderedProperties = allProperties.OrderBy(p => p.Order ?? -1).ToList();

            return orderedProperties;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            //perform normal serialization
            var property = base.CreateProperty(member, memberSerialization);

            //only serializable fields should be kept.
            if (IsIgnored(property.DeclaringType, property.PropertyName))
            {
                // Ignored excludes the property from both reading and writing, and ShouldSerialize
                // returning false also stops it from being written.
                property.ShouldSerialize = i => false;
                property.Ignored = true;
            }

            return property;
        }

        //helper
        bool IsIgnored(Type type, string propertyName)
        {
            // Lookup is by exact declaring type; an entry for a base class does not cover
            // properties declared in a derived one.
            if (!m_propertiesToIgnore.ContainsKey(type))
                return false;

            return m_propertiesToIgnore[type].Contains(propertyName);
        }
    }
}
