/*
 * Models one RDS host: its name, direct address, template IDs and per-group inherit flags, plus
 * the same settings children that RDSDefaultSettings holds, exposed through flat proxy properties.
 * Serialize first reads or writes the host's own fields and flags, then each child on the same XML
 * node, then a few direct host values. LoadOverriddenSetings is meant to run after loading. For
 * each inherit flag that is set, it replaces the host's child with the matching child from the
 * host pool's default settings, or from the site defaults when the host has no pool. The proxies
 * then report the inherited values.
 */
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.Process;
using System.Xml;
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSHost : GenericServer
    {
        #region Properties and Private Objects

        /// <summary>
        /// These fields are not readonly because LoadOverriddenSetings swaps them for the default
        /// settings' children.
        /// </summary>
        private RDSDefaultAgentSettings DefAgentSett;

        private RDPPrinterSettings DefPrinterSett;
        
        private RDSDefaultUPDSettings DefUPDSett;

        private RDSDefaultDesktopAccessSettings DefDASett;

        private UserProfileSettings UserProfileSett;

        private Optimization OptimizationSett;

        private AppPackagesAssigned AppPackageAssignedSett;

        /// <summary>
        /// Computed as an ordinal string comparison. With Server "A" and DirectAddress "B" it is
        /// true; with both "A" it is false. The internal setter does nothing, so the value always
        /// comes from those two properties.
        /// </summary>
        public bool ChangeDirectAddress
        { get { return this.Server != this.DirectAddress; } internal set {; } }

        [FormatTableView(5, 16)]
        public string DirectAddress { get; internal set; }

        [FormatTableView(4, 16)]
        public uint RASTemplateId { get; internal set; }

        /// <summary>
        /// Serialized with the template ID but kept internal, so it is not part of the public
        /// surface.
        /// </summary>
        internal uint RASTemplateVersionId { get; set; }

        public bool InheritDefaultAgentSettings { get; internal set; }

        public bool InheritDefaultPrinterSettings { get; internal set; }

        public bool InheritDefaultUserProfileSettings { get; internal set; }

        public bool InheritDefaultDesktopAccessSettings { get; internal set; }

        /// <summary>
        /// Stored in OptimizationSett.UseDefOptSett, not in a field of its own. It is nullable, and
        /// LoadOverriddenSetings treats null as false.
        /// </summary>
        public bool? InheritDefaultOptimizationSettings
        {
            get { return this.OptimizationSett.UseDefOptSett; }
            internal set { this.OptimizationSett.UseDefOptSett = value; }
        }

        public bool InheritDefaultAppPackageSettings { get; internal set; }

        #endregion

        #region Properties of Agent Setting

        /// <summary>
        /// Agent proxies write into whatever object DefAgentSett currently refers to. After
        /// inheritance, that is the default settings' child, not a private copy.
        /// </summary>
        public uint Port
        {
            get { return this.DefAgentSett.Port; }
            internal set { this.DefAgentSett.Port = value;}
        }

        public uint MaxSessions
        {
            get { return this.DefAgentSett.MaxSessions;}
            internal set{this.DefAgentSett.MaxSessions = value;}
        }

        public uint DisconnectActiveSessionAfter
        {
            get { return this.DefAgentSett.DisconnectActiveSessionAfter;}
            internal set{ this.DefAgentSett.DisconnectActiveSessionAfter = value;}
        }

        public uint LogoffDisconnectedSessionAfter
        {
            get { return this.DefAgentSett.LogoffDisconnectedSessionAfter;}
            internal set{this.DefAgentSett.LogoffDisconnectedSessionAfter = value;}
        }

        public AllowURLAndMailRedirection AllowURLAndMailRedirection
        {
            get { return this.DefAgentSett.AllowURLAndMailRedirection;}
            internal set{ this.DefAgentSett.AllowURLAndMailRedirection = value;}
        }

        public bool SupportShellURLNamespaceObjects
        {
            get { return this.DefAgentSett.SupportShellURLNamespaceObjects;}
            internal set{this.DefAgentSett.SupportShellURLNamespaceObjects = value;}
        }

        public bool AllowRemoteExec
        {
            get { return this.DefAgentSett.AllowRemoteExec;}
            internal set{ this.DefAgentSett.AllowRemoteExec = value;}
        }

        public bool EnableAppMonitoring
        {
            get{ return this.DefAgentSett.EnableAppMonitoring;}
            internal set{ this.DefAgentSett.EnableAppMonitoring = value;}
        }

        public bool UseRemoteApps
        {
            get{ return this.DefAgentSett.UseRemoteApps;}
            internal set{this.DefAgentSett.UseRemoteApps = value;}
        }

        public FileTransferControlMode FileTransferMode
        {
            get {return this.DefAgentSett.FileTransferMode;}
            internal set { this.DefAgentSett.FileTransferMode = value;}
        }

        public string  FileTransferLocation
        {
            get {return this.DefAgentSett.FileTransferLocation;}
            internal set{ this.DefAgentSett.FileTransferLocation = value;}
        }

        public bool FileTransferLockLocation
        {
            get { return this.DefAgentSett.FileTransferLockLocation;}
            internal set{ this.DefAgentSett.FileTransferLockLocation = value;}
        }

        public bool FileTransferSuppressPromptForUploadFiles
        {
            get { return this.DefAgentSett.FileTransferSuppressPromptForUploadFiles;}
            internal set{this.DefAgentSett.FileTransferSuppressPromptForUploadFiles = value;}
        }

        public FileTransferExistingFileMode FileTransferExistingFileMode
        {
            get { return this.DefAgentSett.FileTransferExistingFileMode;}
            internal set{this.DefAgentSett.FileTransferExistingFileMode = value;}
        }

        public bool FileTransferAutoCloseWindow
        {
            get { return this.DefAgentSett.FileTransferAutoCloseWindow;}
            internal set{ this.DefAgentSett.FileTransferAutoCloseWindow = value;}
        }

        public DragAndDropModeValue DragAndDropMode
        {
            get { return this.DefAgentSett.DragAndDropMode;}
            internal set{ this.DefAgentSett.DragAndDropMode = value;}
        }



        [LegacyName("PreferredBrokerId", APIVersion.v4)]
        public uint PreferredConnectionBrokerId
        {
            get { return this.DefAgentSett.PreferredConnectionBrokerId;}
            internal set {this.DefAgentSett.PreferredConnectionBrokerId = value;}
        }

        public bool EnableDriveRedirectionCache
        {
            get { return this.DefAgentSett.EnableDriveRedirectionCache;}
            internal set{this.DefAgentSett.EnableDriveRedirectionCache = value;}
        }

        public bool EnableZOrder
        {
            get { return this.DefAgentSett.EnableZOrder;}
            internal set{ this.DefAgentSett.EnableZOrder = value;}
        }

        public ManageRDPTransportProtocol ManageRDPTransportProtocol
        {
            get { return this.DefAgentSett.ManageRDPTransportProtocol;}
            internal set{this.DefAgentSett.ManageRDPTransportProtocol = value;}
        }

        #endregion

        #region Properties of Printer Setting

        /// <summary>
        /// These three printing flags are the host's own properties, not part of DefPrinterSett.
        /// Inheriting printer settings does not change them.
        /// </summary>
        public bool EnablePrinting { get; internal set; }

        public bool EnableTWAIN { get; internal set; }

        public bool EnableWIA { get; internal set; }

        public PrnNameFormat PrinterNameFormat
        {
            get { return this.DefPrinterSett.PrinterNameFormat;}
            internal set{ this.DefPrinterSett.PrinterNameFormat = value;}
        }

        public bool RemoveClientNameFromPrinterName
        {
            get { return this.DefPrinterSett.RemoveClientNameFromPrinterName;}
            internal set {this.DefPrinterSett.RemoveClientNameFromPrinterName = value;}
        }

        public bool RemoveSessionNumberFromPrinterName
        {
            get { return this.DefPrinterSett.RemoveSessionNumberFromPrinterName;}
            internal set{ this.DefPrinterSett.RemoveSessionNumberFromPrinterName = value;}
        }

        #endregion

        #region Properties of User Profile Disk Setting

        /// <summary>
        /// Like RDSDefaultSettings, Technology and FSLogix come from UserProfileSett, while the UPD
        /// values come from DefUPDSett.
        /// </summary>
        public UserProfileTech Technology
        {
            get { return this.UserProfileSett.Technology;}
            internal set{this.UserProfileSett.Technology = value;}
        }

        public FSLogixSettings FSLogix
        {
            get { return this.UserProfileSett.FSLogix;}
            internal set{ this.UserProfileSett.FSLogix = value;}
        }

        public UPDMode UPDMode
        {
            get { return this.DefUPDSett.UPDMode;}
            internal set{this.DefUPDSett.UPDMode = value;}
        }

        public uint MaxUserProfileDiskSizeGB
        {
            get { return this.DefUPDSett.MaxUserProfileDiskSizeGB;}
            internal set{ this.DefUPDSett.MaxUserProfileDiskSizeGB = value;}
        }

        public string DiskPath
        {
            get { return this.DefUPDSett.DiskPath;}
            internal set{this.DefUPDSett.DiskPath = value;}
        }

        public UPDRoamingMode RoamingMode
        {
            get { return this.DefUPDSett.RoamingMode;}
            internal set{this.DefUPDSett.RoamingMode = value;}
        }

        public List<string> IncludeFolderPath
        {
            get { return this.DefUPDSett.IncludeFolderPath;}
            internal set{this.DefUPDSett.IncludeFolderPath = value;}
        }

        public List<string> IncludeFilePath
        {
            get { return this.DefUPDSett.IncludeFilePath;}
            internal set{ this.DefUPDSett.IncludeFilePath = value;}
        }

        public List<string> ExcludeFolderPath
        {
            get { return this.DefUPDSett.ExcludeFolderPath;}
            internal set{ this.DefUPDSett.ExcludeFolderPath = value;}
        }

        public List<string> ExcludeFilePath
        {
            get{ return this.DefUPDSett.ExcludeFilePath;}
            internal set{ this.DefUPDSett.ExcludeFilePath = value;}
        }

        #endregion

        #region Properties of Desktop Access Restriction Setting

        public bool RestrictDesktopAccess
        {
            get {return this.DefDASett.RestrictDesktopAccess;}
            internal set { this.DefDASett.RestrictDesktopAccess = value;}
        }

        public List<string> RestrictedUsers
        {
            get { return this.DefDASett.RestrictedUsers;}
            internal set{ this.DefDASett.RestrictedUsers = value;}
        }

        #endregion

        #region Properties of Optimization Setting
        /// <summary>
        /// Reaches two levels down into the current ImageOptimization. Unlike most properties here,
        /// the setter is public.
        /// </summary>
        public bool EnableOptimization
        {
            get { return this.OptimizationSett.ImageOptimization.EnableOptimization; }
            set { this.OptimizationSett.ImageOptimization.EnableOptimization = value; }
        }

        public ImagesOptimization.ImageOptimization Optimization
        {
            get { return this.OptimizationSett.ImageOptimization; }
            set { this.OptimizationSett.ImageOptimization = value; }
        }
        #endregion

        #region Properties of App Packages
        /// <summary>
        /// The public setter replaces AppPackageAssignedSett outright; the constructor uses it to
        /// create the initial object.
        /// </summary>
        public AppPackagesAssigned AppPackagesAssigned { get { return this.AppPackageAssignedSett; } set { this.AppPackageAssignedSett = value; } }
        #endregion
        #region Properties of Direct Host Information

        /// <summary>
        /// These direct host values are internal and only filled or written at the end of
        /// Serialize.
        /// </summary>
        internal uint ShellVersion { get; set; }

        internal uint PrinterDriverAllowMode { get; set; }

        internal string RasDesktopID { get; set; }
        #endregion
        #region Constructors

        /// <summary>
        /// The children are created before the list assignments, because those setters dereference
        /// DefUPDSett and DefDASett. All five lists start as new empty lists.
        /// </summary>
        public RDSHost() : base()
        {
            this.DefAgentSett = new RDSDefaultAgentSettings();
            this.DefPrinterSett = new RDPPrinterSettings();
            this.DefUPDSett = new RDSDefaultUPDSettings();
            this.DefDASett = new RDSDefaultDesktopAccessSettings();
            this.UserProfileSett = new UserProfileSettings();
            this.OptimizationSett = new Optimization();
            this.AppPackagesAssigned = new AppPackagesAssigned();
            this.IncludeFolderPath = new List<string>();
            this.IncludeFilePath = new List<string >();
            this.ExcludeFilePath = new List<string>();
            this.ExcludeFolderPath = new List<string>();
            this.RestrictedUsers = new List<string>();
        }

        #endregion

        #region Internal methods

        internal override uint GetDBTableID()
        {
            return 1;
        }


        /// <summary>
        /// Base pass first, then UWPApps on the current ImageOptimization is nulled. If that object
        /// was inherited, the default settings' object changes too.
        /// </summary>
        internal override void UpdateNulls()
        {
            base.UpdateNulls();
            this.Optimization.UWPApps = null;

        }

        /// <summary>
        /// Builds a fresh default object first. It is only replaced when the host belongs to a
        /// pool.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            RDSDefaultSettings serverDefSettings = new RDSDefaultSettings();

            // Returns before any lookup when no group inherits. A null optimization flag counts as
            // not inheriting here.
            if (!this.InheritDefaultAgentSettings && !this.InheritDefaultPrinterSettings && !this.InheritDefaultUserProfileSettings && !this.InheritDefaultDesktopAccessSettings && !(this.InheritDefaultOptimizationSettings ?? false) && !this.InheritDefaultAppPackageSettings)
                return;

            ListsProcessHelper processHelper = new ListsProcessHelper(session);
            uint hostPoolId = 0;
            string hostPoolName = "";
            // Pool ID and name come back through ref. A pool ID of 0 means the host is not in a
            // pool and the site defaults are used.
            session.GetHostPoolIdForRDS(this.Id, ref hostPoolId, ref hostPoolName);
            if (hostPoolId != 0)
            {
                RDSHostPool pool = (RDSHostPool)processHelper.GetListObjByID(RASObject.RDSHostPool, hostPoolId, false, false, this.Id, false);
                // Replaces the fresh object with the pool's own default settings, so inherited
                // children are the pool's live objects.
                serverDefSettings = pool.RDSDefSettings;
            }
            else
            {
                // The local is passed by value and not reassigned on this branch. It stays
                // non-null, so the null check below only matters for the pool branch.
                processHelper.GetDefaultListObject(serverDefSettings, this.m_SiteId, false, false);
            }    

            if (serverDefSettings == null)
                return;
           
            // Each flag adopts its child on its own. For example, with only
            // InheritDefaultAgentSettings true, just DefAgentSett is swapped and every other group
            // keeps the host's loaded values.
            if (this.InheritDefaultAgentSettings)
                this.DefAgentSett = serverDefSettings.GetDefAgentSettings();

            if (this.InheritDefaultPrinterSettings)
                this.DefPrinterSett = serverDefSettings.GetDefPrinterSettings();

            if (this.InheritDefaultUserProfileSettings)
            {
                // The one user-profile flag covers two objects, UPD and user profile, and both are
                // swapped together.
                this.DefUPDSett = serverDefSettings.GetDefUPDSettings();
                this.UserProfileSett = serverDefSettings.GetUserProfileSettings();
            }

            if (this.InheritDefaultDesktopAccessSettings)
                this.DefDASett = serverDefSettings.GetDefDASettings();

            // Only the inner ImageOptimization is replaced. Swapping the whole OptimizationSett
            // would also replace UseDefOptSett, which holds InheritDefaultOptimizationSettings
            // itself.
            if (this.InheritDefaultOptimizationSettings ?? false )
                this.OptimizationSett.ImageOptimization = serverDefSettings.GetDefImageOptimizationSettings();

            if (this.InheritDefaultAppPackageSettings)
                this.AppPackageAssignedSett = serverDefSettings.GetDefAppPackagesSettings();
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Host";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base fields go first, then the host's name, address, inherit flags and template
            // IDs, all on parentNode.
            base.Serialize(bLoad, ref parentNode);

            this.Server = RASSerialize.Property<string>(this.Server, bLoad, ref parentNode, "Name", true);
            this.DirectAddress = RASSerialize.Property<string>(this.DirectAddress, bLoad, ref parentNode, "Direct", true);
            this.InheritDefaultAgentSettings = RASSerialize.Property<bool>(this.InheritDefaultAgentSettings, bLoad, ref parentNode, "UseDefAgentSett", true);
            this.InheritDefaultPrinterSettings = RASSerialize.Property<bool>(this.InheritDefaultPrinterSettings, bLoad, ref parentNode, "UseDefPrintSett", true);
            this.InheritDefaultUserProfileSettings = RASSerialize.Property<bool>(this.InheritDefaultUserProfileSettings, bLoad, ref parentNode, "UseDefUPDSett", true);
            this.InheritDefaultDesktopAccessSettings = RASSerialize.Property<bool>(this.InheritDefaultDesktopAccessSettings, bLoad, ref parentNode, "UseDefProhibitSett", true);
            this.InheritDefaultAppPackageSettings = RASSerialize.Property<bool>(this.InheritDefaultAppPackageSettings, bLoad, ref parentNode, "UseDefAppPackageSett", true);
            this.RASTemplateId = RASSerialize.Property<uint>(this.RASTemplateId, bLoad, ref parentNode, "RasTemplateID", true);
            this.RASTemplateVersionId = RASSerialize.Property<uint>(this.RASTemplateVersionId, bLoad, ref parentNode, "RasTemplateVersionID", true);

            // Children are written from whatever objects the fields hold. After
            // LoadOverriddenSetings, saving writes the inherited values under this host's node.
            this.DefAgentSett.Serialize(bLoad, ref parentNode);
            this.DefPrinterSett.Serialize(bLoad, ref parentNode);
            this.DefUPDSett.Serialize(bLoad, ref parentNode);
            this.DefDASett.Serialize(bLoad, ref parentNode);
            this.UserProfileSett.Serialize(bLoad, ref parentNode);
            this.OptimizationSett.Serialize(bLoad, ref parentNode);
            // Same object as AppPackageAssignedSett, reached through the public property.
            this.AppPackagesAssigned.Serialize(bLoad, ref parentNode);
            this.ShellVersion = RASSerialize.Property<uint>(this.ShellVersion, bLoad, ref parentNode, "ShellVersion", true);
            this.RasDesktopID = RASSerialize.Property<string>(this.RasDesktopID, bLoad, ref parentNode, "RasGuestID", true);
            this.PrinterDriverAllowMode = RASSerialize.Property<uint>(this.PrinterDriverAllowMode, bLoad, ref parentNode, "PrinterDriverAllowMode", true);
            // The printing, scanning and WIA flags are stored as separate elements and do not
            // depend on InheritDefaultPrinterSettings.
            this.EnablePrinting = RASSerialize.Property<bool>(this.EnablePrinting, bLoad, ref parentNode, "PrintingEnabled", true);
            this.EnableTWAIN = RASSerialize.Property<bool>(this.EnableTWAIN, bLoad, ref parentNode, "ScanningEnabled", true);
            this.EnableWIA = RASSerialize.Property<bool>(this.EnableWIA, bLoad, ref parentNode, "WiaEnabled", true);
        }

        #endregion

    }
}
