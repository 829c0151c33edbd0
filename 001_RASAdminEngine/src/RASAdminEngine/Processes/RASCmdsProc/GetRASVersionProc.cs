/*
 * Serves the Get-RASVersion command by wrapping the current session's GetVersion result in a
 * RASVersion output object; it also overrides AllowOffline to return true, so this command is
 * marked as allowed offline.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASCmdsProc
{
    [SignalRCommand("Get", "RASVersion", typeof(GetRASVersionProc))]
    public class GetRASVersionProc : BaseProcess
    {
        public GetRASVersionProc(Context context) : base(context)
        {
        }

        internal override bool AllowOffline()
        {
            return true;
        }

        protected override dynamic BeginProcess()
        {
            return new RASVersion{ Version = CurrentSession.GetVersion() };
        }
    } //End class GetRASVersionProc
} //End namespace
