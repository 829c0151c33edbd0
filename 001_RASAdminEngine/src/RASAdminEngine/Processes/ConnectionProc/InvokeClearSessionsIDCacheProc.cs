/*
 * Invoke-ClearSessionsIDCache takes no parameters and makes a single call to
 * CommonProcessHelper.InvokeClearSessionsIDCache for the current session, returning no output.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public class InvokeClearSessionsIDCacheProcModel : BaseInputModel
    {
    }

    /// <summary>
    /// Invoke-ClearSessionsIDCache process
    /// </summary>
    [SignalRCommand("Invoke", "ClearSessionsIDCache", typeof(InvokeClearSessionsIDCacheProc), typeof(InvokeClearSessionsIDCacheProcModel), APIVersion.v5)]
    public class InvokeClearSessionsIDCacheProc : BaseProcess
    {
        private readonly CommonProcessHelper CommonProcessHelper;

        public InvokeClearSessionsIDCacheProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The whole command is this one call; there is no site or other input to resolve.
            CommonProcessHelper.InvokeClearSessionsIDCache();
            return null;
        }
    }
}
