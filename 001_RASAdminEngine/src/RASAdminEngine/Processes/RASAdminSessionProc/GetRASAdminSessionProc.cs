/*
 * Returns the admin session entries that the admin helper reports for the current session. The
 * command takes no input model and no parameters.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.RASAdminSessionProc
{
    [SignalRCommand ("Get", "RASAdminSession", typeof(GetRASAdminSessionProc))]
    public class GetRASAdminSessionProc : BaseProcess
    {
        AdminProcessHelper AdminProcessHelper;

        public GetRASAdminSessionProc(Context context) : base(context)
        { 
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The helper's result is passed out as is, with no filtering here.
            return AdminProcessHelper.GetAdminSessionEntries();
        }
    }
}
