/*
 * Runs a credential check for the provider with the given Id and returns the helper's result. The
 * helper is created once in the constructor from the current session and used by BeginProcess.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class InvokeCostInsightsCheckCredentialsProcModel : BaseInputModel<Provider>
    {
        /// <summary>
        /// The only input; it goes straight to the helper without being checked here against
        /// existing providers.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public uint Id { get; set; }
    }

    [SignalRCommand("Invoke", "CostInsightsCheckCredentials", typeof(InvokeCostInsightsCheckCredentialsProc), typeof(InvokeCostInsightsCheckCredentialsProcModel), APIVersion.v5)]
    public class InvokeCostInsightsCheckCredentialsProc : BaseProcess<InvokeCostInsightsCheckCredentialsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public InvokeCostInsightsCheckCredentialsProc(Context context) : base(context)
        {
            // Creating the helper here ties it to the session current when the process is built.
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Passes true as the second argument of ProviderCheckCredentials; the result object is
        /// returned to the caller as-is.
        /// </summary>
        protected override object BeginProcess()
        {
            return ListsProcessHelper.ProviderCheckCredentials(InputModel.Id, true);
        }
    }
}
