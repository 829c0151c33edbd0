/*
 * Returns the customization variables of one provider. It uses the shared provider Get process to
 * load the provider and fails with a typed error when that provider is not a CustomProvider.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class GetProviderCustomVariableProcModel : GetProviderProcModel 
    {
        /// <summary>
        /// Defaults to selecting by Id, unlike plain Get-Provider, which defaults to Name.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Get", "ProviderCustomVariable", typeof(GetProviderCustomVariableProc), typeof(GetProviderCustomVariableProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetProviderCustomVariableProc : BaseGetProviderProc<GetProviderCustomVariableProcModel>
    {
        public GetProviderCustomVariableProc(Context context) : base(context) { }

        protected override object BeginProcess()
        {
            // The Get-Provider returns the base class in all the cases.
            Provider provider = (Provider)base.BeginProcess();

            // Check if type is custom
            CustomProvider cProvider = provider as CustomProvider;
            if (cProvider == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PROVIDER_NOT_OF_TYPE, ProviderMajorType.Custom);

            // Returns the provider's own list object, not a filtered or copied result.
            return cProvider.Variables;
        }
    }
}
