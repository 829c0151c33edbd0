/*
 * Updates an existing VDI host pool from a Set command, changing only the settings the caller
 * supplied. The input model picks the pool by name (with an optional site), by id, or by a piped
 * object. UpdateObject then copies each supplied value onto the loaded VDIHostPool. Nullable
 * inputs fall back to the pool's current value through GetValueOrDefault, and most strings are
 * applied only when non-empty. Several specification fields go through GetValueOrDefaultOrNull,
 * which also receives the session and a warning template. ValidateInputModel rejects input
 * combinations that cannot be applied. The process class only binds this model to the generic
 * set-list-object pipeline for RASObject.VDIHostPool.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Management.Automation;
using static RASAdminEngine.Core.AdminEngineConstants;
using HostPool = RASAdminEngine.Core.OutputModels.HostPool;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
    /// <summary>
    /// The `new` selector properties below re-expose the inherited m_Name, m_SiteId, m_Id and
    /// m_InputObject fields under parameter-set attributes, so each selector binds only within its
    /// own set while the base class still reads the same fields.
    /// </summary>
    public class SetVDIHostPoolProcModel : ListObjInputModel<VDIHostPool>
    {
        [Parameter(ParameterSetName = AdminEngineConstants.ParameterSetName_Name, Mandatory = true, Position = 0)]
        [ValidateLength()]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewName")]
        public new string Name { get => m_Name; set => m_Name = value; }

        [Parameter(ParameterSetName = AdminEngineConstants.ParameterSetName_Name, Mandatory = false, Position = 1)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = AdminEngineConstants.ParameterSetName_Id, Mandatory = true, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get => m_Id; set => m_Id = value; }

        [Parameter(ParameterSetName = ParameterSetName_InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new VDIHostPool InputObject { get => (VDIHostPool)m_InputObject; set => m_InputObject = value; }

        // Main
        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription()]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(uint.MinValue, uint.MaxValue)]
        public uint? TemplateId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(uint.MinValue, uint.MaxValue)]
        public uint? TemplateVersionId { get; set; }

        /// <summary>
        /// Accepts only 1 to 3. It may not be combined with TemplateVersionId; ValidateInputModel
        /// throws if both are set.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 3)]
        public uint? TemplateTagId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange()]
        public uint? MaxHosts { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(uint.MinValue, uint.MaxValue)]
        public uint? PreCreatedHosts { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string HostName { get; set; }

        [Parameter(Mandatory = false)]
        public DefaultPowerState? DefaultPowerState { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange()]
        public uint? Duration { get; set; }

        // Members
        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string WildCard { get; set; }

        // Events
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultVDIActionSettings { get; set; }

        // Session Actions
        [Parameter(Mandatory = false)]
        public HostPool.SessionAction? SessionAction { get; set; }

        // Perform Actions
        [Parameter(Mandatory = false)]
        public HostPool.PerformAction? PerformAction { get; set; }

        /// <summary>
        /// The upper bound of 2592000 seconds is 30 days (30 × 86400).
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(uint.MinValue, 2592000)]
        public uint? PerformActionAfterSec { get; set; }

        // Profile
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultUserProfileSettings { get; set; }

        // User Profile
        [Parameter(Mandatory = false)]
        public UserProfileTech? Technology { get; set; }

        // Apps
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAppPackageSettings { get; set; }

        // Optimization
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultOptimizationSettings { get; set; }

        // Agent settings
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAgentSettings { get; set; }

        /// <summary>
        /// 20 to 1641600 seconds, where 1641600 is 19 days. The attribute also lists 0 in its extra
        /// value array.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(20, 1641600, new uint[] { 0 })]
        public uint? DisconnectActiveSessionAfter { get; set; }

        /// <summary>
        /// Same 20 to 1641600 second range as DisconnectActiveSessionAfter, but the attribute's
        /// extra value array lists both 0 and 1.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(20, 1641600, new uint[] { 0, 1 })]
        public uint? LogoffDisconnectedSessionAfter { get; set; }

        /// <summary>
        /// 20 seconds up to 3600 seconds, which is one hour.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(20, 3600)]
        public uint? SessionReadinessTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        [Parameter(Mandatory = false)]
        public DragAndDropModeValue? DragAndDropMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        [Parameter(Mandatory = false)]
        public ManageRDPTransportProtocol? ManageRDPTransportProtocol { get; set; }

        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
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
        public bool? EnableDriveRedirectionCache { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableZOrder { get; set; }

        // RDP Printer
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultRDPPrinterSettings { get; set; }

        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        public bool? RemoveClientNameFromPrinterName { get; set; }

        // RDP Security
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultVDISecuritySettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? IsUsersGrantedRDPermissions { get; set; }

        [Parameter(Mandatory = false)]
        public UserGroupType? GroupType { get; set; }

        // Auto Upgrade
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAutoUpgradeSettings { get; set; }

        // VCenter Settings
        [Parameter(Mandatory = false)]
        public HostPool.ProviderSettings.DatastoreSourceType? DatastoreSource { get; set; }

        /// <summary>
        /// When supplied, UpdateVCenterSettings turns the array into a list that replaces the
        /// pool's vCenter datastore IDs wholesale. An empty array therefore clears them.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull()]
        public string[] DatastoreIDs { get; set; }

        // Specifications
        [Parameter(Mandatory = false)]
        public bool? OverrideStorage { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideSize { get; set; }

        [Parameter(Mandatory = false)]
        public string VMSize { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideDomainOrgUnit { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string DomainOrgUnit { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideCluster { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string ClusterName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string ClusterId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideNetwork { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string SubnetId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength()]
        public string SubnetName { get; set; }

        /// <summary>
        /// Applied only when the list is non-empty and the pool already has an AWS subnet list.
        /// Otherwise UpdateObject logs a warning.
        /// </summary>
        [Parameter(Mandatory = false)]
        public List<string> AWSSubnetsIds { get; set; }

        /// <summary>
        /// The Name set is this model's default selector set.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return AdminEngineConstants.ParameterSetName_Name;
        }

        /// <summary>
        /// Merges the supplied inputs into the loaded pool. Returns false only for a null model and
        /// true after every change is applied. An invalid merged action pair, or a failed domain OU
        /// check, throws partway through; fields already written to model in this call stay changed
        /// on that object.
        /// </summary>
        public override bool UpdateObject(VDIHostPool model)
        {
            if (model == null)
                return false;

            // An empty or null NewName keeps the current name.
            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;

            // Unlike NewName, only null is skipped here, so an empty Description is written and
            // clears the text.
            if (Description != null)
                model.Description = Description;

            // Each nullable input falls back to the current model value. For example, Enabled =
            // null keeps model.Enabled, and Enabled = false sets it to false.
            model.Enabled = Enabled.GetValueOrDefault(model.Enabled);

            // The session and warning template are fetched once and reused by the
            // GetValueOrDefaultOrNull calls and the direct warnings further down.
            var session = ParentProcess.GetSession();
            string warningMsg = model.GetWarningMsg();

            // Template inputs reach the model only for template-provisioned pools. For any other
            // provisioning type, TemplateId, TemplateVersionId and TemplateTagId are not used
            // here.
            if (model.ProvisioningType == ProvisioningType.Template)
                model.Template.UpdateSettings(TemplateObjType.VDITemplate, TemplateId, TemplateVersionId, TemplateTagId, ParentProcess.GetSession());

            model.Provisioning.MaxHosts = MaxHosts.GetValueOrDefault(model.Provisioning.MaxHosts);
            model.Provisioning.PreCreatedHosts = PreCreatedHosts.GetValueOrDefault(model.Provisioning.PreCreatedHosts);
            // MaxHosts is assigned on the line above first, so the host name pattern is checked
            // against the new limit. If ValidatePattern returns false, the old host name stays.
            if (!string.IsNullOrEmpty(HostName) && ProvisioningSettings.ValidatePattern(HostName, model.Provisioning.MaxHosts))
                model.Provisioning.HostName = HostName;
            model.Provisioning.DefaultPowerState = DefaultPowerState.GetValueOrDefault(model.Provisioning.DefaultPowerState);
            model.Provisioning.Duration = Duration.GetValueOrDefault(model.Provisioning.Duration);

            // Members
            if (!string.IsNullOrEmpty(WildCard))
                model.Members.WildCard = WildCard;

            // Events
            model.InheritDefaultVDIActionSettings = InheritDefaultVDIActionSettings.GetValueOrDefault(model.InheritDefaultVDIActionSettings);

            // Session Actions
            model.Action.SessionAction = SessionAction.GetValueOrDefault(model.Action.SessionAction);

            // Perform Actions
            model.Action.PerformAction = PerformAction.GetValueOrDefault(model.Action.PerformAction);
            // The check below runs after both actions are merged, so a value already on the pool
            // can trigger it even when the caller did not pass that parameter.
            model.Action.PerformActionAfterSec = PerformActionAfterSec.GetValueOrDefault(model.Action.PerformActionAfterSec);

            // Rejected pairs are PerformAction Unassign with SessionAction None, and PerformAction
            // Recreate or Delete with any session action. For example, SessionAction Logoff with
            // Unassign passes, while SessionAction None with Unassign throws.
            if (((model.Action.SessionAction == HostPool.SessionAction.None)
                 && (model.Action.PerformAction == HostPool.PerformAction.Unassign))
                    || (model.Action.PerformAction == HostPool.PerformAction.Recreate)
                    || (model.Action.PerformAction == HostPool.PerformAction.Delete))
            {
                // The error message carries both merged action names, so the caller sees the pair
                // that failed.
                throw new RASOperationExceptionWithParams(Core.Exceptions.ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INVALID_PERFORM_ACTION, model.Action.PerformAction.ToString(),
                    model.Action.SessionAction.ToString());
            }

            // Profile
            model.InheritDefaultUserProfileSettings = InheritDefaultUserProfileSettings.GetValueOrDefault(model.InheritDefaultUserProfileSettings);

            // User Profile
            model.UserProfile.Technology = Technology.GetValueOrDefault(model.UserProfile.Technology);

            // Apps
            model.InheritDefaultAppPackageSettings = InheritDefaultAppPackageSettings.GetValueOrDefault(model.InheritDefaultAppPackageSettings);

            // Optimization
            if (InheritDefaultOptimizationSettings.HasValue)
                model.InheritDefaultOptimizationSettings = InheritDefaultOptimizationSettings;

            // Agent settings
            model.InheritDefaultAgentSettings = InheritDefaultAgentSettings.GetValueOrDefault(model.InheritDefaultAgentSettings);
            // Agent timeouts and redirection options follow the same pattern: a null input keeps
            // the pool's current value.
            model.Agent.DisconnectActiveSessionAfter = DisconnectActiveSessionAfter.GetValueOrDefault(model.Agent.DisconnectActiveSessionAfter);
            model.Agent.LogoffDisconnectedSessionAfter = LogoffDisconnectedSessionAfter.GetValueOrDefault(model.Agent.LogoffDisconnectedSessionAfter);
            model.Agent.SessionReadinessTimeout = SessionReadinessTimeout.GetValueOrDefault(model.Agent.SessionReadinessTimeout);
            model.Agent.AllowURLAndMailRedirection = AllowURLAndMailRedirection.GetValueOrDefault(model.Agent.AllowURLAndMailRedirection);
            model.Agent.SupportShellURLNamespaceObjects = SupportShellURLNamespaceObjects.GetValueOrDefault(model.Agent.SupportShellURLNamespaceObjects);
            model.Agent.DragAndDropMode = DragAndDropMode.GetValueOrDefault(model.Agent.DragAndDropMode);
            model.Agent.AllowRemoteExec = AllowRemoteExec.GetValueOrDefault(model.Agent.AllowRemoteExec);
            model.Agent.ManageRDPTransportProtocol = ManageRDPTransportProtocol.GetValueOrDefault(model.Agent.ManageRDPTransportProtocol);
            model.Agent.FileTransferMode = FileTransferMode.GetValueOrDefault(model.Agent.FileTransferMode);
            // An empty FileTransferLocation is ignored, so the location cannot be cleared through
            // this parameter.
            if (!string.IsNullOrEmpty(FileTransferLocation))
                model.Agent.FileTransferLocation = FileTransferLocation;
            model.Agent.FileTransferLockLocation = FileTransferLockLocation.GetValueOrDefault(model.Agent.FileTransferLockLocation);
            model.Agent.FileTransferSuppressPromptForUploadFiles = FileTransferSuppressPromptForUploadFiles.GetValueOrDefault(model.Agent.FileTransferSuppressPromptForUploadFiles);
            model.Agent.FileTransferExistingFileMode = FileTransferExistingFileMode.GetValueOrDefault(model.Agent.FileTransferExistingFileMode);
            model.Agent.FileTransferAutoCloseWindow = FileTransferAutoCloseWindow.GetValueOrDefault(model.Agent.FileTransferAutoCloseWindow);
            model.Agent.EnableDriveRedirectionCache = EnableDriveRedirectionCache.GetValueOrDefault(model.Agent.EnableDriveRedirectionCache);
            model.Agent.EnableZOrder = EnableZOrder.GetValueOrDefault(model.Agent.EnableZOrder);

            // RDP Printer
            model.InheritDefaultRDPPrinterSettings = InheritDefaultRDPPrinterSettings.GetValueOrDefault(model.InheritDefaultRDPPrinterSettings);
            // Printer options are written even if InheritDefaultRDPPrinterSettings is true.
            // Whether the inherited defaults override them is not decided here.
            model.RDPPrinter.PrinterNameFormat = PrinterNameFormat.GetValueOrDefault(model.RDPPrinter.PrinterNameFormat);
            model.RDPPrinter.RemoveSessionNumberFromPrinterName = RemoveSessionNumberFromPrinterName.GetValueOrDefault(model.RDPPrinter.RemoveSessionNumberFromPrinterName);
            model.RDPPrinter.RemoveClientNameFromPrinterName = RemoveClientNameFromPrinterName.GetValueOrDefault(model.RDPPrinter.RemoveClientNameFromPrinterName);

            // RDP Security
            model.InheritDefaultVDISecuritySettings = InheritDefaultVDISecuritySettings.GetValueOrDefault(model.InheritDefaultVDISecuritySettings);
            // Security fields are likewise written independently of
            // InheritDefaultVDISecuritySettings.
            model.Security.IsUsersGrantedRDPermissions = IsUsersGrantedRDPermissions.GetValueOrDefault(model.Security.IsUsersGrantedRDPermissions);
            model.Security.GroupType = GroupType.GetValueOrDefault(model.Security.GroupType);

            // Auto Upgrade
            model.InheritDefaultAutoUpgradeSettings = InheritDefaultAutoUpgradeSettings.GetValueOrDefault(model.InheritDefaultAutoUpgradeSettings);

            // Update Provider settings
            if (model.ProviderSettings != null)
                UpdateProviderSettings(model);

            // Specifications
            model.Specifications.OverrideSize = OverrideSize.GetValueOrDefaultOrNull(model.Specifications.OverrideSize, session, warningMsg, nameof(OverrideSize));
            // Unlike the plain fallbacks above, these specification fields pass the session, the
            // warning template and the parameter name to GetValueOrDefaultOrNull, alongside the
            // current value.
            model.Specifications.VMSize = VMSize.GetValueOrDefaultOrNull(model.Specifications.VMSize, session, warningMsg, nameof(VMSize));
            model.Specifications.OverrideStorage = OverrideStorage.GetValueOrDefaultOrNull(model.Specifications.OverrideStorage, session, warningMsg, nameof(OverrideStorage));

            // OverrideDomainOrgUnit uses the plain fallback, not the warning-aware variant used by
            // its neighbours.
            model.Specifications.OverrideDomainOrgUnit = OverrideDomainOrgUnit.GetValueOrDefault(model.Specifications.OverrideDomainOrgUnit);
            if (!string.IsNullOrEmpty(DomainOrgUnit))
            {
                // The OU string must be accepted by SetDomainOU before it is stored. On failure,
                // the returned error text is put into the thrown exception and DomainOrgUnit on
                // the model is left unchanged.
                if (!TemplatePreparation.SetDomainOU(ParentProcess.GetSession(), DomainOrgUnit, out string error))
                    throw new RASOperationExceptionWithParams(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ERROR_SETTING_DOMAINORGUNIT,
                        error);
                model.Specifications.DomainOrgUnit = DomainOrgUnit;
            }
            // Cluster name and id are merged independently, so one can change without the other.
            model.Specifications.OverrideCluster = OverrideCluster.GetValueOrDefaultOrNull(model.Specifications.OverrideCluster, session, warningMsg, nameof(OverrideCluster));
            model.Specifications.ClusterName = ClusterName.GetValueOrDefaultOrNull(model.Specifications.ClusterName, session, warningMsg, nameof(ClusterName));
            model.Specifications.ClusterId = ClusterId.GetValueOrDefaultOrNull(model.Specifications.ClusterId, session, warningMsg, nameof(ClusterId));

            model.Specifications.OverrideNetwork = OverrideNetwork.GetValueOrDefaultOrNull(model.Specifications.OverrideNetwork, session, warningMsg, nameof(OverrideNetwork));
            // Subnet values are merged only when the pool already has a Subnet object.
            if (model.Specifications.Subnet != null)
            {
                model.Specifications.Subnet.SubnetId = SubnetId.GetValueOrDefaultOrNull(model.Specifications.Subnet.SubnetId, session, warningMsg, nameof(SubnetId));
                model.Specifications.Subnet.SubnetName = SubnetName.GetValueOrDefaultOrNull(model.Specifications.Subnet.SubnetName, session, warningMsg, nameof(SubnetName));
            }
            else if (!string.IsNullOrEmpty(SubnetId) || !string.IsNullOrEmpty(SubnetName))
            {
                // Without a Subnet object, any supplied SubnetId or SubnetName is dropped. The
                // "%s" placeholder in the warning template is replaced with "Subnet".
                session.Log(warningMsg.Replace("%s", nameof(model.Specifications.Subnet)), LogLevel.Warning);
            }

            if (model.Specifications.AWSSubnetIds != null)
            {
                // A null or empty input list keeps the existing AWS subnet list; otherwise the
                // input list replaces it.
                if (AWSSubnetsIds != null && AWSSubnetsIds.Count > 0)
                    model.Specifications.AWSSubnetIds = AWSSubnetsIds;
            }
            else if (AWSSubnetsIds != null)
            {
                // Logged when the pool has no AWS subnet list but the caller supplied one, even an
                // empty one.
                session.Log(warningMsg.Replace("%s", nameof(model.Specifications.AWSSubnetIds)), LogLevel.Warning);
            }
            // The provider and specification warnings above do not change the result; only a null
            // model returns false.
            return true;
        }

        /// <summary>
        /// Only vCenter provider settings are merged. Other providers' settings are left as loaded,
        /// and DatastoreSource and DatastoreIDs are ignored for them.
        /// </summary>
        void UpdateProviderSettings(VDIHostPool model)
        {
            if (model.ProviderSettings.VCenter != null)
                UpdateVCenterSettings(model);
        }

        void UpdateVCenterSettings(VDIHostPool model)
        {
            if (model.ProviderSettings != null && model.ProviderSettings.VCenter != null)
            {
                // A null DatastoreSource keeps the current source. DatastoreIDs is copied into a
                // new list only when supplied.
                model.ProviderSettings.VCenter.DatastoreSource = DatastoreSource.GetValueOrDefault(model.ProviderSettings.VCenter.DatastoreSource);
                if (DatastoreIDs != null)
                    model.ProviderSettings.VCenter.DatastoreIDs = DatastoreIDs.ToList();
            }
        }

        /// <summary>
        /// Runs the VDI-specific checks before the base validation. UPD is not a valid profile
        /// technology for VDI pools, and a template version id cannot be combined with a template
        /// tag id.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (Technology.HasValue && Technology.Value == UserProfileTech.UPD)
            {
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_UPD_INVALID_TECHNOLOGY_FOR_VDI);
            }
            if (TemplateVersionId.HasValue && TemplateTagId.HasValue)
            {
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_TEMPLATE_VERSIONID_TAGID);
            }
            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// Registers the process and its model under the Set verb and VDIHostPool noun for API version
    /// 5.
    /// </summary>
    [SignalRCommand("Set", "VDIHostPool", typeof(SetVDIHostPoolProc), typeof(SetVDIHostPoolProcModel), APIVersion.v5)]
    public class SetVDIHostPoolProc : SetListObjProc<SetVDIHostPoolProcModel, VDIHostPool>
    {
        /// <summary>
        /// Declares no members of its own; selection, update and saving are left to SetListObjProc,
        /// which receives RASObject.VDIHostPool as the object kind.
        /// </summary>
        public SetVDIHostPoolProc(IContext context) : base(context, RASObject.VDIHostPool)
        {
        }
    }
}
