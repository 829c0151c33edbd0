using System;

namespace RASAdminEngine.Core.Interfaces
{
  /// <summary>
  /// The interface has information about a process that is ready to be prepared, executed for the first time
  /// and ends. Do NOT mix with Process. 
  /// </summary>
  public interface IProcessInfo
	{
		/// <summary>
		/// Reports the model type for a process that has not been created yet.
		/// </summary>
		Type GetModelType();

    bool UsesInputModel();

    Type GetProcessType();
    void InitializeModel(IInputModel context);
	}
}
