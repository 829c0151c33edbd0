/*
 * A logging middleware list of guests, where the base class receives the logger and the inner
 * list.
 */
namespace VDIInteropServer.Middleware.Logging
{
  using Microsoft.Extensions.Logging;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Middleware.Logging.Generic;
  using VDIInteropServer.Models;

  class GuestList : ItemList<IGuestInfo>
  {
    private readonly ILogger<VDIService> m_Logger;
    private readonly IItemList<IGuestInfo> m_NextMiddleware;

    internal GuestList(ILogger<VDIService> logger, IItemList<IGuestInfo> nextMiddleware)
      : base(logger, nextMiddleware)
    {
      m_Logger = logger;
      m_NextMiddleware = nextMiddleware;
    }

    /// <summary>
    /// This asks the inner list for an enumerator and wraps it in a logging EnumGuest with the same
    /// logger, so enumeration stays inside the logging layer.
    /// </summary>
    protected override IEnumItem<IGuestInfo> CreateEnumItem()
    { return new EnumGuest(m_Logger, m_NextMiddleware.CreateEnumItem()); }
  }
}
