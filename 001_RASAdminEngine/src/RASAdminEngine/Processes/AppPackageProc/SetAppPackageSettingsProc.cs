/*
 * Set-AppPackageSettings changes the app package settings of a site: whether they are enabled and
 * whether package certificates are provisioned automatically. BeginProcess resolves the site, then
 * passes the input model, a new AppPackageSettings, the site id and the APLock value to
 * ListsProcessHelper.UpdateDefaultListObject. UpdateObject merges the nullable switches, keeping
 * the current value where a switch is not given.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.AppPackageProc
{
    public class SetAppPackageSettingsProcModel : BaseInputModel<AppPackageSettings>
    {
        [Parameter(Mandatory = false), ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ProvisionPackageCertificatesAutomatically { get; set; }

        public override bool UpdateObject(AppPackageSettings model)
        {
            if (model == null) return false;
            
            // A null switch keeps the current value, e.g. Enabled not given and model.Enabled true
            // stays true.
            model.Enabled = Enabled ?? model.Enabled;
            model.ProvisionPackageCertificatesAutomatically = ProvisionPackageCertificatesAutomatically ?? model.ProvisionPackageCertificatesAutomatically;
            return true;
        }
    }

    [SignalRCommand("Set", "AppPackageSettings", typeof(SetAppPackageSettingsProc), typeof(SetAppPackageSettingsProcModel), APIVersion.v5)]
    public class SetAppPackageSettingsProc : BaseProcess<SetAppPackageSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetAppPackageSettingsProc(RASAdminEngine.Core.Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // SiteId 0 means the session's current site; the resolved id is written back into the
            // model, so anything reading InputModel.SiteId afterwards sees the real site.
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var generic = new AppPackageSettings();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, generic, InputModel.SiteId, InputModel.APLock);
            return null;
        }
    }
}
