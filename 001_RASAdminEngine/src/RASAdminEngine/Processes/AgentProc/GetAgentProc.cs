/*
 * Get command for agent information, selected either by server name or by server type.
 * BeginProcess first creates a typed list through InitialiseList, then has StatusProcessHelper
 * fill it through the non-generic IList, and returns that same list. The default parameter set is
 * ServerType, so a call with no selector lists agents of type All.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes
{
    namespace AgentProc
    {
        public class GetAgentProcModel : BaseInputModel
        {
            /// <summary>
            /// Position 0 in the Server set only. It competes with ServerType, which holds position
            /// 0 in the other set, so a positional value binds according to the active set.
            /// </summary>
            [Parameter(
                ParameterSetName = ParameterSets.Server,
                Mandatory = true,
                Position = 0
                )]
            [ValidateServer]
            public string Server { get; set; }

            [Parameter(
                Mandatory = false)]
            [ValidateRange]
            [RASOptions(ObjectSelector = true)]
            public uint SiteId { get; set; }

            /// <summary>
            /// A call with neither Server nor ServerType given resolves to the ServerType set.
            /// </summary>
            public override string DefaultParameterSetName()
            {
                return ParameterSets.ServerType;
            }

            /// <summary>
            /// Defaults to All. In the Server set it cannot be bound, so it stays All there.
            /// </summary>
            [Parameter(
                ParameterSetName = ParameterSets.ServerType,
                Mandatory = false,
                Position = 0
                )]
            public RASServerType ServerType { get; set; } = RASServerType.All;
        }

        [SignalRCommand(Verb.Get, Nouns.Agent, typeof(GetAgentProc), typeof(GetAgentProcModel), APIVersion.v5)]
        public class GetAgentProc : BaseProcess<GetAgentProcModel>
        {
            private readonly StatusProcessHelper StatusProcessHelper;

            public GetAgentProc(Context context) : base(context)
            {
                StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.All);
            }

            /// <summary>
            /// AVDHost gives a List&lt;AVDHostSysInfo&gt;, VDIHost gives a
            /// List&lt;VDIHostSysInfo&gt;, and every other type gives a List&lt;RASAgentInfo&gt;.
            /// For example, a call with -Server keeps ServerType at All and so gets a RASAgentInfo
            /// list.
            /// </summary>
            private IList InitialiseList()
            {
                switch (InputModel.ServerType)
                {
                    case RASServerType.AVDHost:
                        return new List<AVDHostSysInfo>();
                    case RASServerType.VDIHost:
                        return new List<VDIHostSysInfo>();
                }
                return new List<RASAgentInfo>();
            }

            protected override Object BeginProcess()
            {
                IList returnList = InitialiseList();
                switch (InputModel.ParameterSetName)
                {
                    case ParameterSets.Server:
                        // The server lookup always passes RASServerType.All, so it is never
                        // narrowed by server type.
                        StatusProcessHelper.GetAgentInfoByServerAndName(returnList, InputModel.SiteId, InputModel.Server, string.Empty, RASServerType.All);
                        break;
                    case ParameterSets.ServerType:
                        // The list type chosen by InitialiseList has to match what
                        // GetListOfAgentInfo adds for that server type. An IList of the wrong
                        // element type throws when an item of another type is added.
                        StatusProcessHelper.GetListOfAgentInfo(returnList, InputModel.ServerType, InputModel.SiteId);
                        break;

                    default:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
                }
                return returnList;
            }
        }
    }
}
