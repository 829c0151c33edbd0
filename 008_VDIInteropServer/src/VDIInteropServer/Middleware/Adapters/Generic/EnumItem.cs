/*
 * Keeps a forward cursor over a shared read-only list with Next, Skip, Reset and Clone operations.
 * Each operation returns 0 while items remain past the request and 1 once the end is reached.
 */
using System.Collections.Generic;
using VDIInteropServer.Middleware.Generic;

namespace VDIInteropServer.Middleware.Adapters.Generic
{
    
    internal abstract class EnumItem<T>
        :
        IEnumItem<T>
    {

        private const int ENUM_OK = 0;
        private const int ENUM_NO_MORE = 1;


        /// <summary>
        /// Holds the display name of T, used only in error messages, and is shared by all instances
        /// with the same T.
        /// </summary>
        private static readonly string m_ItemName = typeof(T).DisplayName();


        private readonly IReadOnlyList<T> m_Items;
        private int m_NextIndex = 0;


        internal EnumItem(IReadOnlyList<T> items) => m_Items = items;


        /// <summary>
        /// The copy shares the list and starts from the same position, and after that the two
        /// cursors move independently.
        /// </summary>
        protected EnumItem(EnumItem<T> copyFrom)
        {
            m_Items = copyFrom.m_Items;
            m_NextIndex = copyFrom.m_NextIndex;
        }


        #region - Implemented IEnumItem Members -

        /// <summary>
        /// sliceItems must hold at least maxCount items. Example: 5 items, cursor at 3, maxCount 4
        /// gives 7 &gt;= 5, so 2 items are copied and 1 is returned. An exact fit, cursor 3 with
        /// maxCount 2, also returns 1.
        /// </summary>
        int IEnumItem<T>.Next(int maxCount, T[] sliceItems, out int sliceCount)
        {
            if (maxCount == 0)
            {
                throw new InteropException($"Invalid next zero items {m_ItemName} count");
            }
            sliceCount = maxCount;
            int enumResult = ENUM_OK;
            if (WouldOverflow(maxCount))
            {
                sliceCount = m_Items.Count - m_NextIndex;
                enumResult = ENUM_NO_MORE;
            }
            for (int zeroBased = 0; zeroBased < sliceCount; zeroBased++, m_NextIndex++)
            {
                sliceItems[zeroBased] = m_Items[m_NextIndex];
            }
            return enumResult;
        }


        /// <summary>
        /// Skipping past the end clamps the cursor to Count and returns 1, so a later Next yields
        /// zero items.
        /// </summary>
        int IEnumItem<T>.Skip(int count)
        {
            if (count == 0)
            {
                throw new InteropException($"Invalid skip zero {m_ItemName} count");
            }
            if (WouldOverflow(count))
            {
                m_NextIndex = m_Items.Count;
                return ENUM_NO_MORE;
            }
            m_NextIndex += count;
            return ENUM_OK;
        }
        

        void IEnumItem<T>.Reset()
        {
            m_NextIndex = 0;
        }


        IEnumItem<T> IEnumItem<T>.CloneEnumItem()
        {
            return CloneEnumItem();
        }
        #endregion


        protected abstract IEnumItem<T> CloneEnumItem();


        /// <summary>
        /// Uses &gt;=, so a request that ends exactly at the last item counts as reaching the end.
        /// </summary>
        private bool WouldOverflow(int count)
        {
            int nextZeroBased = m_NextIndex + count;
            return nextZeroBased >= m_Items.Count;
        }
    }
}
