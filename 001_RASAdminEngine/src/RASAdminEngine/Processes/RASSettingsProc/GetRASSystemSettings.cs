/*
 * Returns the system settings from the generic helper, called with the type alone because this
 * process takes no input model or site ID. The as cast yields null for another type.
 */
using System.DirectoryServices;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    [SignalRCommand("Get", "RASSystemSettings", typeof(GetRASSystemSettingsProc))]
    public class GetRASSystemSettingsProc : BaseProcess
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASSystemSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return GenericProcessHelper.GetGenObjSettings(typeof(RASSystemSettings)) as RASSystemSettings;
        }
    }
}
