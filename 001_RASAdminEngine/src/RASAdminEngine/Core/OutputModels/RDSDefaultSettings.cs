/*
 * Stores RDS default settings as one flat set of properties over seven child settings objects
 * (agent, printer, UPD, desktop access, user profile, optimization, app packages) plus an
 * auto-upgrade object. Nearly every public property reads and writes straight through to one
 * child, so the flat view and the children always hold the same state. Serialize passes the same
 * XML node to each child in a fixed order. Only auto-upgrade uses its own child node. The internal
 * Get methods return the child objects themselves, which lets RDSHost adopt them when it inherits
 * defaults.
 */
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// This is the class that will be used to store RDS Default Setting
    /// </summary>
    public class RDSDefaultSettings : RASBaseGenericDefaultObj
    {
        #region Properties

        #region Access to Agent setting

        /// <summary>
        /// Proxies into AgentSettings. A write changes that RDSDefaultAgentSettings instance, so
        /// any RDSHost that took it through GetDefAgentSettings sees the new value as well.
        /// </summary>
        public uint Port
        {
            get { return this.AgentSettings.Port; }
            internal set { this.AgentSettings.Port = value; }
        }

        public uint MaxSessions
        {
            get { return this.AgentSettings.MaxSessions; }
            internal set { this.AgentSettings.MaxSessions = value; }
        }

        /// <summary>
        /// DisconnectActiveSessionAfter and the other agent properties not declared in
        /// RDSDefaultAgentSettings come from its AgentSettings base; the proxy works the same way.
        /// </summary>
        public uint DisconnectActiveSessionAfter
        {
            get { return this.AgentSettings.DisconnectActiveSessionAfter; }
            internal set { this.AgentSettings.DisconnectActiveSessionAfter = value; }
        }

        public uint LogoffDisconnectedSessionAfter
        {
            get { return this.AgentSettings.LogoffDisconnectedSessionAfter; }
            internal set { this.AgentSettings.LogoffDisconnectedSessionAfter = value; }
        }

        public AllowURLAndMailRedirection AllowURLAndMailRedirection
        {
            get { return this.AgentSettings.AllowURLAndMailRedirection; }
            internal set { this.AgentSettings.AllowURLAndMailRedirection = value; }
        }

        public bool SupportShellURLNamespaceObjects
        {
            get { return this.AgentSettings.SupportShellURLNamespaceObjects; }
            internal set { this.AgentSettings.SupportShellURLNamespaceObjects = value; }
        }

        /// <summary>
        /// Same legacy name tag as on the agent settings property it forwards to.
        /// </summary>
        [RASAdminEngine.Core.CodeEmission.LegacyName("PreferredBrokerId", APIVersion.v4)]
        public uint PreferredConnectionBrokerId
        {
            get { return this.AgentSettings.PreferredConnectionBrokerId; }
            internal set { this.AgentSettings.PreferredConnectionBrokerId = value; }
        }

        public bool EnableDriveRedirectionCache
        {
            get { return this.AgentSettings.EnableDriveRedirectionCache; }
            internal set { this.AgentSettings.EnableDriveRedirectionCache = value; }
        }

        public bool EnableZOrder
        {
            get { return this.AgentSettings.EnableZOrder; }
            internal set { this.AgentSettings.EnableZOrder = value; }
        }

        public bool AllowRemoteExec
        {
            get { return this.AgentSettings.AllowRemoteExec; }
            internal set { this.AgentSettings.AllowRemoteExec = value; }
        }

        public bool EnableAppMonitoring
        {
            get { return this.AgentSettings.EnableAppMonitoring; }
            internal set { this.AgentSettings.EnableAppMonitoring = value; }
        }

        public bool UseRemoteApps
        {
            get { return this.AgentSettings.UseRemoteApps; }
            internal set { this.AgentSettings.UseRemoteApps = value; }
        }

        public FileTransferControlMode FileTransferMode
        {
            get { return this.AgentSettings.FileTransferMode; }
            internal set { this.AgentSettings.FileTransferMode = value; }
        }

        public string FileTransferLocation
        {
            get { return this.AgentSettings.FileTransferLocation; }
            internal set { this.AgentSettings.FileTransferLocation = value; }
        }

        public bool FileTransferLockLocation
        {
            get { return this.AgentSettings.FileTransferLockLocation; }
            internal set { this.AgentSettings.FileTransferLockLocation = value; }
        }

        public bool FileTransferSuppressPromptForUploadFiles
        {
            get { return this.AgentSettings.FileTransferSuppressPromptForUploadFiles; }
            internal set { this.AgentSettings.FileTransferSuppressPromptForUploadFiles = value; }
        }

        public FileTransferExistingFileMode FileTransferExistingFileMode
        {
            get { return this.AgentSettings.FileTransferExistingFileMode; }
            internal set { this.AgentSettings.FileTransferExistingFileMode = value; }
        }

        public bool FileTransferAutoCloseWindow
        {
            get { return this.AgentSettings.FileTransferAutoCloseWindow; }
            internal set { this.AgentSettings.FileTransferAutoCloseWindow = value; }
        }

        public DragAndDropModeValue DragAndDropMode
        {
            get { return this.AgentSettings.DragAndDropMode; }
            internal set { this.AgentSettings.DragAndDropMode = value; }
        }

        public ManageRDPTransportProtocol ManageRDPTransportProtocol
        {
            get { return this.AgentSettings.ManageRDPTransportProtocol; }
            internal set { this.AgentSettings.ManageRDPTransportProtocol = value; }
        }

        #endregion

        #region Access to printer setting

        public PrnNameFormat PrinterNameFormat
        {
            get { return this.PrinterSettings.PrinterNameFormat; }
            internal set { this.PrinterSettings.PrinterNameFormat = value; }
        }

        public bool RemoveClientNameFromPrinterName
        {
            get { return this.PrinterSettings.RemoveClientNameFromPrinterName; }
            internal set { this.PrinterSettings.RemoveClientNameFromPrinterName = value; }
        }

        public bool RemoveSessionNumberFromPrinterName
        {
            get { return this.PrinterSettings.RemoveSessionNumberFromPrinterName; }
            internal set { this.PrinterSettings.RemoveSessionNumberFromPrinterName = value; }
        }

        #endregion

        #region Access to User profile setting

        /// <summary>
        /// Technology and FSLogix live in UserProfileSett, while the UPD properties below live in
        /// UPDSettings. The two sets are separate objects.
        /// </summary>
        public UserProfileTech Technology
        {
            get { return this.UserProfileSett.Technology; }
            internal set { this.UserProfileSett.Technology = value; }
        }

        public FSLogixSettings FSLogix
        {
            get { return this.UserProfileSett.FSLogix; }
            internal set { this.UserProfileSett.FSLogix = value; }
        }

        public UPDMode UPDMode
        {
            get { return this.UPDSettings.UPDMode; }
            internal set { this.UPDSettings.UPDMode = value; }
        }

        public uint MaxUserProfileDiskSizeGB
        {
            get { return this.UPDSettings.MaxUserProfileDiskSizeGB; }
            internal set { this.UPDSettings.MaxUserProfileDiskSizeGB = value; }
        }

        public string DiskPath
        {
            get { return this.UPDSettings.DiskPath; }
            internal set { this.UPDSettings.DiskPath = value; }
        }

        public UPDRoamingMode RoamingMode
        {
            get { return this.UPDSettings.RoamingMode; }
            internal set { this.UPDSettings.RoamingMode = value; }
        }

        /// <summary>
        /// Returns the live list held by UPDSettings, so adding to it changes the stored settings.
        /// The setter replaces the list reference inside UPDSettings.
        /// </summary>
        public List<string> IncludeFolderPath
        {
            get { return this.UPDSettings.IncludeFolderPath; }
            internal set { this.UPDSettings.IncludeFolderPath = value; }
        }

        public List<string> IncludeFilePath
        {
            get { return this.UPDSettings.IncludeFilePath; }
            internal set { this.UPDSettings.IncludeFilePath = value; }
        }

        public List<string> ExcludeFolderPath
        {
            get { return this.UPDSettings.ExcludeFolderPath; }
            internal set { this.UPDSettings.ExcludeFolderPath = value; }
        }

        public List<string> ExcludeFilePath
        {
            get { return this.UPDSettings.ExcludeFilePath; }
            internal set { this.UPDSettings.ExcludeFilePath = value; }
        }

        #endregion

        #region Access to Desktop Access Restriction setting

        public bool RestrictDesktopAccess
        {
            get { return this.DesktopAccessSettings.RestrictDesktopAccess; }
            internal set { this.DesktopAccessSettings.RestrictDesktopAccess = value; }
        }

        public List<string> RestrictedUsers
        {
            get { return this.DesktopAccessSettings.RestrictedUsers; }
            internal set { this.DesktopAccessSettings.RestrictedUsers = value; }
        }

        #endregion

        #region Access to Optimization setting
        /// <summary>
        /// Exposes only the ImageOptimization inside OptimizationSettings. The setter swaps that
        /// inner object but keeps the Optimization wrapper.
        /// </summary>
        public ImageOptimization Optimization
        {
            get { return this.OptimizationSettings.ImageOptimization; }
            internal set { this.OptimizationSettings.ImageOptimization = value; }
        }
        #endregion
        #region Access to App Packages
        /// <summary>
        /// The only child backed by a field that is not readonly, so this setter can replace the
        /// whole app-package object.
        /// </summary>
        public AppPackagesAssigned AppPackagesAssigned { get { return this.AppPackageAssignedSett; } internal set { this.AppPackageAssignedSett = value; } }
        #endregion
        #region Access to Auto Upgrade Settings
        /// <summary>
        /// A plain auto-property rather than a proxy; it is created in the constructor and filled
        /// by Serialize only when an AutoUpgrade node exists.
        /// </summary>
        public AutoUpgradeSettings AutoUpgrade { get; internal set; }
        #endregion
        #endregion

        #region Private Objects

        /// <summary>
        /// Readonly fixes which child object each field points to after construction. Their
        /// contents still change through the proxy properties and Serialize.
        /// </summary>
        private readonly RDSDefaultAgentSettings AgentSettings;

        private readonly RDPPrinterSettings PrinterSettings;

        private readonly RDSDefaultUPDSettings UPDSettings;

        private readonly RDSDefaultDesktopAccessSettings DesktopAccessSettings;
        private readonly UserProfileSettings UserProfileSett;

        private readonly Optimization OptimizationSettings;

        private AppPackagesAssigned AppPackageAssignedSett;

        #endregion

        #region Constructors

        /// <summary>
        /// The children must be created before the list assignments below. Those setters
        /// dereference UPDSettings and DesktopAccessSettings and would throw on a null field. The
        /// assignments then give all five lists a new empty list, whatever the child constructors
        /// set.
        /// </summary>
        public RDSDefaultSettings()
        {
            this.AgentSettings = new RDSDefaultAgentSettings();
            this.PrinterSettings = new RDPPrinterSettings();
            this.UPDSettings = new RDSDefaultUPDSettings();
            this.DesktopAccessSettings = new RDSDefaultDesktopAccessSettings();
            this.UserProfileSett = new UserProfileSettings();
            this.OptimizationSettings = new Optimization();
            this.AppPackageAssignedSett = new AppPackagesAssigned();
            this.AutoUpgrade = new AutoUpgradeSettings();
            IncludeFolderPath = new List<string>();
            IncludeFilePath = new List<string>();
            ExcludeFilePath = new List<string>();
            ExcludeFolderPath = new List<string>();
            RestrictedUsers = new List<string>();
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Each Get method returns the live child, not a copy. A caller that keeps it shares state
        /// with this object.
        /// </summary>
        internal RDSDefaultAgentSettings GetDefAgentSettings()
        {
            return this.AgentSettings;
        }

        internal RDPPrinterSettings GetDefPrinterSettings()
        {
            return this.PrinterSettings;
        }

        internal RDSDefaultUPDSettings GetDefUPDSettings()
        {
            return this.UPDSettings;
        }

        internal RDSDefaultDesktopAccessSettings GetDefDASettings()
        {
            return this.DesktopAccessSettings;
        }

        internal UserProfileSettings GetUserProfileSettings()
        {
            return this.UserProfileSett;
        }

        /// <summary>
        /// Returns the inner ImageOptimization rather than the Optimization wrapper. RDSHost places
        /// it inside its own wrapper, which keeps the host's own inherit flag.
        /// </summary>
        internal ImageOptimization GetDefImageOptimizationSettings()
        {
            return this.OptimizationSettings.ImageOptimization;
        }

        internal AppPackagesAssigned GetDefAppPackagesSettings()
        {
            return this.AppPackageAssignedSett;
        }

        internal AutoUpgradeSettings GetAutoUpgradeSettings()
        {
            return this.AutoUpgrade;
        }

        #endregion

        #region Protected methods


        /// <summary>
        /// Constant type code for this default object; RDSDefaultSiteSettings inherits it
        /// unchanged.
        /// </summary>
        internal override uint GetDefaultType()
        {
            return 28;
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Default Settings";
        }

        #endregion
        /// <summary>
        /// Runs the base pass first, then nulls UWPApps on the current ImageOptimization. A host
        /// that adopted this object through GetDefImageOptimizationSettings sees the same change.
        /// </summary>
        internal override void UpdateNulls()
        {
            base.UpdateNulls();
            this.Optimization.UWPApps = null;

        }

        /// <summary>
        /// Does not call base.Serialize. Every child reads or writes directly on parentNode, so
        /// each child's element names must not clash with the others'.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            this.AgentSettings.Serialize(bLoad, ref parentNode);
            this.PrinterSettings.Serialize(bLoad, ref parentNode);
            this.UPDSettings.Serialize(bLoad, ref parentNode);
            this.DesktopAccessSettings.Serialize(bLoad, ref parentNode);
            this.UserProfileSett.Serialize(bLoad, ref parentNode);
            this.OptimizationSettings.Serialize(bLoad, ref parentNode);
            this.AppPackageAssignedSett.Serialize(bLoad, ref parentNode);
            // Relative lookup of a child element. When it is absent, loading keeps the
            // constructor's AutoUpgrade values and saving writes nothing for auto-upgrade, since
            // no node is created here.
            var autoUpgrade = parentNode.SelectSingleNode("AutoUpgrade");
            if (autoUpgrade != null)
                this.AutoUpgrade.Serialize(bLoad, ref autoUpgrade);
        }

    }
}
