/*
 * Lists RD sessions filtered by the input model's site, source, server, host name, state, user,
 * IP, theme and group. The generic base does the work for any RDSession subtype T, and the two
 * subclasses fix T to RDSession or MPRDSession. Only the MPRDSession one carries the Get RDSession
 * command attribute.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.RASBase;
using RASAdminEngine.Core.OutputModels.Sessions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSessionProc {
    public class BaseGetRDSessionProc<T> : BaseProcess<GetRDSessionProcModel> where T : RDSession {
        private readonly StatusProcessHelper StatusProcessHelper;

        public BaseGetRDSessionProc(IContext context) : base(context) {
            // The helper is created once per proc, bound to the current session and
            // RASServerType.All.
            this.StatusProcessHelper = new StatusProcessHelper(this.CurrentSession, RASServerType.All);
        }

        protected override object BeginProcess() {
           // Source goes through RASTypeHelper.GetRASTypeAsUInt32 and State is cast to uint before
           // both reach the helper; the other filters pass through unchanged.
           return StatusProcessHelper.GetListOfRDSessions<T>(InputModel.SiteId, RASTypeHelper.GetRASTypeAsUInt32((uint)InputModel.Source), InputModel.ServerId, InputModel.Server, InputModel.HostName, (uint)InputModel.State, InputModel.User, InputModel.IP, InputModel.ThemeId, InputModel.GroupId);
        }
    }

    public class GetRDSessionProc : BaseGetRDSessionProc<RDSession> {
        public const string ParameterSet_Source = "Source";
        public GetRDSessionProc(IContext context) : base(context) { }
    }

   
    /// <summary>
    /// Registers the Get RDSession command with MPRDSession as the result type, so the command
    /// returns the MPRDSession variant.
    /// </summary>
    [SignalRCommand("Get", "RDSession", typeof(GetMPRDSessionProc), typeof(GetRDSessionProcModel), new[] { typeof(MPRDSession) }, APIVersion.v5)]
    public class GetMPRDSessionProc : BaseGetRDSessionProc<MPRDSession> {
        public GetMPRDSessionProc(IContext context) : base(context) { }
    }
}
