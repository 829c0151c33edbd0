/*
 * Returns the administrator credential list of a single provider. It reuses the provider Get
 * process to find the provider, then reads the list from the place its type keeps it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Provider;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class GetProviderAdminCredentialsProcModel : GetProviderProcModel
    {
    }

    [SignalRCommand("Get", "ProviderAdminCredential", typeof(GetProviderAdminCredentialsProc), typeof(GetProviderAdminCredentialsProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetProviderAdminCredentialsProc : BaseGetProviderProc<GetProviderAdminCredentialsProcModel>
    {
        public GetProviderAdminCredentialsProc(IContext context) : base(context) { }

        /// <summary>
        /// AVD providers keep their credentials inside VDIAzureCloudInfo; every other type is cast
        /// to ProviderVDIPushCredentials, which throws if the provider is not of that type.
        /// </summary>
        protected override object BeginProcess()
        {
            // The Get-Provider returns the base class in all the cases.
            Provider provider = (Provider)base.BeginProcess();
            // Check provider type
            if(provider.Type == ProviderMajorType.AVD)
            {
                return ((AVDProvider)provider).VDIAzureCloudInfo.AdminCredentials;
            }else
            {
                return ((ProviderVDIPushCredentials)provider).AdminCredentials;
            }            
        }
    }
}
