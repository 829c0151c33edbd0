/*
 * Returns the VDI guest default settings through VDIProcessHelper. Unlike the load-balancing Get,
 * SiteId is passed as given, so an omitted site arrives as 0 and its handling is left to the
 * helper.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    [SignalRCommand("Get", "VDIGuestDefaultSettings", typeof(GetVDIGuestDefSettProc), typeof(GetVDIProcModel))]
    public class GetVDIGuestDefSettProc : BaseProcess<GetVDIProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public GetVDIGuestDefSettProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return (VDIGuestDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIGuestDefaultSettings), InputModel.SiteId);
        }
    }
}
