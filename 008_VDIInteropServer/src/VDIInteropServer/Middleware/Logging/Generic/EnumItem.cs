/*
 * Logging decorator for enumerators that forwards each interface call to the next enumerator in
 * the chain. Next and Skip write a trace line before the call and a debug line after it. On an
 * exception they log an error with the exception and then rethrow it. Reset is passed through with
 * no logging at all.
 */
using Microsoft.Extensions.Logging;
using System;
using VDIInteropServer.Middleware.Generic;
using X = VDIInteropServer.Middleware.Logging.ExceptionExtensions;

namespace VDIInteropServer.Middleware.Logging.Generic
{
    internal abstract class EnumItem<T> : IEnumItem<T>
    {
        internal EnumItem(ILogger<VDIService> logger, IEnumItem<T> nextMiddleware)
        {
            m_Logger = logger;
            m_NextMiddleware = nextMiddleware;
        } // EnumItem


        int IEnumItem<T>.Next(int maxCount, T[] sliceGuests, out int sliceCount)
        {
            try
            {
                m_Logger.LogTrace("Enumerating a maximum of {MaxCount} {ItemName} items...", maxCount, m_ItemName);
                var result = m_NextMiddleware.Next(maxCount, sliceGuests, out sliceCount);
                m_Logger.LogDebug("Enumerated {SliceCount}/{MaxCount} {ItemName} items ({Availability})",
                              sliceCount, maxCount, m_ItemName, HResultToAvailability(result));
                return result;
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot enumerate a maximum of {MaxCount} {ItemName} items: {Error}", maxCount, m_ItemName, X.ParseMessage(e));
                // The bare throw keeps the original stack trace, so callers see the inner layer's
                // exception unchanged after it has been logged.
                throw;
            } // catch
        } // Next()


        int IEnumItem<T>.Skip(int count)
        {
            try
            {
                m_Logger.LogTrace("Skipping {Count} {ItemName} items from the enumeration...", count, m_ItemName);
                var result = m_NextMiddleware.Skip(count);
                m_Logger.LogDebug("Skipped {Count} {ItemName} items from the enumeration ({Availability})",
                              count, m_ItemName, HResultToAvailability(result));
                return result;
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot skip {Count} {ItemName} items from the enumeration: {Error}", count, m_ItemName, X.ParseMessage(e));
                throw;
            } // catch
        } // Skip()


        void IEnumItem<T>.Reset()
        {
            m_NextMiddleware.Reset();
        } // Reset()


        /// <summary>
        /// Routes the interface call to the protected abstract override, so each subclass chooses
        /// what type its clone is.
        /// </summary>
        IEnumItem<T> IEnumItem<T>.CloneEnumItem()
        {
            return CloneEnumItem();
        } // CloneEnumItem()


        protected abstract IEnumItem<T> CloneEnumItem();


        /// <summary>
        /// Turns the status code into text for the debug line. A result of 1 gives "there are no
        /// more available", while 0 or any other value gives "there are more available".
        /// </summary>
        private static string HResultToAvailability(int result)
        {
            var no = result == 1 ? "no " : "";
            var availability = $"there are {no}more available";
            return availability;
        } // HResultToAvailability()

        /// <summary>
        /// This field is static, so it is computed once per closed generic type. For T = IVDISubnet
        /// it holds "VDI Subnet".
        /// </summary>
        private static readonly string m_ItemName = typeof(T).DisplayName();
        private readonly ILogger<VDIService> m_Logger;
        private readonly IEnumItem<T> m_NextMiddleware;
    } // class EnumItem
} // namespace VDIInteropServer.Middleware.Logging.Generic
