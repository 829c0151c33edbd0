/*
 * Keeps a list of bound parameter names, each stored lower-cased with the current culture and with
 * no duplicates. Every insert goes through Add, which checks Contains first, so the constructors
 * and AddRange follow the same rules. Remove and Contains lower-case their argument the same way
 * before comparing.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;

namespace RASAdminEngine.Core.Extensions
{
    public class BoundParams
    {
        private List<string> m_list;
        internal int Count
        {
            get { return m_list.Count; }
        }

        #region constructors
        public BoundParams()
        {
            this.m_list = new List<string>();
        }
        public BoundParams(string boundParam)
        {
            this.m_list = new List<string>();
            // A null or empty string leaves the list empty instead of being added.
            if (!String.IsNullOrEmpty(boundParam))
                this.Add(boundParam);
        }
        public BoundParams(List<string> list)
        {
            this.m_list = new List<string>();
            // A null or empty list gives an empty BoundParams; otherwise each item passes through
            // Add, so duplicates are dropped.
            if (list != null && list.Count != 0)
                this.AddRange(list);
        }
        #endregion

        /// <summary>
        /// Walks the live list, so calling Add or Remove from inside fn throws
        /// InvalidOperationException.
        /// </summary>
        public void ForEach(Action<string> fn)
        {
            foreach (var param in this.m_list)
                fn(param);
        }

        /// <summary>
        /// Matches exactly after lower-casing. A null item throws NullReferenceException from
        /// ToLower.
        /// </summary>
        internal bool Contains(string item)
        {
            return (this.m_list.Contains(item.ToLower(CultureInfo.CurrentCulture)));
        }

        /// <summary>
        /// Counts entries that contain the lower-cased item as a substring, not exact matches. With
        /// entries "name" and "username", GetOccuranceCount("Name") returns 2.
        /// </summary>
        internal int GetOccuranceCount(string item)
        {
            return (this.m_list.Where(a => a.Contains(item.ToLower(CultureInfo.CurrentCulture))).Count());
        }

        /// <summary>
        /// Returns the internal list itself, so changes made through it skip the lower-casing and
        /// duplicate checks in Add.
        /// </summary>
        internal List<string> Get()
        {
            return this.m_list;
        }

        /// <summary>
        /// Add("Name") followed by Add("NAME") leaves a single entry, "name".
        /// </summary>
        internal void Add(string boundParameter)
        {
            if (!this.Contains(boundParameter))
                this.m_list.Add(boundParameter.ToLower(CultureInfo.CurrentCulture));
        }

        internal void AddRange(IEnumerable<string> boundParameters)
        {
            foreach (var param in boundParameters)
                this.Add(param);
        }

        internal bool Remove(string boundParameter)
        {
            return this.m_list.Remove(boundParameter.ToLower(CultureInfo.CurrentCulture));
        }
    }
}
