/*
 * Sends a command to VDI hosts. A piped host object gets the command directly. The provider, VM-id
 * and host-with-desktop sets first build a filtered host list and then send the command to each
 * host in it, and any other set is rejected. Nothing is returned in any case.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// This class invokes a command on VDI Hosts 
    /// </summary>
    [SignalRCommand(Verbs.Invoke, "VDIHost", typeof(InvokeVDIHostProc), typeof(InvokeVDIHostProcModel), APIVersion.v5)]
    public class InvokeVDIHostProc : BaseProcess<InvokeVDIHostProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="context">context</param>
        public InvokeVDIHostProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Start the invoke VDI host command process. 
        /// </summary>
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                // Uses the piped object's own provider, id, site and name, ignores the model's
                // filter parameters, and returns without building a list.
                case InputObjectParameterSet:
                    VDIProcessHelper.ExecuteVDISessionCmd(InputModel.InputObject.ProviderId, InputModel.InputObject.Id, InputModel.InputObject.SiteId, (uint)InputModel.Command,
                        0, "", "", InputModel.InputObject.Name);
                    return null;

                case ProviderWithVMIdParameterSet:
                case ProviderIdParameterSet:
                case HostWithDesktopIdParameterSet:
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            // A template object, when given, overrides the template id; when neither is given, 0
            // is passed.
            uint VDITemplateId = InputModel.VDITemplateId ?? 0;
            if (null != InputModel.VDITemplateObj)
                VDITemplateId = InputModel.VDITemplateObj.Id;

            // Id is used when set, otherwise VMId; provider, template and site narrow the search.
            var hostList = VDIProcessHelper.GetVDIHostList<VDIHost>(InputModel.Id ?? InputModel.VMId, InputModel.ProviderId, VDITemplateId, InputModel.SiteId, "");

            // Only a VM id search reports an empty result as not found. Other filters that match
            // nothing skip the loop and return null quietly.
            if ((hostList.Count == 0) && (null != InputModel.VMId))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_VM_WITH_ID_NOT_FOUND, InputModel.VMId);

            foreach (var vmHost in hostList)
            {

                // Each call uses the host's own provider, site and name from the list, not the
                // model's filter values.
                VDIProcessHelper.ExecuteVDISessionCmd(vmHost.ProviderId, vmHost.Id, vmHost.SiteId, (uint)InputModel.Command,
                                                            0, "", "", vmHost.Name);
            }
            return null;
        }
    }
}
