/*
 * Lists the persistent VDI guests of a site through VDIProcessHelper, using the shared
 * GetVDIProcModel; SiteId is passed as given, so 0 when omitted.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    [SignalRCommand("Get", "VDIPersistentGuest", typeof(GetVDIPersistentGuestProc), typeof(GetVDIProcModel))]
    public class GetVDIPersistentGuestProc : BaseProcess<GetVDIProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public GetVDIPersistentGuestProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return VDIProcessHelper.GetListOfVDIPersGuestObj(InputModel.SiteId);
        }
    }
}
