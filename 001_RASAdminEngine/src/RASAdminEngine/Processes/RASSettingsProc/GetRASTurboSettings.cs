/*
 * Returns the turbo settings from the generic helper, called with the type alone because there is
 * no input model or site ID. The as cast yields null for another type.
 */
using System.DirectoryServices;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    [SignalRCommand("Get", "RASTurboSettings", typeof(GetRASTurboSettingsProc))]
    public class GetRASTurboSettingsProc : BaseProcess
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASTurboSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return GenericProcessHelper.GetGenObjSettings(typeof(RASTurboSettings)) as RASTurboSettings;
        }
    }
}
