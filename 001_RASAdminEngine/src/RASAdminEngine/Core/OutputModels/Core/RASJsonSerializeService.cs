/*
 * Provides the JSON side of the serialize-service contract: finding tokens by path, converting
 * tokens to CLR values, writing values back and creating missing properties. GetNode is the base
 * lookup through SelectToken. GetItem adds conversion through DeserilizeItem and optional removal.
 * SetItem finds or creates its target through GetAndCreateNode and writes it with SerializeItem.
 * GetAndCreateNode adds a node only when the current thread's CreateNode data slot holds a value,
 * which RASJsonSerialize.SaveList sets around nested saves.
 */
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;

namespace RASAdminEngine.Core.OutputModels.Core
{
    /// <summary>
    /// Serialization service for generic Json objects
    /// </summary>
    public class RASJsonSerializeService : ISerializeService<JToken>
    {
        public RASJsonSerializeService()
        {
        }

        /// <summary>
        /// Retrieve and deserialize an item, optionally removing its node afterwards
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="itemType"></param>
        /// <param name="itemName"></param>
        /// <param name="bDelNode"></param>
        /// <param name="failOnNotFound"></param>
        /// <returns></returns>
        public object GetItem(JToken parentNode, Type itemType, string itemName, bool bDelNode, bool failOnNotFound = false)
        {
            // The node is null when absent, and DeserilizeItem turns that into a null result.
            JToken childNode = GetNode(itemName, ref parentNode, failOnNotFound);
            // This will ALWAYS deserialize the itemName.
            object item = DeserilizeItem(itemType, childNode);

            if (bDelNode)
            {
                // SelectToken treats a dot as a path step, so "A.B" reads B inside A. After B is
                // removed, A is dropped as well if nothing is left in it.
                if (itemName.Contains("."))
                {
                    //Remove the node if it is aggregated node and no value exist
                    string[] itemSplittedList = itemName.Split('.');
                    JToken aggregatedNode = GetAndCreateNode(itemSplittedList[0], ref parentNode, false);
                    childNode?.Remove();
                    if (!aggregatedNode.HasValues)
                        aggregatedNode.Remove();
                }
                else
                {
                    childNode?.Remove();
                }
            }

            return item;
        }

        public object DeserilizeItem(Type itemType,
            JToken token)
        {
            // An absent token gives null, which RASJsonSerialize.Property treats as "use the
            // default".
            if (token == null)
                return null;

            //If the type is of nullable<someType> get the underlying type and use it instead.
            Type underlyingType = Nullable.GetUnderlyingType(itemType);
            // Nullable types are matched by their underlying type, so uint? and uint share the
            // same branch.
            switch (underlyingType?.FullName ?? itemType.FullName)
            {
                case "System.String":
                    return token.Value<string>();

                // Integer types are parsed from the token's string form using the current culture.
                // Example: a JSON number 42 or the string "42" both give 42.
                case "System.UInt32":
                    return UInt32.Parse(token.Value<string>(), CultureInfo.CurrentCulture);

                case "System.UInt64":
                    return UInt64.Parse(token.Value<string>(), CultureInfo.CurrentCulture);

                case "System.Int64":
                    return Int64.Parse(token.Value<string>(), CultureInfo.CurrentCulture);

                case "System.Int32":
                    return Int32.Parse(token.Value<string>(), CultureInfo.CurrentCulture);

                case "System.Boolean":
                    return token.Value<bool>();

                case "System.Byte[]":
                    // Byte arrays must be stored as a JSON array. Any other token kind fails the
                    // cast.
                    return ((JArray)token).ToObject(typeof(byte[]));

                default:
                    //If we have encountered an enum, get its data type and try to parse based on that.
                    if (itemType.IsEnum)
                    {
                        try
                        {
                            // An enum recurses on its underlying integer type and returns that
                            // boxed number. If this fails, control leaves the switch and the
                            // method returns null.
                            Type resolvedDataType = Enum.GetUnderlyingType(itemType);
                            return DeserilizeItem(resolvedDataType, token);
                        }
                        catch
                        {
                            break;
                        }
                    }

                    // Any other type, including compound objects, gives null.
                    return null;
            }
            //If we get to this point there may be a compound object or something we haven't considered.
            return null;
        }

        public void SetItem(JToken parentNode, Type itemType, string itemName, object item)
        {
            Type aggregatedType = Nullable.GetUnderlyingType(itemType);
            // A null nullable value is skipped entirely, so no property is created for it.
            if (aggregatedType != null && item == null)
                return;

            SerializeItem(GetAndCreateNode(itemName, ref parentNode), item);
        }

        public void SerializeItem(JToken itemNode, object item)
        {
            JProperty jProperty = itemNode as JProperty;
            // An array receives the value as a new element. A JValue is replaced through its
            // parent property. Any other node is expected to be a JProperty, which is what
            // CreateNode returns.
            switch (itemNode.GetType().ToString())
            {
                case "Newtonsoft.Json.Linq.JArray":
                    JArray array = (JArray)itemNode;
                    array.Add(item);
                    break;

                default:
                    if (itemNode.GetType().ToString() == "Newtonsoft.Json.Linq.JValue")
                        jProperty = ((JProperty)itemNode.Parent);
                    jProperty.Value = new JValue(item);
                    break;
            }
        }

        public JToken GetAndCreateNode(string itemName, ref JToken parentNode, bool failOnNotFound = false)
        {
            JToken childNode = GetNode(itemName, ref parentNode);
            if (childNode != null)
                return childNode;

            // Creation depends on the thread's CreateNode slot holding any value, so missing nodes
            // are not added outside a SaveList pass.
            if (Thread.GetData(Thread.GetNamedDataSlot("CreateNode")) != null)
                return CreateNode(itemName, ref parentNode);

            if (failOnNotFound)
                throw new SerializationException("Serialization failed to find key: " + itemName);
            return null;
        }

        public JToken GetNode(string itemName, ref JToken parentNode, bool failOnNotFound = false)
        {
            if (String.IsNullOrEmpty(itemName) || parentNode == null)
                return null;

            // itemName is a JSON path for SelectToken, not only a property name.
            JToken tmpNode = parentNode.SelectToken(itemName);
            if (tmpNode == null && failOnNotFound)
                throw new SerializationException("Serialization failed to find key: " + itemName);

            return tmpNode;
        }

        /// <summary>
        /// Returns an existing node unchanged unless removeIfExist is true. In that case the
        /// existing node is replaced by a new empty property.
        /// </summary>
        public JToken CreateNode(string itemName, ref JToken jsonToken, bool removeIfExist = false)
        {
            JToken existingChildNode = GetNode(itemName, ref jsonToken);
            if (existingChildNode != null)
            {
                if (!removeIfExist)
                    return existingChildNode;
                else
                    existingChildNode.Remove();
            }
            var jToken = new JProperty(itemName);

            //This assumes we are in an Object, HostPool/Host are the only Json object formats we accept, so this is the right expectation.
            ((JObject)jsonToken).Add(jToken);
            return jToken;
        }
    }
}
