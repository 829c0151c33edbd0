using System.Runtime.InteropServices;

namespace VDIInteropServer.Middleware.Generic
{
    /// <summary>
    /// Represents a generic enumeration item.
    /// </summary>
    /// <typeparam name="T">Item type.</typeparam>
    public class EnumItemWrapper<T>
    {
        /// <summary>
        /// Enumerates the specified number of components.
        /// </summary>
        /// <param name="maxCount">Maximum number of components to retrieve.</param>
        /// <param name="sliceItems">Components array to fill in.</param>
        /// <param name="sliceCountPtr">Components filled in count.</param>
        /// <returns>
        ///   <see langword="0"/> if there are more components available in this enumeration item; <br/>
        ///   <see langword="1"/> otherwise (<paramref name="sliceCountPtr"/> might be less than <paramref name="maxCount"/>).
        /// </returns>
        public int Next(int maxCount, T[] sliceItems, nint sliceCountPtr)
        {
            // The count comes back as an out value and is then written through the raw pointer.
            // sliceCountPtr must therefore be non-zero and point to at least four writable bytes.
            var result = m_NextMiddleware.Next(maxCount, sliceItems, out var sliceCount);
            Marshal.WriteInt32(sliceCountPtr, sliceCount);
            // Returned unchanged: 0 means more items remain. 1 means the end was reached, and the
            // count written above may then be below maxCount.
            return result;
        } // Next()


        /// <summary>
        /// Skips the specified number of components.
        /// </summary>
        /// <param name="count">Number of items to skip.</param>
        /// <returns>
        ///   <see langword="0"/> if skipped the specified number of items from the current position; <br/>
        ///   <see langword="1"/> otherwise (e.g. there are less items available).
        /// </returns>
        public int Skip(int count)
        {
            // Forwarded without checks, so range rules for count are set further down the chain.
            return m_NextMiddleware.Skip(count);
        } // Skip()


        /// <summary>
        /// Resets the current enumeration to the beginning.
        /// </summary>
        public void Reset()
        {
            m_NextMiddleware.Reset();
        } // Reset()


        /// <summary>
        /// Internal, so only middleware code can clone. The wrapper holds nothing but the next
        /// link, so all position state lives there.
        /// </summary>
        internal IEnumItem<T> CloneEnumItem()
        {
            return m_NextMiddleware.CloneEnumItem();
        } // CloneEnumItem()


        /// <summary>
        /// Public face of an IEnumItem chain; each member only forwards to this link.
        /// </summary>
        internal EnumItemWrapper(IEnumItem<T> nextMiddleware)
        {
            m_NextMiddleware = nextMiddleware;
        } // EnumItemWrapper()


        private readonly IEnumItem<T> m_NextMiddleware;
    } // class EnumItemWrapper
} // namespace VDIInteropServer.Middleware.Generic
