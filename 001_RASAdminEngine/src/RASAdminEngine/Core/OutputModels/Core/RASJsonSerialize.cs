/*
 * Reads and writes model values and lists against Newtonsoft JSON tokens, handing node lookup,
 * conversion and creation to one shared RASJsonSerializeService. Each call loads or saves
 * depending on bLoad, so a model's Serialize walks its members once for either direction. Property
 * handles single values and falls back to a default. List clears and refills a list from a JSON
 * array, or writes the list back through SaveList. SaveList sets the current thread's CreateNode
 * slot while nested objects serialize, so missing properties get created. When the static bDelNode
 * flag is set, every load removes the node it just consumed from the source JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels.Core
{
    /// <summary>
    /// Serialization class for json based objects
    /// </summary>
    public static class RASJsonSerialize
    {
        /// <summary>
        /// One service instance is shared by every call on every thread, and its class declares no
        /// fields.
        /// </summary>
        static RASJsonSerializeService _SerializeService = new RASJsonSerializeService();
        /// <summary>
        /// This static switch is shared across threads, not kept per thread. When it is true, every
        /// load removes the node it read, so the JSON left afterwards holds only what no model
        /// consumed.
        /// </summary>
        internal static bool bDelNode = false;

        /// <summary>
        /// Retrieve the child node for the provided node and attribute
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="parentNode"></param>
        /// <param name="failOnNotFound"></param>
        /// <returns></returns>
        public static JToken GetNode(string itemName, ref JToken parentNode, bool failOnNotFound = false)
        {
            return _SerializeService.GetNode(itemName, ref parentNode, failOnNotFound);
        }

        /// <summary>
        /// Serializing a simple property/member.
        /// The value passed is the default value,
        /// When loading a value, if there is no equivalent Json property,
        /// return the default value.
        /// If failOnNotFound is true and no equivalent exists then fail.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="bLoad"></param>
        /// <param name="parentNode"></param>
        /// <param name="itemName"></param>
        /// <param name="failOnNotFound"></param>
        /// <returns></returns>
        public static T Property<T>(T value,
            bool bLoad,
            ref JToken parentNode,
            string itemName,
            bool failOnNotFound = true)
        {
            // Loading and saving both need a parent and a name. A null parent or an empty name
            // throws rather than returning the default.
            if (parentNode == null || String.IsNullOrEmpty(itemName))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            if (bLoad)
            {
                // With the default failOnNotFound of true, an absent node throws. When
                // failOnNotFound is false, an absent node or a type with no conversion gives null,
                // and the passed value is returned instead. Example: loading "Dur" with value 0
                // from {} with failOnNotFound false returns 0.
                object item = _SerializeService.GetItem(parentNode,
                    typeof(T),
                    itemName,
                    bDelNode,
                    failOnNotFound);
                return (item != null ? (T)item : value);
            }
            else
            {
                // Saving returns the input unchanged, so callers can use the same assignment for
                // both directions.
                _SerializeService.SetItem(parentNode, typeof(T), itemName, value);
                return value;
            }
        }

        /// <summary>
        /// Serializing a list
        /// </summary>
        /// <param name="list"></param>
        /// <param name="bLoad"></param>
        /// <param name="parentNode"></param>
        /// <param name="itemName"></param>
        /// <param name="initCounter"></param>
        /// <param name="useHex"></param>
        public static void List(IList list,
            bool bLoad,
            ref JToken parentNode,
            string itemName,
            int initCounter = 0,
            bool useHex = false,
            Func<JsonIdentifierExtractor, ISerializable> Factory = null,
            object listConstructorParameter = null)
        {
            if (list == null || parentNode == null || String.IsNullOrEmpty(itemName))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (bLoad)
            {
                // Loading replaces the list contents, so an absent or empty array leaves the list
                // empty instead of keeping earlier items.
                list.Clear();

                // The cast expects an array. A missing node gives null, and then the loop runs
                // zero times.
                JArray childNodes = (JArray)_SerializeService.GetNode(itemName, ref parentNode);
                // The loop iterates a copy, so removing nodes from the real array when bDelNode is
                // set does not shift the indexes being walked.
                List<JToken> childNodeItems = childNodes?.ToList();
                for (int index = 0; index < childNodeItems?.Count; index++)
                {
                    var childNode = childNodeItems[index];
                    // The list must be a constructed generic type such as List<T>. Its first type
                    // argument decides how each element is read.
                    Type listItemType = list.GetType().GetGenericArguments()[0];
                    if (typeof(ISerializable).IsAssignableFrom(listItemType))
                    {
                        ISerializable retrievedItem;
                        // Without a factory, each element is created by reflection. The
                        // single-argument constructor is used when listConstructorParameter is
                        // given, otherwise the parameterless one. With a factory, the factory
                        // picks the instance from the element's JSON text.
                        if (Factory == null)
                        {
                            if (listConstructorParameter != null)
                            {
                                retrievedItem = (ISerializable)Activator.CreateInstance(listItemType, new[] { listConstructorParameter });
                            }
                            else
                            {
                                retrievedItem = (ISerializable)Activator.CreateInstance(listItemType);
                            }
                        }
                        else
                        {
                            retrievedItem = Factory(new JsonIdentifierExtractor(childNode.ToString()));
                        }
                        // The new element loads itself from its own array entry before it is added
                        // to the list.
                        retrievedItem.Serialize(bLoad, ref childNode);
                        list.Add(retrievedItem);
                        if (bDelNode)
                        {
                            childNode.Remove();
                        }
                    }
                    else if (childNode.GetType() == typeof(JValue))
                    {
                        list.Add(_SerializeService.DeserilizeItem(listItemType, childNode));
                        if (bDelNode)
                        {
                            // For a dotted name, the property named by the first segment is also
                            // removed once it has no values left.
                            if (itemName.Contains("."))
                            {
                                //Remove the node if it is aggregated node and no value exist
                                string[] itemSplittedList = itemName.Split('.');
                                JToken aggregatedNode = _SerializeService.GetNode(itemSplittedList[0], ref parentNode, false);
                                childNode?.Remove();
                                if (!aggregatedNode.HasValues)
                                    aggregatedNode.Remove();
                            }
                            else
                            {
                                childNode?.Remove();
                            }
                        }
                    }
                    else
                    {
                        // Any other element is treated as a JProperty and read again by its own
                        // name from its parent.
                        list.Add(_SerializeService.GetItem(childNode.Parent,
                            listItemType,
                            ((JProperty)childNode).Name,
                            bDelNode,
                            false));
                    }
                }
            }
            else
            {
                // Before saving, parent properties whose names parse as integers are removed. They
                // are collected first so the parent is not changed while its children are being
                // enumerated.
                List<JToken> propertiesToRemove = new List<JToken>();
                foreach (JProperty element in parentNode.Children())
                {
                    Int32 nVal = 0;

                    if (Int32.TryParse(element.Name, out nVal))
                    {
                        propertiesToRemove.Add(element);
                    }
                }
                foreach (var item in propertiesToRemove)
                    item.Remove();

                // An empty list writes nothing, so no array property is created for it.
                if (list.Count > 0)
                    SaveList(list, parentNode, itemName, 0, initCounter);
            }
        }

        /// <summary>
        /// Writes list elements from index curr onward under itemName. It appends to an existing
        /// array at that name, or creates one on the first serializable element.
        /// </summary>
        public static void SaveList(
            IList list,
            JToken currNode,
            string itemName,
            int curr,
            int counter = 0)
        {
            JArray childNodes = (JArray)_SerializeService.GetNode(itemName, ref currNode, false);
            for (int index = curr; index < list.Count; index++)
            {
                Type listItemType = list.GetType().GetGenericArguments()[0];
                if (typeof(ISerializable).IsAssignableFrom(listItemType))
                {
                    JToken obj = new JObject();
                    // The CreateNode slot tells GetAndCreateNode to add missing properties while
                    // an element writes itself into its new JObject. Only the call that raised the
                    // flag lowers it again, so nested lists do not lower it early.
                    bool alreadyCreatingNode = ((bool?)Thread.GetData(Thread.GetNamedDataSlot("CreateNode"))).GetValueOrDefault();
                    if (!alreadyCreatingNode)
                        Thread.SetData(Thread.GetNamedDataSlot("CreateNode"), true);
                    ((ISerializable)list[index]).Serialize(false, ref obj);
                    if (!alreadyCreatingNode)
                        Thread.SetData(Thread.GetNamedDataSlot("CreateNode"), false);
                    // The array is created only when first needed and attached to currNode, which
                    // must then be a JObject.
                    if (childNodes == null)
                    {
                        childNodes = new JArray();
                        ((JObject)currNode).Add(itemName, childNodes);
                    }
                    childNodes.Add(obj);
                }
                else
                {
                    // Elements that are not serializable go through SetItem, which appends to the
                    // node found or created under itemName.
                    _SerializeService.SetItem(currNode, listItemType, itemName, list[index]);
                }
            }
        }
    }
}
