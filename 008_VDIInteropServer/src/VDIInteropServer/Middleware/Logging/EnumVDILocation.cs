/*
 * A logging middleware enumerator of VDI locations, where the base class receives the logger and
 * the inner enumerator.
 */
namespace VDIInteropServer.Middleware.Logging
{
  using Microsoft.Extensions.Logging;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Middleware.Logging.Generic;
  using VDIInteropServer.Models;

  class EnumVDILocation : EnumItem<IVDILocation>
  {
    private readonly ILogger<VDIService> m_Logger;
    private readonly IEnumItem<IVDILocation> m_NextMiddleware;

    internal EnumVDILocation(ILogger<VDIService> logger, IEnumItem<IVDILocation> nextMiddleware)
      : base(logger, nextMiddleware)
    {
      m_Logger = logger;
      m_NextMiddleware = nextMiddleware;
    }

    /// <summary>
    /// The clone duplicates the inner enumerator and wraps it with the same logger, so the copy
    /// also stays inside the logging layer.
    /// </summary>
    protected override IEnumItem<IVDILocation> CloneEnumItem()
    { return new EnumVDILocation(m_Logger, m_NextMiddleware.CloneEnumItem()); }
  }
}
