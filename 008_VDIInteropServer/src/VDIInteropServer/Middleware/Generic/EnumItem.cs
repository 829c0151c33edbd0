namespace VDIInteropServer.Middleware.Generic
{
    /// <summary>
    /// Enumerable interface providing an instance to enumerate a list of items managed by IDispatch
    /// </summary>
    internal interface IEnumItem<T>
    {
        // Get the next maxCount number of items, return the actual count of items copied if returns S_OK
        internal int
        Next(int maxCount, T[] sliceItems, out int sliceCount);

        // Skip a number of items in the list
        internal int
        Skip(int count);

        // Reset enum position to the first item
        internal void
        Reset();

        // Create a snapshot of the current position and shoud be another instance
        internal IEnumItem<T>
        CloneEnumItem();
    }
}
