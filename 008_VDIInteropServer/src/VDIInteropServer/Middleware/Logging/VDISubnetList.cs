/*
 * Subnet list for the logging layer. Its CreateEnumItem wraps each enumerator taken from the next
 * list together with the shared logger.
 */
using Microsoft.Extensions.Logging;

namespace VDIInteropServer.Middleware.Logging
{
    using IEnumVDISubnet = VDIInteropServer.Middleware.Generic.IEnumItem<VDIInteropServer.Models.IVDISubnet>;
    internal class VDISubnetList : Generic.ItemList<Models.IVDISubnet>
    {
        internal VDISubnetList(ILogger<VDIService> logger, Middleware.Generic.IItemList<Models.IVDISubnet> nextMiddleware) : base(logger, nextMiddleware)
        {
            // The logger and next list are stored again here because the base class keeps its
            // copies in private fields.
            m_Logger = logger;
            m_NextMiddleware = nextMiddleware;
        } // VDISubnetList()


        protected override IEnumVDISubnet CreateEnumItem()
        {
            // Each call asks the next list for a fresh enumerator and wraps it with the same
            // logger.
            return new EnumVDISubnet(m_Logger, m_NextMiddleware.CreateEnumItem());
        } // CreateEnumItem()


        private readonly ILogger<VDIService> m_Logger;
        private readonly Middleware.Generic.IItemList<Models.IVDISubnet> m_NextMiddleware;
    } // class VDISubnetList
} // namespace VDIInteropServer.Middleware.Logging
