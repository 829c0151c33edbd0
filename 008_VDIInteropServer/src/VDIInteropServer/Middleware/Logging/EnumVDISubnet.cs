/*
 * A logging middleware enumerator of VDI subnets, where the base class receives the logger and the
 * inner enumerator.
 */
namespace VDIInteropServer.Middleware.Logging
{
  using Microsoft.Extensions.Logging;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Middleware.Logging.Generic;
  using VDIInteropServer.Models;

  class EnumVDISubnet : EnumItem<IVDISubnet>
  {
    private readonly ILogger<VDIService> m_Logger;
    private readonly IEnumItem<IVDISubnet> m_NextMiddleware;

    internal EnumVDISubnet(ILogger<VDIService> logger, IEnumItem<IVDISubnet> nextMiddleware)
      : base(logger, nextMiddleware)
    {
      m_Logger = logger;
      m_NextMiddleware = nextMiddleware;
    }

    /// <summary>
    /// The clone duplicates the inner enumerator and wraps it with the same logger, so the copy
    /// also stays inside the logging layer.
    /// </summary>
    protected override IEnumItem<IVDISubnet> CloneEnumItem()
    { return new EnumVDISubnet(m_Logger, m_NextMiddleware.CloneEnumItem()); }
  }
}
