/*
 * Serves the Get VM command. The model offers two parameter sets: by site, which is the default,
 * or by provider with an optional VM Id. GetVMProc turns whichever set was used into a provider
 * and site pair and fetches matching VMs through VDIProcessHelper. It reports a not-found error
 * only when a specific Id found nothing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VMProc
{
    public class GetVMProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = ParamName_SiteId, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Position = 0, ParameterSetName = ParamName_Id, Mandatory = true)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint? ProviderId { get; set; }

        [Parameter(Position = 1, ParameterSetName = ParamName_Id, Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Id { get; set; }

        public override string DefaultParameterSetName() { return ParamName_SiteId; }
    }

    [SignalRCommand("Get", "VM", typeof(GetVMProc), typeof(GetVMProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetVMProc : BaseProcess<GetVMProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;
        public GetVMProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(this.CurrentSession);
        }

        protected override Object BeginProcess()
        {
            uint SiteId = 0;

            // Only the site set leaves ProviderId null. Then a SiteId of 0 falls back to the
            // session's current site, and ProviderId is written back into the model as
            // uint.MaxValue. Example: no parameters gives the current site id and provider
            // uint.MaxValue; the provider set keeps SiteId at 0.
            if (InputModel.ProviderId == null)
            {
                SiteId = InputModel.SiteId;
                if (SiteId == 0)
                    SiteId = CurrentSession.GetCurrentSiteId();
                InputModel.ProviderId = uint.MaxValue;
            }
            
            // By this point ProviderId is non-null on both paths, so the cast does not throw.
            var VMs = VDIProcessHelper.GetVMList<VM>(InputModel.Id, (uint)InputModel.ProviderId, SiteId);

            if (VMs.Count == 0 && !string.IsNullOrEmpty(InputModel.Id))
            {
                //no VM with specified id is found
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_VM_WITH_ID_NOT_FOUND, InputModel.Id);
            }

            // One match is returned bare; none or several are returned as the list.
            if (VMs.Count == 1)
            {
                return VMs[0];
            }
            else
            {
                return VMs;
            }

        }
    }
}
