/*
 * Returns the static remote PC entries of one provider. It loads the provider through the shared
 * Get process, requires a RemotePCStaticProvider, and returns its RemotePCs list.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class GetProviderRemotePCStaticProcModel : GetProviderProcModel 
    {
        /// <summary>
        /// Selects by Id unless another parameter set is chosen.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Get", "ProviderRemotePCStatic", typeof(GetProviderRemotePCStaticProc), typeof(GetProviderRemotePCStaticProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetProviderRemotePCStaticProc : BaseGetProviderProc<GetProviderRemotePCStaticProcModel>
    {
        public GetProviderRemotePCStaticProc(Context context) : base(context) { }

        protected override object BeginProcess()
        {
            // The Get-Provider returns the base class in all the cases.
            Provider provider = (Provider)base.BeginProcess();

            // Check if type is remote PC static
            RemotePCStaticProvider vmProvider = provider as RemotePCStaticProvider;
            // Any other provider type is an InvalidData error naming RemotePCStatic as the
            // expected type.
            if (vmProvider == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PROVIDER_NOT_OF_TYPE, ProviderMajorType.RemotePCStatic);

            return vmProvider.RemotePCs;
        }
    }
}
