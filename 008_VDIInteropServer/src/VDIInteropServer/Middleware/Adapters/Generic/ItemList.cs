/*
 * Gives a read-only list by count and zero-based index, and leaves creating its cursor to a
 * derived class.
 */
namespace VDIInteropServer.Middleware.Adapters.Generic
{

    using VDIInteropServer.Middleware.Generic;
    using System.Collections.Generic;


    internal abstract class ItemList<T> : IItemList<T>
    {

        internal ItemList(IReadOnlyList<T> items) => m_Items = items;


        #region - Interface Members Implementation -

        int IItemList<T>.Count()
        {
            return m_Items.Count;
        }


        T IItemList<T>.Item(int n)
        {
            // There is no bounds check here; an out-of-range n fails in the list's own indexer.
            return m_Items[n];
        }


        IEnumItem<T> IItemList<T>.CreateEnumItem()
        {
            return CreateEnumItem();
        }
        #endregion


        protected abstract IEnumItem<T> CreateEnumItem();


        private readonly IReadOnlyList<T> m_Items;
    }
}
