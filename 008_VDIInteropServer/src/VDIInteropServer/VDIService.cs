/*
 * An abstract base for the COM-exposed VDI services. It builds a middleware chain with a logging
 * layer around the adapter its subclass supplies, forwards each IVDIService call down that chain,
 * and wraps list results in COM list objects. It also owns a telemetry event bus, which Start
 * binds to the log event bridge and which Stop or Dispose unbinds.
 */
namespace VDIInteropServer
{
  using System;

  using VDIInteropServer.Telemetry;

  public abstract class VDIService : IVDIService, ITelemetryMonitor, IDisposable
  {
    /// <summary>
    /// A fresh LogEventBridge acts both as the listener of the logging layer and as the bus that
    /// telemetry binds to.
    /// </summary>
    protected VDIService() : this(new LogEventBridge())
    { }
    
    protected VDIService(ILogEventBridge logEventBridge)
    {
      // One TelemetryEventBus instance backs both the binder and the event bus fields, so clients
      // listening on EventBus receive what the bound bridge logs.
      TelemetryEventBus telemetryEventBus = new TelemetryEventBus();
      m_TelemetryBinder = telemetryEventBus;
      m_TelemetryEventBus = telemetryEventBus;
      m_LogEventBus = logEventBridge;
      // The adapter factory is called inside the base constructor, so an override runs before the
      // derived constructor's body.
      m_NextMiddleware = Middleware.Factory.CreateVDIService(logEventBridge, CreateVDIServiceAdapter());
    }

    int IVDIService.Connect(object[,] settings)
    { return m_NextMiddleware.Connect(settings); }

    void IVDIService.Disconnect()
    { m_NextMiddleware.Disconnect(); }

    Models.IGuestInfo IVDIService.GetGuestInfo(string id)
    { return m_NextMiddleware.GetGuestInfo(id); }

    string IVDIService.GetGuestExtraInfo(string id)
    { return m_NextMiddleware.GetGuestExtraInfo(id); }

    /// <summary>
    /// List results are wrapped in COM-visible list objects, while the other results pass through
    /// unchanged.
    /// </summary>
    IGuestList IVDIService.GetGuestList(uint filter, uint maxGuests)
    { return new GuestList(m_NextMiddleware.GetGuestList(filter, maxGuests)); }

    IVDILocationList IVDIService.GetVDILocationList(uint filter)
    { return new VDILocationList(m_NextMiddleware.GetVDILocationList(filter)); }

    IVDISubnetList IVDIService.GetVDISubnets(string vpcID)
    { return new VDISubnetList(m_NextMiddleware.GetVDISubnets(vpcID)); }

    Models.IVpcInfo IVDIService.GetTemplateVpcInfo(string id)
    { return m_NextMiddleware.GetTemplateVpcInfo(id); }

    void IVDIService.ControlGuest(string id, uint control, bool asynchronous, int timeoutMs)
    { m_NextMiddleware.ControlGuest(id, control, asynchronous, timeoutMs); }

    void IVDIService.CloneGuest(string id, string guestName, object[,] cloneInfo)
    { m_NextMiddleware.CloneGuest(id, guestName, cloneInfo); }

    void IVDIService.ConvertGuest(string id, bool toTemplate, object[,] convertInfo)
    { m_NextMiddleware.ConvertGuest(id, toTemplate, convertInfo); }

    void IVDIService.CreateGuestSnapshot(object[,] cloneInfo)
    { m_NextMiddleware.CreateGuestSnapshot(cloneInfo); }

    void IVDIService.DestroyGuestSnapshot(object[,] cloneInfo)
    { m_NextMiddleware.DestroyGuestSnapshot(cloneInfo); }

    protected abstract Middleware.IVDIService CreateVDIServiceAdapter();

    /// <summary>
    /// EventBus can be read before Start, but log records reach it only after Start binds the
    /// bridge.
    /// </summary>
    ITelemetryEventBus ITelemetryMonitor.EventBus
    { get => m_TelemetryEventBus; }

    void ITelemetryMonitor.Start()
    { BindTelemetry(); }

    void ITelemetryMonitor.Stop()
    { UnbindTelemetry(); }

    /// <summary>
    /// Dispose only unbinds telemetry and does not disconnect the service.
    /// </summary>
    void IDisposable.Dispose()
    { UnbindTelemetry(); }

    private void BindTelemetry()
    { m_TelemetryBinder.BindLogEventBus(m_LogEventBus); }

    private void UnbindTelemetry()
    { m_TelemetryBinder.UnbindLogEventBus(m_LogEventBus); }

    private readonly ILogEventBus m_LogEventBus;
    private readonly Middleware.IVDIService m_NextMiddleware;
    private readonly ITelemetryBinder m_TelemetryBinder;
    private readonly ITelemetryEventBus m_TelemetryEventBus;
  }
}
