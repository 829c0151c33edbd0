using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AppPackageProc
{
    /// <summary>
    /// Retrieves object of app pacakge settings.
    /// For operating on apppackage settings
    /// </summary>
    public class GetAppPackageSettingsProcModel : BaseInputModel
    {
        #region Optional Params
        /// <summary>
        /// The Site ID of the site in which to retrieve the object. The local site within RASAdmin 
        /// should be specified by the value 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
        #endregion
    }


    [SignalRCommand("Get", "AppPackageSettings", typeof(GetAppPackageSettingsProc), typeof(GetAppPackageSettingsProcModel), APIVersion.v5)]
    public class GetAppPackageSettingsProc : BaseProcess<GetAppPackageSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;
        /// <summary>
        /// This constructor takes the concrete Context, while the other read processes take
        /// IContext.
        /// </summary>
        public GetAppPackageSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A new, empty AppPackageSettings is handed over for the helper to return the site's
            // defaults in. APLock comes from the base input model, and SiteId 0 means the local
            // site.
            return ListsProcessHelper.GetDefaultSettings(InputModel.SiteId, InputModel.APLock, new AppPackageSettings());
        }
    }
}
