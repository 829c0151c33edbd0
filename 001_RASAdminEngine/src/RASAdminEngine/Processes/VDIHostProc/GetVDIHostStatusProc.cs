/*
 * Returns status records for VDI hosts, either as a list covering a provider or as a single record
 * for one host. The status level picks the record type, and the parameter set picks whether the
 * shared status helper fills a list or looks up one host by id. Any other set is rejected with an
 * invalid-argument error.
 */
using System.Collections;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// This class gets the status of VDI Hosts
    /// </summary>
    [SignalRCommand(Verbs.Get, "VDIHostStatus", typeof(GetVDIHostStatusProc), typeof(GetVDIHostStatusProcModel), APIVersion.v5)]
    public class GetVDIHostStatusProc : BaseProcess<GetVDIHostStatusProcModel>
    {
        /// <summary>
        /// Built once in the constructor for the VDI host server type and used by both lookup paths
        /// below.
        /// </summary>
        private readonly StatusProcessHelper StatusProcessHelper;
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="context">context</param>
        public GetVDIHostStatusProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.VDIHost);
        }
	/// <summary>
        /// Start the get VDI host status process. 
        /// </summary>
        protected override object BeginProcess()
        {
            // The empty list's element type carries the chosen record shape: Level2 gives session
            // info, Level3 session apps, and any other level the basic system info.
            IList hpStatusModels;

            switch (InputModel.StatusLevel)
            {
                case StatusLevel.Level2:
                    hpStatusModels = new List<VDIHostSysSessionInfo>();
                    break;

                case StatusLevel.Level3:
                    hpStatusModels = new List<VDIHostSysSessionApp>();
                    break;

                default:
                    hpStatusModels = new List<VDIHostSysInfo>();
                    break;
            }
            // A missing provider id becomes 0, and that value is passed to both the list and the
            // by-id lookup.
            uint providerId = (uint)(InputModel.ProviderId.HasValue ? InputModel.ProviderId.Value : 0);
            switch (InputModel.GetParameterSetName())
            {
                case ProviderIdParameterSet:
                    StatusProcessHelper.GetListOfObjStatus(hpStatusModels, InputModel.SiteId, providerId);
                    return hpStatusModels;

                case HostIdParameterSet:
                case InputObjectParameterSet:
                    // The HostId parameter is used when set; otherwise the piped object's id is
                    // used.
                    var Id = InputModel.HostId ?? InputModel.InputObject.Id;
                    // Only the list's generic type argument is used here, so a by-id query returns
                    // the helper's single result rather than the list.
                    return StatusProcessHelper.GetObjStatusByID(hpStatusModels.GetType().GenericTypeArguments[0], providerId, Id);
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }
}
