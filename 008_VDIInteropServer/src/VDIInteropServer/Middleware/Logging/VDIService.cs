/*
 * Logging layer of the VDI service middleware chain that forwards every interface call to the next
 * middleware. Most operations get trace or debug lines around the call, and every failure is
 * logged as an error before the exception is rethrown. List results are wrapped in list objects
 * that receive this same logger. Connect is the one method that can turn an exception into a
 * return value, and only for authentication failures carried inside an AggregateException.
 */
using Microsoft.Extensions.Logging;
using System;
using ILoggerListener = VDIInteropServer.Logger.ILoggerListener;
using IVDIServiceMW = VDIInteropServer.Middleware.IVDIService;
using X = VDIInteropServer.Middleware.Logging.ExceptionExtensions;

namespace VDIInteropServer.Middleware.Logging
{
    internal class VDIService : IVDIServiceMW
    {
        /// <summary>
        /// The logger is created from the listener and used to log instantiation before the next
        /// middleware is stored. The same logger is later handed to the list wrappers.
        /// </summary>
        internal VDIService(ILoggerListener loggerListener, IVDIServiceMW nextMiddleware)
        {
            m_Logger = Logger.Factory<VDIService>.CreateLogger(loggerListener);
            m_Logger.LogInformation("Instantiated successfully");
            m_NextMiddleware = nextMiddleware;
        } // VDIService()


        int IVDIServiceMW.Connect(object[,] settings)
        {
            try
            {
                m_Logger.LogTrace("Connecting...");
                var result = m_NextMiddleware.Connect(settings);
                // Success is logged at information level, and the inner result is returned
                // unchanged.
                m_Logger.LogInformation("Connected successfully");
                return result;
            } // try
            catch (AggregateException ex)
            {
                // Each inner exception is logged on its own. An authentication failure is logged
                // without the exception object, so no stack trace is written, and it marks the
                // whole aggregate as handled.
                var handled = false;
                foreach (var e in ex.InnerExceptions)
                {
                    switch (e)
                    {
                        case VDIBackend.Exceptions.VDIAuthenticationException _:
                            m_Logger.LogError("Cannot connect: Authentication failed: {Error}", X.ParseMessage(e));
                            handled = true;
                            break;
                        default:
                            m_Logger.LogError(e, "Cannot connect: {Error}", X.ParseMessage(e));
                            break;
                    } // switch
                } // foreach
                // If any inner exception was an authentication failure, Connect returns 1, even
                // when other inner exceptions were present; otherwise the aggregate is rethrown.
                // The rethrow is not caught by the catch (Exception) clause below, because sibling
                // catch clauses never see exceptions thrown inside each other, so it is not logged
                // twice.
                if (handled)
                    return 1;
                else
                    throw;
            } // catch (AggregateException)
            catch (Exception ex)
            {
                // Reached for any exception that is not an AggregateException. The
                // AggregateException clause must stay first, because C# rejects a more specific
                // catch placed after a general one.
                m_Logger.LogError(ex, "Cannot connect: {Error}", X.ParseMessage(ex));
                throw;
            } // catch (Exception)
        } // Connect()


        void IVDIServiceMW.Disconnect()
        {
            try
            {
                m_Logger.LogTrace("Disconnecting...");
                m_NextMiddleware.Disconnect();
                // Disconnect, like Connect, logs success at information level, while the other
                // operations use debug or trace.
                m_Logger.LogInformation("Disconnected successfully");
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot disconnect: {Error}", X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // Disconnect()


        Models.IGuestInfo IVDIServiceMW.GetGuestInfo(string id)
        {
            try
            {
                // These lookups log only failures, so a successful call leaves no log line.
                return m_NextMiddleware.GetGuestInfo(id);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot get guest \"{ID}\" information: {Error}", id, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // GetGuestInfo()


        Models.IVpcInfo IVDIServiceMW.GetTemplateVpcInfo(string id)
        {
            try
            {
                return m_NextMiddleware.GetTemplateVpcInfo(id);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot get template \"{id}\" vpc information: {Error}", id, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // GetTemplateVpcInfo()


        string IVDIServiceMW.GetGuestExtraInfo(string id)
        {
            try
            {
                return m_NextMiddleware.GetGuestExtraInfo(id);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot get guest \"{ID}\" extra information: {Error}", id, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // GetGuestExtraInfo()


        Middleware.Generic.IItemList<Models.IGuestInfo> IVDIServiceMW.GetGuestList(uint filter, uint maxGuests)
        {
            try
            {
                // The filter is written as eight hex digits, so a filter of 255 appears as
                // 0x000000FF.
                m_Logger.LogTrace("Listing up to {MaxGuests} guests using filter 0x{Filter:X8}...",
                                  maxGuests, filter);
                Middleware.Generic.IItemList<Models.IGuestInfo> guestList = m_NextMiddleware.GetGuestList(filter, maxGuests);
                // Count() is evaluated as an argument even when debug logging is off. Any
                // exception it throws is logged as a listing failure by the catch below.
                m_Logger.LogDebug("Listed {Count}/{MaxGuests} guests using filter 0x{Filter:X8}",
                              guestList.Count(), maxGuests, filter);
                // The result is not returned as is; it is wrapped in a GuestList that receives
                // this same logger.
                return new GuestList(m_Logger, guestList);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot list up to {MaxGuests} guests using filter 0x{Filter:X8}: {Error}",
                              maxGuests, filter, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // GetGuestList()


        Middleware.Generic.IItemList<Models.IVDILocation> IVDIServiceMW.GetVDILocationList(uint filter)
        {
            try
            {
                m_Logger.LogTrace("Listing VDI locations...");
                // The filter is passed on to the next layer but appears in no log message here.
                var locationList = m_NextMiddleware.GetVDILocationList(filter);
                m_Logger.LogDebug("Listed {Count} VDI locations", locationList.Count());
                return new VDILocationList(m_Logger, locationList);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot list VDI locations: {Error}", X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // GetVDILocationList()


        Middleware.Generic.IItemList<Models.IVDISubnet> IVDIServiceMW.GetVDISubnets(string vpcID)
        {
            try
            {
                m_Logger.LogTrace("Listing the subnets...");
                var subnetList = m_NextMiddleware.GetVDISubnets(vpcID);
                m_Logger.LogDebug("Listed {Count} subnets", subnetList.Count());
                // Subnet lists are wrapped in VDISubnetList, whose enumerators receive this same
                // logger.
                return new VDISubnetList(m_Logger, subnetList);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot get the subnets: {Error}", X.ParseMessage(e));
                throw;
            }
        } // GetVDISubnets()


        void IVDIServiceMW.ControlGuest(string id, uint control, bool asynchronous, int timeoutMs)
        {
            // Computed before the try block so the catch block can include it in the error
            // message.
            var mode = asynchronous ? "asynchronous" : "synchronous";
            try
            {
                m_Logger.LogTrace("Applying {Mode} control 0x{Control:X8} on guest \"{ID}\" with timeout {Timeout}ms...",
                              mode, control, id, timeoutMs);
                // The timeout and asynchronous flag are only passed through; this layer does not
                // act on them.
                m_NextMiddleware.ControlGuest(id, control, asynchronous, timeoutMs);
                m_Logger.LogDebug("Applied {Mode} control 0x{Control:X8} on guest \"{ID}\" with timeout {Timeout}ms",
                              mode, control, id, timeoutMs);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot apply {Mode} control 0x{Control:X8} on guest \"{ID}\" with timeout {Timeout}ms: {Error}",
                              mode, control, id, timeoutMs, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // ControlGuest()


        void IVDIServiceMW.CloneGuest(string id, string guestName, object[,] cloneInfo)
        {
            try
            {

                m_Logger.LogTrace("Cloning guest \"{GuestName}\" from template \"{ID}\"...", guestName, id);
                m_NextMiddleware.CloneGuest(id, guestName, cloneInfo);
                m_Logger.LogDebug("Cloned guest \"{GuestName}\" from template \"{ID}\"", guestName, id);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot clone guest \"{GuestName}\" from template \"{ID}\": {Error}", guestName, id, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // CloneGuest()


        void IVDIServiceMW.ConvertGuest(string id, bool toTemplate, object[,] convertInfo)
        {
            // With toTemplate true the messages read "guest" to "template"; with false they read
            // "template" to "guest".
            var fromType = toTemplate ? "guest" : "template";
            var toType = toTemplate ? "template" : "guest";
            try
            {

                m_Logger.LogTrace("Converting {From} \"{ID}\" to {To}...", fromType, id, toType);
                m_NextMiddleware.ConvertGuest(id, toTemplate, convertInfo);
                m_Logger.LogDebug("Converted {From} \"{ID}\" to {To}...", fromType, id, toType);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot convert {From} \"{ID}\" to {To}: {Error}", fromType, id, toType, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // ConvertGuest()


        void IVDIServiceMW.CreateGuestSnapshot(object[,] imageInfo)
        {
            try
            {
                // Both the start and completion messages of the snapshot methods use trace level,
                // so a successful snapshot leaves no debug line.
                m_Logger.LogTrace("Creating guest snapshot \"{ID}\"...", imageInfo);
                m_NextMiddleware.CreateGuestSnapshot(imageInfo);
                m_Logger.LogTrace("Created guest snapshot \"{ID}\"...", imageInfo);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot create guest snapshot \"{ID}\": {Error}", imageInfo, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // CreateGuestSnapshot()


        void IVDIServiceMW.DestroyGuestSnapshot(object[,] imageInfo)
        {
            try
            {
                m_Logger.LogTrace("Deleting guest snapshot \"{ID}\"...", imageInfo);
                m_NextMiddleware.DestroyGuestSnapshot(imageInfo);
                m_Logger.LogTrace("Deleted guest snapshot \"{ID}\"...", imageInfo);
            } // try
            catch (Exception e)
            {
                m_Logger.LogError(e, "Cannot delete guest snapshot \"{ID}\": {Error}", imageInfo, X.ParseMessage(e));
                throw;
            } // catch (Exception)
        } // DestroyGuestSnapshot()


        /// <summary>
        /// Logger shared by this class and passed to every list wrapper it creates.
        /// </summary>
        private readonly ILogger<VDIService> m_Logger;
        /// <summary>
        /// The next layer of the service chain, to which every method delegates.
        /// </summary>
        private readonly IVDIServiceMW m_NextMiddleware;
    } // class VDIService
} // namespace VDIInteropServer.Middleware.Logging
