/*
 * Abstract base for serializable models. It routes the library's ISerializable calls to
 * overridable XML and JSON Serialize methods. It keeps the loaded XML document or JSON token, the
 * site ID and the lock state, and defines equality by reflection. CompareTo, Equals and
 * GetHashCode all walk the public instance properties, so two models of one type compare as equal
 * when their property values, list items and dictionary entries match. Subclasses must supply
 * GetObjectTableDesc and the XML SerializeObject. The JSON SerializeObject, both Serialize
 * overloads and GetWarningMsg throw NotImplementedException unless overridden.
 */
namespace RASAdminEngine.Core.OutputModels
{
    using System;
    using System.Xml;
    using System.Linq;
    using System.Collections;
    using System.Reflection;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;
    using RASAdminEngine.Core.Services;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels.VDI.VDIStatus;
    using RASSerializeLib.Interfaces;

    /// <summary>
    /// RASSerializable.
    /// </summary>
    public abstract class RASSerilazableObj : ISerializable, IComparable
    {
        protected RASSerilazableObj()
        {
        }

        /// <summary>
        /// Starts at 0 until a subclass sets it, and GetObjectSiteId returns it.
        /// </summary>
        protected uint m_SiteId { get; set; } = 0;

        protected XmlDocument m_xmlDoc { get; set; }

        protected JToken m_jsonToken { get; set; }

        protected bool m_bObtainedWithLock { get; set; }

        protected Guid m_LockedId { get; set; }

        /// <summary>
        /// Explicit interface members forward to the internal virtual overloads, so library code
        /// reaches subclass overrides without those being public.
        /// </summary>
        void ISerializable.Serialize(bool bLoad, ref XmlNode parentNode)
            => this.Serialize(bLoad, ref parentNode);

        void ISerializable.Serialize(bool bLoad, ref JToken parentNode)
            => this.Serialize(bLoad, ref parentNode);

        /// <summary>
        /// GetObjectTableDesc.
        /// </summary>
        /// <returns>table description.</returns>
        internal abstract string GetObjectTableDesc();

        /// <summary>
        /// A model that supports one format overrides only that overload, and calling the other one
        /// throws.
        /// </summary>
        internal virtual void Serialize(bool bLoad, ref XmlNode parentNode) => throw new NotImplementedException();

        internal virtual void Serialize(bool bLoad, ref JToken parentNode) => throw new NotImplementedException();

        // The serializer's helpers, for the models that call them as their own.
        internal T Property<T>(T value, bool bLoad, ref XmlNode parentNode, string XMLName, bool failOnError = true)
            => RASSerialize.Property(value, bLoad, ref parentNode, XMLName, failOnError);

        internal void List(IList list, bool bLoad, ref XmlNode parentNode, string XMLName, int initCounter = 0)
            => RASSerialize.List(list, bLoad, ref parentNode, XMLName, initCounter);

        internal abstract bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false);

        internal virtual bool SerializeObject(IRemoteSettings session, bool bLoad, ref JToken jsonToken, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, JToken xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
            => throw new NotImplementedException();

        internal virtual void UpdateNulls() { }

        internal virtual void PostSerialize(IRemoteSettings session) { }

        internal virtual string GetWarningMsg()
        {
            throw new NotImplementedException();
        }

        internal TNode GetDocument<TNode>()
            where TNode : class
        {
            // Only the exact type argument matches. XmlDocument returns the XML document and
            // JToken returns the JSON token. JObject or any other type returns null, even when a
            // token is stored.
            if (typeof(TNode) == typeof(XmlDocument))
            {
                return this.m_xmlDoc as TNode;
            }
            else if (typeof(TNode) == typeof(JToken))
            {
                return this.m_jsonToken as TNode;
            }

            return default(TNode);
        }

        internal void SetDocument<TNode>(TNode document)
        {
            // The same exact-type rule applies here. A call whose TNode is inferred as JObject or
            // XmlNode stores nothing.
            if (typeof(TNode) == typeof(XmlDocument))
            {
                this.m_xmlDoc = document as XmlDocument;
            }
            else if (typeof(TNode) == typeof(JToken))
            {
                this.m_jsonToken = document as JToken;
            }
        }

        internal void SetLock(bool Lock)
        {
            this.m_bObtainedWithLock = Lock;
        }

        /// <summary>
        /// IsObtainedWithLock.
        /// </summary>
        /// <returns> value specifying if the data is obtained with lock.</returns>
        internal bool IsObtainedWithLock()
        {
            return this.m_bObtainedWithLock;
        }

        /// <summary>
        /// GetObjectSiteId.
        /// </summary>
        /// <returns>Site ID where to get this object.</returns>
        internal uint GetObjectSiteId()
        {
            return this.m_SiteId;
        }

        internal void GenerateLockedId()
        {
            // Each call replaces the ID with a new random GUID. Before the first call, GetLockedId
            // returns Guid.Empty.
            this.m_LockedId = Guid.NewGuid();
        }

        internal Guid GetLockedId()
        {
            return this.m_LockedId;
        }

        public int CompareTo(object obj)
        {
            // Objects that are not models are ordered by type name, ignoring case, without looking
            // at properties. A null obj skips this branch, and CompareObject then throws for it.
            if (obj != null && !(obj is RASSerilazableObj))
            {
                return String.Compare(this.GetType().Name, obj.GetType().Name, StringComparison.CurrentCultureIgnoreCase);
            }

            return CompareObject<RASSerilazableObj>(this, obj as RASSerilazableObj);
        }

        public override bool Equals(object obj)
        {
            // Null is treated as unequal here, before CompareTo, which would throw for it.
            return obj != null && this.CompareTo(obj) == 0;
        }

        protected int CompareTypes(RASSerilazableObj other)
        {
            return CompareTo((object)other);
        }

        private static int CompareObject<T>(T obj1, T obj2)
        {
            if (obj1 == null || obj2 == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            int result = 0;

            Type obj1Type = obj1.GetType();
            Type obj2Type = obj2.GetType();

            // Different types are ordered by inheritance first: comparing a RASAgentInfo with a
            // RASServerAgentInfo gives -1, so the base sorts first. Unrelated types are ordered by
            // full name, ignoring case. Properties are compared only when this step yields 0.
            if (obj2Type.IsSubclassOf(obj1Type))
            {
                result = -1;
            }
            else if (obj1Type.IsSubclassOf(obj2Type))
            {
                result = 1;
            }
            else if (obj1Type != obj2Type)
            {
                result = String.Compare(obj1Type.FullName, obj2Type.FullName, StringComparison.CurrentCultureIgnoreCase);
            }

            if (result != 0)
            {
                return result;
            }

            // Properties are read from obj1's type and applied to both objects.
            PropertyInfo[] props = obj1Type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            foreach (PropertyInfo prop in props)
            {
                if (typeof(IList).IsAssignableFrom(prop.PropertyType))
                {
                    IList list1 = (IList)prop.GetValue(obj1);
                    IList list2 = (IList)prop.GetValue(obj2);

                    // Lists of different length return -2 at once. Equal-length lists are compared
                    // item by item in index order, and the first difference decides.
                    if (list1.Count != list2.Count)
                    {
                        return -2;
                    }

                    for (int i = 0; i < list1.Count; i++)
                    {
                        result = CompareItem<object>(list1[i], list2[i]);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                }
                else if (typeof(IDictionary).IsAssignableFrom(prop.PropertyType))
                {
                    IDictionary list1 = (IDictionary)prop.GetValue(obj1);
                    IDictionary list2 = (IDictionary)prop.GetValue(obj2);

                    // Dictionaries return -4 for different sizes and -5 when a key of the first is
                    // missing from the second. Values are matched by key, so the same pairs in a
                    // different order compare as equal.
                    if (list1.Count != list2.Count)
                    {
                        return -4;
                    }

                    foreach (DictionaryEntry item in list1)
                    {
                        if (!list2.Contains(item.Key))
                        {
                            return -5;
                        }

                        result = CompareItem<object>(item.Value, list2[item.Key]);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                }
                else
                {
                    // Every other property is cast to IComparable. Two nulls count as equal, and
                    // exactly one null gives -3.
                    IComparable i1 = (IComparable)prop.GetValue(obj1);
                    IComparable i2 = (IComparable)prop.GetValue(obj2);

                    if (i1 != null && i2 != null)
                    {
                        result = i1.CompareTo(i2);
                        if (result != 0)
                        {
                            return result;
                        }
                    }
                    else if (!(i1 == null && i2 == null))
                    {
                        return -3;
                    }
                }
            }

            // A result of 0 here means every property matched.
            return result;
        }

        private static int CompareItem<T>(T value1, T value2)
        {
            // Items that implement IComparable use their own CompareTo. Other items are compared
            // recursively, property by property, through CompareObject.
            if (typeof(IComparable).IsAssignableFrom(value1.GetType()))
            {
                return (value1 as IComparable).CompareTo(value2 as IComparable);
            }
            else
            {
                return CompareObject<T>(value1, value2);
            }
        }

        public override int GetHashCode()
        {
            return CalculateHashCode(this);
        }

        /// <summary>
        /// Combines hash codes with XOR. Each list item adds its own hash, while dictionaries and
        /// null values add 0. Because XOR ignores order, list order does not affect the hash, and a
        /// list holding two items that both hash to 5 contributes 5 ^ 5 = 0.
        /// </summary>
        private static int CalculateHashCode<T>(T objInst)
        {
            if (objInst == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            int code = 0;

            PropertyInfo[] props = objInst.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            foreach (PropertyInfo prop in props)
            {
                if (typeof(IList).IsAssignableFrom(prop.PropertyType))
                {
                    foreach (var item in (IList)prop.GetValue(objInst))
                    {
                        code ^= item.GetHashCode();
                    }
                }
                else
                {
                    object value = prop.GetValue(objInst);
                    code ^= (value == null || value is IDictionary) ? 0 : value.GetHashCode();
                }
            }

            return code;
        }
    }
}
