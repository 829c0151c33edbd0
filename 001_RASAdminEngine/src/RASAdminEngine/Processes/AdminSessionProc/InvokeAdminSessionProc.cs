/*
 * Invoke command for admin sessions, taking a session ID and a command, both mandatory and marked
 * hidden in REST. BeginProcess acts only on the LogOff command, passing the session ID to
 * AdminProcessHelper.LogOffAdmin. Any other command value passes through without effect.
 */
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes
{
    namespace AdminSessionProc
    {
        public class InvokeAdminSessionProcModel : BaseInputModel
        {
            [Parameter(
                Mandatory = true)]
            [ValidateRange]
            [RASOptions(HiddenInREST = true)]
            public uint SessionId { get; set; }

            [Parameter(
                Mandatory = true)]
            [RASOptions(HiddenInREST = true)]
            public RASAdminSessionProcessCmd Command { get; set; }
        }

        [SignalRCommand(Verb.Invoke, Nouns.AdminSession, typeof(InvokeAdminSessionProc), typeof(InvokeAdminSessionProcModel), APIVersion.v5)]
        public class InvokeAdminSessionProc : BaseProcess<InvokeAdminSessionProcModel>
        {

            private readonly AdminProcessHelper AdminProcessHelper;

            public InvokeAdminSessionProc(Context context) : base(context)
            {
                AdminProcessHelper = new AdminProcessHelper(CurrentSession);
            }

            protected override object BeginProcess()
            {
                // Only LogOff is handled. Any other RASAdminSessionProcessCmd value falls through
                // and does nothing, with no error raised.
                if (InputModel.Command == RASAdminSessionProcessCmd.LogOff) AdminProcessHelper.LogOffAdmin(InputModel.SessionId);
                // Returns null whether or not a log-off was performed, so callers get no result
                // object either way.
                return null;
            }
        }
    }
}
