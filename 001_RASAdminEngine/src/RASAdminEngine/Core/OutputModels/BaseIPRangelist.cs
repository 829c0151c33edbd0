/*
 * Wraps a List<T> of IP range objects behind IList<T>, and every list member forwards straight to
 * the public RangeList property. The IPv4 and IPv6 lists differ only in the element type that
 * Serialize creates. Each Serialize call builds a fresh range, hands it the XML node so it can
 * read or write its own values, and then appends it. Every call therefore grows the list by
 * exactly one element.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    #region IPRange

    public abstract class BaseIPRangeList<T> : IList<T> where T : RASGenericIPRange
    {
        #region Base Class Implementation

        internal abstract void Serialize(bool bIsLoad, ref XmlNode parentNode);

        #region IList

        /// <summary>
        /// The constructor starts this as an empty list. The setter is public, so assigning null
        /// here makes Count, the indexer and every forwarding method throw NullReferenceException.
        /// </summary>
        public List<T> RangeList { get; set; }

        #endregion IList

        #region ICollection

        public int Count => RangeList.Count;

        public bool IsReadOnly => false;

        public T this[int index]
        {
            get => RangeList[index];
            set => RangeList[index] = value;
        }

        public BaseIPRangeList()
        {
            RangeList = new List<T>();
        }

        #endregion ICollection

        #endregion Base Class Implementation

        #region Comparison

        /// <summary>
        /// The result depends on this instance's identity and on which List object RangeList refers
        /// to, not on the ranges the list holds. Count and IsReadOnly are XORed in as well.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                    this.RangeList.GetHashCode() ^
                    this.Count.GetHashCode() ^
                    this.IsReadOnly.GetHashCode();
        }

        #endregion Comparison

        #region IList

        public int IndexOf(T item)
        {
            return RangeList.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            RangeList.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            RangeList.RemoveAt(index);
        }

        #endregion IList

        #region ICollection

        public void Add(T item)
        {
            RangeList.Add(item);
        }

        public void Clear()
        {
            RangeList.Clear();
        }

        public bool Contains(T item)
        {
            return RangeList.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            RangeList.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            return RangeList.Remove(item);
        }
        #endregion ICollection

        #region IEnumerator

        public IEnumerator<T> GetEnumerator()
        {
            // List<T>.GetEnumerator returns a struct, and the cast boxes it. The caller gets a
            // separate enumerator that still throws if the list is modified during enumeration.
            return (IEnumerator<T>)RangeList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)RangeList.GetEnumerator();
        }
        #endregion IEnumerator

    }

    public class IP4RangeList : BaseIPRangeList<IP4Range>
    {
        #region Base Class Implementation

        /// <summary>
        /// The new range is appended whatever bIsLoad is, so a save call also adds one freshly
        /// constructed element to RangeList.
        /// </summary>
        internal override void Serialize(bool bIsLoad, ref XmlNode parentNode)
        {
            IP4Range range = new IP4Range();
            range.Serialize(bIsLoad, ref parentNode);
            RangeList.Add(range);
        }


        #endregion Base Class Implementation

        #region Comparison

        /// <summary>
        /// Adds nothing to the base hash, so the element type plays no part in it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Comparison
    }

    public class IP6RangeList : BaseIPRangeList<IP6Range>
    {
        #region Base Class Implementation

        internal override void Serialize(bool bIsLoad, ref XmlNode parentNode)
        {
            IP6Range range = new IP6Range();
            range.Serialize(bIsLoad, ref parentNode);
            RangeList.Add(range);
        }

        #endregion Base Class Implementation

        #region Comparison

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Comparison
    }

    #endregion IPRange
}
