namespace VDIInteropServer.Middleware.Generic
{
    /// <summary>
    /// Represents a generic item list.
    /// </summary>
    /// <typeparam name="T">Item type.</typeparam>
    public class ItemListWrapper<T>
    {
        /// <summary>
        /// Gets the number of components in the list.
        /// </summary>
        /// <returns>The method returns the number of components in the collection object.</returns>
        public int Count()
        {
            // Forwarded without logging or checks.
            return m_NextMiddleware.Count();
        } // Count()


        /// <summary>
        /// Gets a component in the collection.
        /// </summary>
        /// <param name="n">0-based index of the item in the list.</param>
        /// <returns>The <paramref name="n"/>th item in the list.</returns>
        public T Item(int n)
        {
            // No index check here; an out-of-range n is handled, if at all, further down the
            // chain.
            return m_NextMiddleware.Item(n);
        } // Item()


        /// <summary>
        /// Internal, so only middleware code creates enumerators, not callers of this public
        /// wrapper.
        /// </summary>
        internal IEnumItem<T> CreateEnumItem()
        {
            return m_NextMiddleware.CreateEnumItem();
        } // CreateEnumItem()


        /// <summary>
        /// Public face of an IItemList chain; every member forwards to this link.
        /// </summary>
        internal ItemListWrapper(IItemList<T> nextMiddleware)
        {
            m_NextMiddleware = nextMiddleware;
        } // ItemListWrapper()


        private readonly IItemList<T> m_NextMiddleware;
    } // class ItemListWrapper
} // namespace VDIInteropServer.Middleware.Generic
