using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{

	/// <summary>
	/// Object that describes the parameters of a Provider
	/// </summary>
	public class InvokeProviderCheckCredentialsProcModel : BaseInputModel<Core.OutputModels.Provider.Provider>
	{
		/// <summary>
		/// Provider Id.
		/// </summary>
		[Parameter(Mandatory = false)]
		[ValidateNotNullOrEmpty]
		public uint Id { get; set; }


	}
}
