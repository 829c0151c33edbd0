/*
 * Ends the current admin session. When a connection is live, locked settings are cleared through
 * CleanupLockedSettingsProc before disconnecting. PostProcess then removes the session whether or
 * not it was connected. Local authentication is allowed, and the process asks for a write lock.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SignalRProc;

namespace RASAdminEngine.Processes.SessionProc
{
    public class RemoveSessionProcModel : BaseInputModel
    {
        public RemoveSessionProcModel() { }
    }

    [SignalRCommand("Remove", "Session", typeof(RemoveSessionProc), typeof(RemoveSessionProcModel), APIVersion.v5)]
    public class RemoveSessionProc : BaseProcess, IWriteLock
    {
        public RemoveSessionProc(Context context) : base(context) { AllowLocalAuthentication = true; }

        protected override object BeginProcess()
        {
            if (CurrentSession.IsConnected())
            {
                //Clear all locked files out of the engine...
                CleanupLockedSettingsProc cleanupProc = new CleanupLockedSettingsProc(GetContext());
                // Cleanup must run before Disconnect, while the connection it may need is still
                // open.
                cleanupProc.BeginProcess(null);

                // disconnect from RAS
                CurrentSession.Disconnect(true);
            }
            return null;
        }

        protected override void PostProcess()
        {
            // Runs after BeginProcess, so the session is removed even when no connection existed.
            RemoveCurrentSession();
        }

        public bool RequireWriteLock()
        {
            return true;
        }
    }
}
