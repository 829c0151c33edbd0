using RASAdminEngine.Core.Extensions;

namespace RASAdminEngine.Core.Interfaces
{
  /// <summary>
  /// Do not mix with ProcessInfo. This is in fact a process before it gets prepared?, executed for the first time
  /// and ends. Pretty much used by the RFNE classes. 
  /// </summary>
  public interface IProcess
	{
    /// <summary>
    /// Accepts the non-generic IInputModel and returns object, so callers must cast the result.
    /// </summary>
    object BeginProcess(IInputModel model);

    void SetProcessHandler(IProcessHandler handler);

    /// <summary>
    /// The context is available from the process itself.
    /// </summary>
    IContext GetContext();

    /// <summary>
    /// Gets a session from network engine.
    /// </summary>
    IRemoteSettings GetSession();

		/// <summary>
		/// Updates the network engine's session.
		/// Does nothing if this object is instantiated from a child object.
		/// </summary>
		void PostExecuteProcess();
	}
}
