namespace VDIInteropServer.Middleware.Generic
{
    /// <summary>
    /// Iterable item list managed by IDispatch
    /// </summary>
    internal interface IItemList<T>
    {
        // Member of IDispatch interface

        // Count of items in the list
        internal int
        Count();

        // Returns nth item specified by index n.
        internal T
        Item(int n);

        // Creates and IEnumItem instance that will be managed by IDispatch
        internal IEnumItem<T>
        CreateEnumItem();
    }
}
