using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Invoke Provider Check Credentials .
    /// </summary>
    [SignalRCommand("Invoke", "ProviderCheckCredentials", typeof(InvokeProviderCheckCredentialsProc), typeof(InvokeProviderCheckCredentialsProcModel), APIVersion.v5)]
    public class InvokeProviderCheckCredentialsProc : BaseProcess<InvokeProviderCheckCredentialsProcModel>
    {
	    /// <summary>
        /// ListsProcessHelper private member for the corresponding Process.
        /// </summary>
        private readonly ListsProcessHelper ListsProcessHelper;

	        /// <summary>
        /// Provider Check Credentials default constructor
        /// </summary>
        /// <param name="context"></param>
        public InvokeProviderCheckCredentialsProc(Context context) : base(context)
        {
            // The helper is bound to this process's session once, at construction.
            ListsProcessHelper = new ListsProcessHelper( CurrentSession );
        }


        /// <summary>
        /// BeginProcess
        /// </summary>
        protected override object BeginProcess()
        {
			// Id is optional, so it stays 0 unless supplied. The false flag is passed through
			// unchanged.
			return ListsProcessHelper.ProviderCheckCredentials(InputModel.Id, false);
        }
    }
}
