/*
 * Reads the RDS session monitoring settings of one site. A SiteId of 0, the default, is replaced
 * by the current session's site. A new RDSessionMonitoringSettings object is then filled through
 * ListsProcessHelper.GetDefaultListObject and returned. The helper is built in the constructor
 * from the current session.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.RDSessionProc
{
    public class GetRDSessionMonitoringSettingsProcModel : BaseInputModel
    {
        /// <summary>
        /// The site to get custom RDS Session Monitoring Settings on.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand(Verb.Get, "RDSessionMonitoringSettings", typeof(GetRDSessionMonitoringSettingsProc), typeof(GetRDSessionMonitoringSettingsProcModel), new Type[] { typeof(RDSessionMonitoringSettings) }, RASAdminEngine.Core.Interfaces.APIVersion.v5)]
    public class GetRDSessionMonitoringSettingsProc : BaseProcess<GetRDSessionMonitoringSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetRDSessionMonitoringSettingsProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The resolved site is written back into InputModel; any nonzero SiteId is used as
            // given.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            var settings = new RDSessionMonitoringSettings();
            // The helper fills the new object in place for the resolved site, and that same object
            // is returned.
            ListsProcessHelper.GetDefaultListObject(settings, InputModel.SiteId, InputModel.APLock);
            return settings;
        }
    }
}
