/*
 * Returns the RASSettings object from the generic helper. It takes no input model or site ID, and
 * the as cast yields null for any other result type.
 */
using System.DirectoryServices;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    [SignalRCommand("Get", "RASSettings", typeof(GetRASSettingsProc))]
    public class GetRASSettingsProc : BaseProcess
    {
        private GenericProcessHelper GenericProcessHelper;

        public GetRASSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return GenericProcessHelper.GetGenObjSettings(typeof(RASSettings)) as RASSettings;
        }
    }
}
