/*
 * Logging decorator for item lists. Count and CreateEnumItem pass straight to the next list, while
 * Item logs a failed lookup with the item kind and index before rethrowing. Creating enumerators
 * is left to subclasses through the abstract CreateEnumItem.
 */
using Microsoft.Extensions.Logging;
using System;
using VDIInteropServer.Middleware.Generic;
using X = VDIInteropServer.Middleware.Logging.ExceptionExtensions;

namespace VDIInteropServer.Middleware.Logging.Generic
{
    internal abstract class ItemList<T> : IItemList<T>
    {
        internal ItemList(ILogger<VDIService> logger, IItemList<T> nextMiddleware)
        {
            m_Logger = logger;
            m_NextMiddleware = nextMiddleware;
        } // VDIInteropServer.Middleware.Logging.Generic.ItemList<T>.ItemList()


        int IItemList<T>.Count()
        {
            // Count is forwarded with no logging or exception handling, so a failure here passes
            // through this layer unlogged.
            return m_NextMiddleware.Count();
        } // VDIInteropServer.Middleware.Logging.Generic.ItemList<T>.Count()


        T IItemList<T>.Item(int n)
        {
            try
            {
                return m_NextMiddleware.Item(n);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot access {ItemName} list item #{N+1}: {Error}", m_ItemName, n, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // VDIInteropServer.Middleware.Logging.Generic.ItemList<T>.Item()


        IEnumItem<T> IItemList<T>.CreateEnumItem()
        {
            return CreateEnumItem();
        } // VDIInteropServer.Middleware.Logging.Generic.ItemList<T>.CreateEnumItem()


        protected abstract IEnumItem<T> CreateEnumItem();


        /// <summary>
        /// Computed once per closed generic type from DisplayName, for example "guest" when T is
        /// IGuestInfo.
        /// </summary>
        private static readonly string m_ItemName = typeof(T).DisplayName();
        private readonly ILogger<VDIService> m_Logger;
        private readonly IItemList<T> m_NextMiddleware;
    } // class ItemList
} // namespace VDIInteropServer.Middleware.Logging.Generic
