/*
 * A logging middleware list of VDI locations, where the base class receives the logger and the
 * inner list.
 */
namespace VDIInteropServer.Middleware.Logging
{
  using Microsoft.Extensions.Logging;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Middleware.Logging.Generic;
  using VDIInteropServer.Models;

  class VDILocationList : ItemList<IVDILocation>
  {
    private readonly ILogger<VDIService> m_Logger;
    private readonly IItemList<IVDILocation> m_NextMiddleware;

    internal VDILocationList(ILogger<VDIService> logger, IItemList<IVDILocation> nextMiddleware)
      : base(logger, nextMiddleware)
    {
      m_Logger = logger;
      m_NextMiddleware = nextMiddleware;
    }

    /// <summary>
    /// This asks the inner list for an enumerator and wraps it in a logging EnumVDILocation with
    /// the same logger, so enumeration stays inside the logging layer.
    /// </summary>
    protected override IEnumItem<IVDILocation> CreateEnumItem()
    { return new EnumVDILocation(m_Logger, m_NextMiddleware.CreateEnumItem()); }
  }
}
