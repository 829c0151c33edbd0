/*
 * Defines the input model and process behind the Set RDSDefaultSettings command, which changes a
 * site's default RDS settings. BeginProcess creates an empty RDSDefaultSiteSettings and passes it,
 * with the input model, the site id and the lock flag, to
 * ListsProcessHelper.UpdateDefaultListObject. The model's UpdateObject override copies supplied
 * parameters onto the settings' agent, printer, user profile, UPD and desktop access sections. A
 * parameter left null keeps the value already on the settings object. Conflicting combinations
 * throw a RASOperationException.
 */
#nullable disable
using System;
using System.Linq;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.RDSProc 
{
    /// <summary>
    /// Most properties are nullable so that null can mean "not supplied"; UpdateObject writes a
    /// value only when its property holds one.
    /// </summary>
    public class SetRDSDefaultSettingsProcModel : BaseInputModel<RDSDefaultSiteSettings>
    {
        /// <summary>
        /// This is a plain uint, so it reads as 0 when not supplied, and that 0 is passed to the
        /// helper as the site id.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? Port { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 1000)]
        public uint? MaxSessions { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(20, 1641600, new uint[] { 0 })]
        public uint? DisconnectActiveSessionAfter { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(20, 1641600, new uint[] { 0, 1 })]
        public uint? LogoffDisconnectedSessionAfter { get; set; }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }
        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }
        /// <summary>
        /// A SwitchParameter is never null, so UpdateObject tests its value, and uses
        /// BoundParameters only to detect a clash with the explicit broker parameters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        [ParamAlias("AutoPreferredBroker", APIVersion.v4)]
        public SwitchParameter AutoPreferredConnectionBroker { get; set; }
        /// <summary>
        /// When set, this object's Id replaces PreferredConnectionBrokerId before the id is written
        /// to the agent settings.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias("PreferredBrokerObj", APIVersion.v4)]
        public ConnectionBroker PreferredConnectionBrokerObj { get; set; }
        [Parameter(Mandatory = false)]
        [ParamAlias("PreferredBrokerId", APIVersion.v4)]
        public uint? PreferredConnectionBrokerId { get; set; }
        [Parameter(Mandatory = false)]
        public bool? EnableDriveRedirectionCache { get; set; }
        [Parameter(Mandatory = false)]
        public bool? EnableZOrder { get; set; }
        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }
        [Parameter(Mandatory = false)]
        public bool? EnableAppMonitoring { get; set; }
        [Parameter(Mandatory = false)]
        public bool? UseRemoteApps { get; set; }
        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }

        /// <summary>
        /// Only null is treated as not supplied here, so an empty string is written through;
        /// UPDiskPath, by contrast, ignores empty strings.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string FileTransferLocation { get; set; }

        [Parameter(Mandatory = false)]
        public bool? FileTransferLockLocation { get; set; }

        [Parameter(Mandatory = false)]
        public bool? FileTransferSuppressPromptForUploadFiles { get; set; }

        [Parameter(Mandatory = false)]
        public FileTransferExistingFileMode? FileTransferExistingFileMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? FileTransferAutoCloseWindow { get; set; }
        [Parameter(Mandatory = false)]
        public DragAndDropModeValue? DragAndDropMode { get; set; }

        [Parameter(Mandatory = false)]
        public ManageRDPTransportProtocol? ManageRDPTransportProtocol { get; set; }

        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }
        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }
        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }
        [Parameter(Mandatory = false)]
        public UserProfileTech? Technology { get; set; }

        [Parameter(Mandatory = false)]
        public UPDMode? UPDMode { get; set; }

        [Parameter(Mandatory = false)]
        public UPDRoamingMode? UPDRoamingMode { get; set; }

        /// <summary>
        /// An empty or null value is ignored by UpdateObject, so this parameter cannot clear an
        /// existing disk path.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string UPDiskPath { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 9999)]
        public uint? MaxUserProfileDiskSizeGB { get; set; }

        /// <summary>
        /// Null or empty arrays are ignored by UpdateObject. These path arrays are accepted only
        /// when UPD ends up enabled, and which pair is allowed depends on the resulting roaming
        /// mode.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] IncludeFolderPath { get; set; }

        [Parameter(Mandatory = false)]
        public string[] IncludeFilePath { get; set; }

        [Parameter(Mandatory = false)]
        public string[] ExcludeFolderPath { get; set; }

        [Parameter(Mandatory = false)]
        public string[] ExcludeFilePath { get; set; }
        [Parameter(Mandatory = false)]
        public bool? RestrictDesktopAccess { get; set; }
        /// <summary>
        /// A non-empty list is accepted only if RestrictDesktopAccess is true after this call's
        /// update. An empty array is ignored, so it cannot clear the list.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] RestrictedUsers { get; set; }

        /// <summary>
        /// Mutates the given settings in place and returns false only for a null model. Checks
        /// happen mid-way, so when one throws, assignments made before it remain on the model
        /// object.
        /// </summary>
        public override bool UpdateObject(RDSDefaultSiteSettings model)
        {
            if (model == null)
                return false;

            // Each cast from a nullable is guarded by the null check just above it, so it cannot
            // throw InvalidOperationException.
            if (this.Port != null)
                model.GetDefAgentSettings().Port = (uint)this.Port;
            if (this.MaxSessions != null)
                model.GetDefAgentSettings().MaxSessions = (uint)MaxSessions;
            if (this.DisconnectActiveSessionAfter != null)
                model.GetDefAgentSettings().DisconnectActiveSessionAfter = (uint)DisconnectActiveSessionAfter;
            if (this.LogoffDisconnectedSessionAfter != null)
                model.GetDefAgentSettings().LogoffDisconnectedSessionAfter = (uint)LogoffDisconnectedSessionAfter;
            if (this.AllowURLAndMailRedirection != null)
                model.GetDefAgentSettings().AllowURLAndMailRedirection = (AllowURLAndMailRedirection)AllowURLAndMailRedirection;
            if (this.SupportShellURLNamespaceObjects != null)
                model.GetDefAgentSettings().SupportShellURLNamespaceObjects = (bool)SupportShellURLNamespaceObjects;

            // The test uses BoundParameters, not values, so passing
            // AutoPreferredConnectionBroker:$false together with a broker id or object still
            // throws.
            if (this.BoundParameters.Contains(nameof(this.AutoPreferredConnectionBroker)) &&
                (this.BoundParameters.Contains(nameof(this.PreferredConnectionBrokerObj)) || this.BoundParameters.Contains(nameof(this.PreferredConnectionBrokerId))))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_CANNOT_SPECIFY_BOTH_SAME_TIME);
            // Auto selection is stored as broker id 0. This writes to the input model's own
            // property, not only to the settings.
            if ((bool)this.AutoPreferredConnectionBroker)
                this.PreferredConnectionBrokerId = 0;
            // This runs after the auto step and overrides any bound id. For example, with
            // PreferredConnectionBrokerId 5 and an object whose Id is 7, the value written is 7.
            if (this.PreferredConnectionBrokerObj != null)
                this.PreferredConnectionBrokerId = this.PreferredConnectionBrokerObj.Id;
            if (this.PreferredConnectionBrokerId != null)
                model.GetDefAgentSettings().PreferredConnectionBrokerId = (uint)PreferredConnectionBrokerId;

            if(EnableDriveRedirectionCache != null)
                model.GetDefAgentSettings().EnableDriveRedirectionCache = (bool)EnableDriveRedirectionCache;
            if(this.EnableZOrder != null)
                model.GetDefAgentSettings().EnableZOrder = (bool)EnableZOrder;
            if (this.AllowRemoteExec != null)
                model.GetDefAgentSettings().AllowRemoteExec = (bool)AllowRemoteExec;
            if (this.EnableAppMonitoring != null)
                model.GetDefAgentSettings().EnableAppMonitoring = (bool)EnableAppMonitoring;
            if (this.UseRemoteApps != null)
                model.GetDefAgentSettings().UseRemoteApps = (bool)UseRemoteApps;

            // File transfer mode is set on the settings object itself, not on its agent settings
            // section.
            if (this.FileTransferMode != null)
            {
                model.FileTransferMode = (FileTransferControlMode)FileTransferMode;
            }
            if (this.FileTransferLocation != null)
                model.GetDefAgentSettings().FileTransferLocation = FileTransferLocation;
            // The null-coalescing form behaves like the null checks above: when nothing is
            // supplied, the model's current value is assigned back to itself.
            model.FileTransferLockLocation = FileTransferLockLocation ?? model.FileTransferLockLocation;
            model.FileTransferSuppressPromptForUploadFiles = FileTransferSuppressPromptForUploadFiles ?? model.FileTransferSuppressPromptForUploadFiles;
            model.FileTransferExistingFileMode = FileTransferExistingFileMode ?? model.FileTransferExistingFileMode;
            model.FileTransferAutoCloseWindow = FileTransferAutoCloseWindow ?? model.FileTransferAutoCloseWindow;

            if (this.DragAndDropMode != null)
                model.GetDefAgentSettings().DragAndDropMode = (DragAndDropModeValue)DragAndDropMode;

            // Same pattern as above: a null transport protocol leaves the current agent setting in
            // place.
            model.GetDefAgentSettings().ManageRDPTransportProtocol = ManageRDPTransportProtocol ?? model.GetDefAgentSettings().ManageRDPTransportProtocol;

            if (this.PrinterNameFormat != null)
                model.GetDefPrinterSettings().PrinterNameFormat = (PrnNameFormat)PrinterNameFormat;
            if (this.RemoveSessionNumberFromPrinterName != null)
                model.GetDefPrinterSettings().RemoveSessionNumberFromPrinterName = (bool)RemoveSessionNumberFromPrinterName;
            if (this.RemoveClientNameFromPrinterName != null)
                model.GetDefPrinterSettings().RemoveClientNameFromPrinterName = (bool)RemoveClientNameFromPrinterName;

            // Same pattern as above: Technology keeps its current value when the parameter is
            // null.
            model.GetUserProfileSettings().Technology = Technology ?? model.GetUserProfileSettings().Technology;

            // The mode is applied before the gate below, so the gate sees the new value. Enabling
            // UPD and setting a disk path in one call succeeds. Disabling it while passing a path
            // throws.
            if (this.UPDMode != null)
                model.GetDefUPDSettings().UPDMode = (UPDMode)UPDMode;
            if (model.GetDefUPDSettings().UPDMode == Core.OutputModels.UPDMode.Enabled)
            {
                if (this.UPDRoamingMode != null)
                    model.GetDefUPDSettings().RoamingMode = (UPDRoamingMode)UPDRoamingMode;
                if (!string.IsNullOrEmpty(this.UPDiskPath))
                    model.GetDefUPDSettings().DiskPath = this.UPDiskPath;
                if (this.MaxUserProfileDiskSizeGB != null)
                    model.GetDefUPDSettings().MaxUserProfileDiskSizeGB = (uint)MaxUserProfileDiskSizeGB;
                // With Include roaming, passing any exclude path is an error. Non-empty include
                // arrays replace the stored lists, and both exclude lists are reset to empty even
                // when no include paths are given.
                if (model.GetDefUPDSettings().RoamingMode == Core.OutputModels.UPDRoamingMode.Include)
                {
                    if ((ExcludeFilePath != null && ExcludeFilePath.Length > 0) ||
                        (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0))
                    {
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_EXCLUDE_PATHS, model.GetDefUPDSettings().RoamingMode);
                    }
                    if(IncludeFilePath != null && IncludeFilePath.Length > 0)
                        model.GetDefUPDSettings().IncludeFilePath = IncludeFilePath.ToList();
                    if(IncludeFolderPath != null && IncludeFolderPath.Length > 0)
                        model.GetDefUPDSettings().IncludeFolderPath = IncludeFolderPath.ToList();
                    model.GetDefUPDSettings().ExcludeFilePath = new System.Collections.Generic.List<string>();
                    model.GetDefUPDSettings().ExcludeFolderPath = new System.Collections.Generic.List<string>();
                }
                else
                {
                    // Every roaming mode other than Include is handled the exclude way: include
                    // paths are rejected, non-empty exclude arrays replace the stored lists, and
                    // both include lists are emptied.
                    if ((IncludeFilePath != null && IncludeFilePath.Length > 0) ||
                        (IncludeFolderPath != null && IncludeFolderPath.Length > 0))
                    {
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_PATHS, model.GetDefUPDSettings().RoamingMode);
                    }
                    if (ExcludeFilePath != null && ExcludeFilePath.Length > 0)
                        model.GetDefUPDSettings().ExcludeFilePath = ExcludeFilePath.ToList();
                    if (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0)
                        model.GetDefUPDSettings().ExcludeFolderPath = ExcludeFolderPath.ToList();
                    model.GetDefUPDSettings().IncludeFilePath = new System.Collections.Generic.List<string>();
                    model.GetDefUPDSettings().IncludeFolderPath = new System.Collections.Generic.List<string>();
                }
            }
            else
            {
                // When UPD is not enabled after the update, any UPD-specific input is rejected.
                // The error carries the current UPDMode, and empty path arrays or an empty disk
                // path do not count as input.
                if (this.UPDRoamingMode != null ||
                    !string.IsNullOrEmpty(this.UPDiskPath) ||
                    this.MaxUserProfileDiskSizeGB != null ||
                    (IncludeFilePath != null && IncludeFilePath.Length > 0) ||
                    (IncludeFolderPath != null && IncludeFolderPath.Length > 0) ||
                    (ExcludeFilePath != null && ExcludeFilePath.Length > 0) ||
                    (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0))
                {
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_SETTINGS, model.GetDefUPDSettings().UPDMode);
                }
            }
            // This is applied before the restricted users check, so a single call can enable the
            // restriction and supply its user list.
            if (this.RestrictDesktopAccess != null)
                model.GetDefDASettings().RestrictDesktopAccess = (bool)RestrictDesktopAccess;
            if (this.RestrictedUsers != null && RestrictedUsers.Length > 0)
            {
                // The check reads the model after the update above, so it passes if the
                // restriction was already on or was just turned on.
                if (!model.GetDefDASettings().RestrictDesktopAccess)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_RESTRICTED_USERS_LIST);
                model.GetDefDASettings().RestrictedUsers = RestrictedUsers.ToList();
            }

            return true;
        }
    }

    /// <summary>
    /// Binds the Set verb and the RDSDefaultSettings noun to this process and its input model type
    /// for API version 5.
    /// </summary>
    [SignalRCommand("Set", "RDSDefaultSettings", typeof(SetRDSDefaultSettingsProc), typeof(SetRDSDefaultSettingsProcModel), APIVersion.v5)]
    public class SetRDSDefaultSettingsProc : BaseProcess<SetRDSDefaultSettingsProcModel>
    {
        /// <summary>
        /// Built from the current session when the process is constructed, and used by BeginProcess
        /// to apply the update.
        /// </summary>
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetRDSDefaultSettingsProc(Context context) : base(context) {
            ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// Starts from a freshly constructed settings object rather than one read here. It always
        /// returns null, so the command yields no output object.
        /// </summary>
        protected override object BeginProcess() {
            RDSDefaultSiteSettings defaultSiteSettings = new RDSDefaultSiteSettings();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, defaultSiteSettings, InputModel.SiteId, InputModel.APLock);
            return null;
        }
    }
}
