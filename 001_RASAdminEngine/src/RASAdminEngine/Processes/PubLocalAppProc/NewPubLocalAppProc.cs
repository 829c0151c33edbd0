using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubLocalAppProc
{
    /// <summary>
    /// PowerShell commandlet to add a new local application publishing item
    /// </summary>
    [SignalRCommand("New", "PubLocalApp", typeof(NewPubLocalAppProc), typeof(NewPubLocalAppProcModel), Core.Interfaces.APIVersion.v5)]
    public sealed class NewPubLocalAppProc : BasePubItemNewProc<NewPubLocalAppProcModel>
    {

        /// <summary>
        /// Creates a local application publishing item. The per-platform settings start from the
        /// model's stored values.
        /// </summary>
        public NewPubLocalAppProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            //Assign the type to the input model
            PubObjectType = RASPubObject.LocalApp;
        }

    }


    /// <summary>
    /// Input Model of PowerShell commandlet to add a new local application publishing item
    /// </summary>
    public class NewPubLocalAppProcModel : BasePubItemNewProcModel
    {
        /// <summary>
        /// Local application URL
        /// </summary>
        [Parameter()]
        [ValidateURL]
        public string URL { get; set; }

        #region Windows

        /// <summary>
        /// For a Windows local application, flag to indicate whether this component is enabled
        /// </summary>
        [Parameter()]
        public bool? WindowsEnabled { get; set; }

        /// <summary>
        /// For a Windows local application, use if installed flag
        /// </summary>
        [Parameter()]
        public bool? WindowsUseIfAvailable { get; set; }

        /// <summary>
        /// For Windows local application, Starting Folder
        /// </summary>
        [Parameter()]
        [ValidateLength(0, 260)]
        public string WindowsStartIn { get; set; }

        /// <summary>
        /// For Windows local application, Executable path
        /// </summary>
        [Parameter()]
        [ValidateLength(0, 260)]
        public string WindowsTarget { get; set; }

        /// <summary>
        /// For Windows local application, start-up parameters
        /// </summary>
        [Parameter()]
        [ValidateLength(0, 1024)]
        public string WindowsParameters { get; set; }

        /// <summary>
        /// For Windows local application, startup window state
        /// </summary>
        [Parameter()]
        public WindowType? WindowsWinType { get; set; }
        #endregion

        #region Mac

        /// <summary>
        /// For a Mac local application, flag to indicate whether this component is enabled
        /// </summary>
        [Parameter()]
        public bool? MacEnabled { get; set; }

        #endregion

        #region Linux

        /// <summary>
        /// For a Linux local application, flag to indicate whether this component is enabled
        /// </summary>
        [Parameter()]
        public bool? LinuxEnabled { get; set; }

        #endregion

        #region iOS

        /// <summary>
        /// For a Apple iOS local application, flag to indicate whether this component is enabled
        /// </summary>
        [Parameter()]
        public bool? iOSEnabled { get; set; }

        #endregion

        #region Android

        /// <summary>
        /// For a Android local application, flag to indicate whether this component is enabled
        /// </summary>
        [Parameter()]
        public bool? AndroidEnabled { get; set; }

        #endregion

        #region UserPortal

        /// <summary>
        /// For a Webservices local application, flag to indicate whether this component is enabled
        /// </summary>
        [Parameter()]
        public bool? UserPortalEnabled { get; set; }

        #endregion

        /// <summary>
        /// ReplicateLocalAppSettings - flag to indicate whether local settings should be replicated
        /// </summary>
        [Parameter()]
        public bool? ReplicateLocalAppSettings { get; set; }

        /// <summary>
        /// These maintenance properties are internal and carry no Parameter attribute, so they are
        /// not offered as cmdlet parameters, and UpdateObject does not apply them.
        /// </summary>
        internal bool? ReplicateMaintenance { get; set; }

        internal bool? InheritMaintenance { get; set; }

        internal string MaintenanceMessage_en_US { get; set; }

        internal string MaintenanceMessage_ja_JP { get; set; }

        internal string MaintenanceMessage_fr_FR { get; set; }

        internal string MaintenanceMessage_es_ES { get; set; }

        internal string MaintenanceMessage_it_IT { get; set; }

        internal string MaintenanceMessage_pt_BR { get; set; }

        internal string MaintenanceMessage_nl_NL { get; set; }

        internal string MaintenanceMessage_de_DE { get; set; }

        internal string MaintenanceMessage_zh_TW { get; set; }

        internal string MaintenanceMessage_zh_CN { get; set; }

        internal string MaintenanceMessage_ko_KR { get; set; }

        #region Overrides of InputModel

        /// <summary>
        /// Every field follows the keep-if-absent rule. A null flag keeps the current value, and an
        /// empty string keeps the current text, so string settings cannot be cleared here.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;
            // Platform settings are applied only after the shared publishing fields are accepted.
            if (!base.UpdateObject(model)) return false;
            // The model must be a PubLocalApp or the cast throws. Its Windows, Mac, Linux, iOS,
            // Android and UserPortal parts are used without null checks.
            var localApp = (Core.OutputModels.Publishing.PubLocalApp.PubLocalApp)model;
            if (!string.IsNullOrEmpty(URL)) localApp.URL = URL;
            localApp.Windows.Enabled = WindowsEnabled.GetValueOrDefault(localApp.Windows.Enabled);
            localApp.Windows.UseIfAvailable = WindowsUseIfAvailable.GetValueOrDefault(localApp.Windows.UseIfAvailable);
            if (!string.IsNullOrEmpty(WindowsStartIn)) localApp.Windows.StartIn = WindowsStartIn;
            if (!string.IsNullOrEmpty(WindowsTarget)) localApp.Windows.Target = WindowsTarget;
            if (!string.IsNullOrEmpty(WindowsParameters)) localApp.Windows.Parameters = WindowsParameters;
            // A null WinType keeps the stored window state.
            localApp.Windows.WinType = WindowsWinType.GetValueOrDefault(localApp.Windows.WinType);
            localApp.Mac.Enabled = MacEnabled.GetValueOrDefault(localApp.Mac.Enabled);
            localApp.Linux.Enabled = LinuxEnabled.GetValueOrDefault(localApp.Linux.Enabled);
            localApp.iOS.Enabled = iOSEnabled.GetValueOrDefault(localApp.iOS.Enabled);
            localApp.Android.Enabled = AndroidEnabled.GetValueOrDefault(localApp.Android.Enabled);
            localApp.UserPortal.Enabled = UserPortalEnabled.GetValueOrDefault(localApp.UserPortal.Enabled);
            localApp.ReplicateLocalAppSettings = ReplicateLocalAppSettings.GetValueOrDefault(localApp.ReplicateLocalAppSettings);
            return true;
        }

        #endregion
    }
}
