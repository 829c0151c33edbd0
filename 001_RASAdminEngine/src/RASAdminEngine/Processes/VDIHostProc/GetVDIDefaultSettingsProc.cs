/*
 * Handles the Get VDIDefaultSettings command. A VDIProcessHelper is built over the current session
 * at construction, and on execution it is asked for the generic object settings of type
 * VDIDefaultSettings for the requested site and lock flag; that object is returned unchanged.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIHostProc
{
    [SignalRCommand("Get", "VDIDefaultSettings", typeof(GetVDIDefaultSettingsProc), typeof(GetVDIProcModel), Core.Interfaces.APIVersion.v5)]
    /// <summary>
    /// Gets the default settings for VDI, also known as pooled desktops.
    /// </summary>
    public class GetVDIDefaultSettingsProc : BaseProcess<GetVDIProcModel>
    {
        private readonly VDIProcessHelper VDIProcessHelper;
        public GetVDIDefaultSettingsProc(Context context) : base(context)
        {
            // The helper is created once per process instance and is bound to the session present
            // when the process is constructed.
            VDIProcessHelper = new VDIProcessHelper(this.CurrentSession);
        }

        protected override Object BeginProcess()
        {
            return VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, InputModel.APLock);
        }
    }

}
