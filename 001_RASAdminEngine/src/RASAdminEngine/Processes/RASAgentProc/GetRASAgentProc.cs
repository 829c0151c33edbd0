/*
 * Lists agent information records, either for one named server or for all servers of a given type,
 * with an optional site filter. The input model defaults to the "ServerType" set with
 * RASServerType.All. BeginProcess fills a new List<RASAgentInfo> through the matching
 * StatusProcessHelper call and returns it, so a lookup that finds nothing yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RASAgentProc
{
    public class GetRASAgentProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server", Position = 0, Mandatory = true)]
        [ValidateLength(1, 255)]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "ServerType", Position = 0, Mandatory = false)]
        public RASServerType ServerType { get; set; } = RASServerType.All;

        /// <summary>
        /// Belongs to no parameter set, so both sets accept it. When omitted it stays 0, because
        /// ValidateRange applies only to supplied values.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public uint SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "ServerType";
        }

        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "RASAgent", typeof(GetRASAgentProc), typeof(GetRASAgentProcModel))]
    public class GetRASAgentProc : BaseProcess<GetRASAgentProcModel>
    {
        private StatusProcessHelper StatusProcessHelper;

        public GetRASAgentProc(Context context)
            : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override dynamic BeginProcess()
        {
            List<RASAgentInfo> outList = new List<RASAgentInfo>();
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // Passes an empty string and RASServerType.All, so a lookup by server is never
                    // narrowed by server type.
                    StatusProcessHelper.GetAgentInfoByServerAndName(outList, InputModel.SiteId, InputModel.Server, "", RASServerType.All);
                    break;
                case "ServerType":
                    // Note that the argument order differs from the server lookup, with SiteId
                    // passed last here.
                    StatusProcessHelper.GetListOfAgentInfo(outList, InputModel.ServerType, InputModel.SiteId);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            return outList;
        }
    }
}
