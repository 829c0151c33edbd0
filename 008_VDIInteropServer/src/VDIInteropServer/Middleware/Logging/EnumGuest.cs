/*
 * A logging middleware enumerator of guest items, where the base class receives the logger and the
 * inner enumerator.
 */
namespace VDIInteropServer.Middleware.Logging
{
  using Microsoft.Extensions.Logging;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Middleware.Logging.Generic;
  using VDIInteropServer.Models;

  class EnumGuest : EnumItem<IGuestInfo>
  {
    private readonly ILogger<VDIService> m_Logger;
    private readonly IEnumItem<IGuestInfo> m_NextMiddleware;

    internal EnumGuest(ILogger<VDIService> logger, IEnumItem<IGuestInfo> nextMiddleware)
      : base(logger, nextMiddleware)
    {
      m_Logger = logger;
      m_NextMiddleware = nextMiddleware;
    }

    /// <summary>
    /// The clone duplicates the inner enumerator and wraps it with the same logger, so the copy
    /// also stays inside the logging layer.
    /// </summary>
    protected override IEnumItem<IGuestInfo> CloneEnumItem()
    { return new EnumGuest(m_Logger, m_NextMiddleware.CloneEnumItem()); }
  }
}
