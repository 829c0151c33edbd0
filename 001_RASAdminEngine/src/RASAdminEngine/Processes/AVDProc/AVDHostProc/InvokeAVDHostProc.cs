/*
 * Sends one AVDCommand to AVD hosts. Given a host object from the pipeline, it issues the command
 * for that host alone. Given ProviderId with optional VMId and SiteId, it looks up matching hosts
 * through AVDHostProcessHelper and issues the command for each in turn. Each command goes through
 * VDIProcessHelper.ExecuteVDISessionCmd with the host's provider id, id, site id and name, and the
 * process returns null.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.AVD;

namespace RASAdminEngine.Processes.AVDProc.AVDHostProc
{
    public class InvokeAVDHostProcModel : BaseInputModel
    {
        [RASOptions(ObjectSelector = true)]
        [ValidateLength]
        [Parameter(Position = 0, ParameterSetName = "ProviderWithVMId", Mandatory = true)]
        public string VMId { get; set; }

        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        [Parameter(ParameterSetName = "ProviderWithVMId", Mandatory = true)]
        [Parameter(ParameterSetName = "ProviderId", Mandatory = false)]
        public uint ProviderId { get; set; }

        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        [Parameter(Mandatory = false, Position = 1)]
        public uint SiteId { get; set; }

        [RASOptions(ObjectSelector = true)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public AVDHost InputObject { get; set; }

        /// <summary>
        /// Required in every set and hidden from REST callers; its enum value is cast to uint when
        /// sent.
        /// </summary>
        [RASOptions(HiddenInREST = true)]
        [Parameter(Mandatory = true)]
        public AVDCommand Command { get; set; }

        public override string DefaultParameterSetName()
        {
            return "ProviderId";
        }
    }

    [SignalRCommand("Invoke", "AVDHost", typeof(InvokeAVDHostProc), typeof(InvokeAVDHostProcModel), APIVersion.v5)]
    public class InvokeAVDHostProc : BaseProcess<InvokeAVDHostProcModel>
    {
        private readonly AVDHostProcessHelper AVDHostProcessHelper;
        private readonly VDIProcessHelper VDIProcessHelper;

        public InvokeAVDHostProc(Context context) : base(context)
        {
            AVDHostProcessHelper = new AVDHostProcessHelper(CurrentSession);
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override Object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "InputObject":
                    // Takes provider, id, site and name from the passed host itself, so no lookup
                    // happens. The 0 and the two empty strings are passed unchanged in both paths.
                    VDIProcessHelper.ExecuteVDISessionCmd(InputModel.InputObject.ProviderId, InputModel.InputObject.Id, InputModel.InputObject.SiteId, (uint) InputModel.Command, 0, "","", InputModel.InputObject.Name);
                    break;
                case "ProviderWithVMId":
                case "ProviderId":
                    List<AVDHost> GetAVDHostList = AVDHostProcessHelper.GetAVDHostList(InputModel.VMId, InputModel.ProviderId, InputModel.SiteId);
                    // Matches the get command: an empty lookup fails only when a VM id was named,
                    // so a provider with no hosts simply sends nothing.
                    if (GetAVDHostList.Count == 0 && InputModel.VMId != null)
                    {
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound,
                            ResourceName.IDS_VM_WITH_ID_NOT_FOUND, InputModel.VMId);
                    }

                    // Commands go out one host at a time in list order. An exception from any call
                    // stops the loop, leaving earlier hosts already commanded and later ones
                    // untouched.
                    foreach (AVDHost avdHost in GetAVDHostList)
                    {
                        VDIProcessHelper.ExecuteVDISessionCmd(avdHost.ProviderId, avdHost.Id, avdHost.SiteId, (uint)InputModel.Command, 0, "", "", avdHost.Name);
                    }
                    break;
                default:
                    // Rejects any parameter set name other than the three handled above.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            return null;
        }
    }
}
