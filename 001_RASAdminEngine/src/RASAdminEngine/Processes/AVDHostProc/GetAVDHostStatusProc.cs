/*
 * Returns runtime status for AVD hosts at one of three levels of detail. The input model picks one
 * of three parameter sets: list by provider with an optional site, a single host by id, or a
 * single piped AVDHost. BeginProcess first creates an empty typed list whose element type stands
 * for the chosen StatusLevel. On the provider path StatusProcessHelper fills that list for the
 * whole provider. On the single-host path only the list's element type is passed to the helper.
 * The helper is built once per process from the current session and the AVD host server type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Process;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.AVDHostProc
{
    public class GetAVDHostStatusProcModel : BaseInputModel
    {
        /// <summary>
        /// ProviderId is optional when listing by provider but mandatory for the host-id and
        /// input-object sets; BeginProcess turns a null value into 0.
        /// </summary>
        [Parameter(Position = 0, Mandatory = false, ParameterSetName = ParameterSetId.PROVIDERID)]
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = ParameterSetId.HOST_ID)]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSetId.INPUTOBJECT)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint? ProviderId { get; set; }

        [Parameter(Position = 1, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSetId.HOST_ID)]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public string HostId { get; set; }

        [Parameter(Position = 0, Mandatory = true, ParameterSetName = ParameterSetId.INPUTOBJECT, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public AVDHost InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        [RASOptions(HiddenInREST = true)]
        public string User { get; set; }

        /// <summary>
        /// Defaults to Level1, which BeginProcess handles in its default branch with the
        /// AVDHostSysInfo list.
        /// </summary>
        [Parameter(Mandatory = false)]
        public StatusLevel StatusLevel { get; set; } = StatusLevel.Level1;

        public override string DefaultParameterSetName()
        {
            return ParameterSetId.PROVIDERID;
        }

        /// <summary>
        /// Same as the outer model except that its default parameter set is the host-id set.
        /// </summary>
        public class GetAVDHostStatusHostIdProcModel : GetAVDHostStatusProcModel
        {
            public override string DefaultParameterSetName()
            {
                return ParameterSetId.HOST_ID;
            }
        }
    }

    [SignalRCommand("Get", "AVDHostStatus", typeof(GetAVDHostStatusProc), typeof(GetAVDHostStatusProcModel), APIVersion.v5)]
    public class GetAVDHostStatusProc : BaseProcess<GetAVDHostStatusProcModel>
    {
        private readonly StatusProcessHelper StatusProcessHelper;
        public GetAVDHostStatusProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.AVDHost);
        }

        protected override object BeginProcess()
        {
            // The list has two roles: it is the output buffer on the provider path, and its
            // generic argument is the result type on the single-host path.
            IList objInstances;

            switch (InputModel.StatusLevel)
            {
                case StatusLevel.Level2:
                    objInstances = new List<AVDHostSysSessionInfo>();
                    break;
                case StatusLevel.Level3:
                    objInstances = new List<AVDHostSysSessionApp>();
                    break;
                default:
                    objInstances = new List<AVDHostSysInfo>();
                    break;
            }

            // Example: a null ProviderId gives id 0, and ProviderId 7 gives id 7.
            uint id = (uint)(InputModel.ProviderId.HasValue ? InputModel.ProviderId.Value : (uint)0);

            switch (InputModel.GetParameterSetName())
            {
                case ParameterSetId.PROVIDERID:
                    StatusProcessHelper.GetListOfObjStatus(objInstances, InputModel.SiteId, id);
                    return objInstances;
                case ParameterSetId.HOST_ID:
                case ParameterSetId.INPUTOBJECT:
                    // In the host-id set HostId is mandatory and is used. In the input-object set
                    // HostId is null, so the piped host's Id is used.
                    string hostID = InputModel.HostId ?? InputModel.InputObject.Id;
                    // For a Level3 request the list is List<AVDHostSysSessionApp>, so
                    // GenericTypeArguments[0] is AVDHostSysSessionApp. The empty list itself is
                    // not returned.
                    return StatusProcessHelper.GetObjStatusByID(objInstances.GetType().GenericTypeArguments[0], id, hostID);
                default:
                    // Any parameter set name other than the three handled above is rejected.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }
}
