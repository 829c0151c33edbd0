/*
 * Returns the default RDS settings for a site. The processor creates an empty
 * RDSDefaultSiteSettings and has ListsProcessHelper fill it for the optional SiteId. It then
 * returns that same object. The helper is built once in the constructor from the current session.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSDefaultSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]  // An integer value, greater than or equal to zero
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    /// <summary>
    /// Processor class to get an RDS Default Site Settings
    /// </summary>
    [SignalRCommand("Get", "RDSDefaultSettings", typeof(GetRDSDefaultSettingsProc), typeof(GetRDSDefaultSettingsProcModel), v5)]
    public class GetRDSDefaultSettingsProc : BaseProcess<GetRDSDefaultSettingsProcModel>
    {
        readonly ListsProcessHelper ListsProcessHelper;

        public GetRDSDefaultSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            var rdsDefaultSiteSettings = new RDSDefaultSiteSettings();
            // The helper fills the object in place rather than returning a new one, which is why
            // the same instance is returned below. The APLock value from the input model is passed
            // through unchanged.
            ListsProcessHelper.GetDefaultListObject(rdsDefaultSiteSettings, InputModel.SiteId, InputModel.APLock);

            return rdsDefaultSiteSettings;
        }
    }
}
