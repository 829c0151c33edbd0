/*
 * Defines the PowerShell parameter model that edits an AVDHostPool. The pool is picked by Id, by
 * Name (with an optional SiteId), or from the pipeline. Every other parameter is nullable, so
 * leaving it out keeps the stored value. ValidateInputModel rejects conflicting template and
 * profile inputs. UpdateObject merges the supplied values into the model one section at a time,
 * then runs cross-field checks on the merged result. When a section is missing or the pool type
 * rules a setting out, a warning is logged in place of the change.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    /// <summary>
    /// The three selector parameter sets are "Id", "Name" and "InputObject", and each puts the
    /// selector at position 0. The remaining parameters belong to no named set, so they can be
    /// combined with any of the three.
    /// </summary>
    public class SetAVDHostPoolProcModel : ListObjInputModel<AVDHostPool>
    {
        #region Id

        /// <summary>
        /// Mandatory only within the "Id" set. It is read and written through m_Id.
        /// </summary>
        [Parameter(Mandatory = true,
                   Position = 0,
                   ParameterSetName = "Id")]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Mandatory within the "Name" set, which DefaultParameterSetName also returns. It is
        /// checked by the project's ValidateLength attribute with no explicit bounds.
        /// </summary>
        [Parameter(Mandatory = true,
                   Position = 0,
                   ParameterSetName = "Name")]
        [Core.Attributes.ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Optional second positional argument, available only in the "Name" set. It is stored in
        /// m_SiteId.
        /// </summary>
        [Parameter(Mandatory = false,
                   Position = 1,
                   ParameterSetName = "Name")]
        [Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }        

        /// <summary>
        /// Binds from the pipeline, so a pool object piped in from another command selects the
        /// target without Id or Name.
        /// </summary>
        [Parameter(Mandatory = true,
                   Position = 0,
				   ValueFromPipeline = true,
                   ParameterSetName = "InputObject")]
        [RASOptions(ObjectSelector = true)]
        public AVDHostPool InputObject
        {
            // The setter stores only AVDHostPool values in m_InputObject, so the cast back on read
            // gets either that object or null.
            get { return (AVDHostPool)m_InputObject; }
            set { m_InputObject = value; }
        }

        #endregion

        /// <summary>
        /// A null value leaves the model unchanged, but an empty string passes the 0–255 length
        /// check and is copied over the current name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string FriendlyName { get; set; }

        /// <summary>
        /// Like FriendlyName, any non-null value is applied, an empty one included.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// A nullable bool gives three states: true or false are written, and null keeps the
        /// model's current flag.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? PowerOnHost { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ValidationEnvironment { get; set; }

        /// <summary>
        /// This limit is applied only when the pool's PoolType is Pooled. For other pools it is
        /// ignored with no warning.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 999999)]
        public uint? LimitHosts { get; set; }                        

        #region AVDHostPool

        /// <summary>
        /// Merged via GetValueOrDefault, which returns the supplied enum value or falls back to the
        /// model's current license type.
        /// </summary>
        [Parameter(Mandatory = false)]
        public AVDLicenseType? DefaultLicenseType { get; set; }

        /// <summary>
        /// Copied into the model only for Pooled pools. The merged value must then pass the
        /// pool-type check in UpdateObject.
        /// </summary>
        [Parameter(Mandatory = false)]
        public LoadBalancerType? LoadBalancerType { get; set; }

        //Template
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(0, (uint)uint.MaxValue)]
        public uint? TemplateId { get; set; }

        /// <summary>
        /// TemplateId, TemplateVersionId and TemplateTagId travel together: setting any of them
        /// makes UpdateObject forward all three to TemplateSettings.UpdateSettings.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(0, (uint)uint.MaxValue)]
        public uint? TemplateVersionId { get; set; }

        /// <summary>
        /// Accepts 1 to 3. ValidateInputModel rejects it alongside TemplateVersionId, and also when
        /// TemplateId is missing.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 3)]
        public uint? TemplateTagId { get; set; }

        //User Profile
        [Parameter(Mandatory = false)]
        public UserProfileTech? Technology { get; set; }

        //Agent
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(20, 1641600, new uint[] { 0 })]
        public uint? DisconnectActiveSessionAfter { get; set; }

        /// <summary>
        /// Shares the 20–1641600 range with DisconnectActiveSessionAfter. Its attribute passes { 0,
        /// 1 } where the other passes { 0 }.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(20, 1641600, new uint[] { 0, 1 })]
        public uint? LogoffDisconnectedSessionAfter { get; set; }

        /// <summary>
        /// Range 20–3600. It is written straight into model.Agent.SessionReadinessTimeout when
        /// supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(20, 3600)]
        public uint? SessionReadinessTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        [Parameter(Mandatory = false)]
        public ManageRDPTransportProtocol? ManageRDPTransportProtocol { get; set; }

        [Parameter(Mandatory = false)]
        public DragAndDropModeValue? DragAndDropMode { get; set; }

        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }

        /// <summary>
        /// Applied only when non-empty. An empty string therefore cannot clear the stored location,
        /// unlike FriendlyName.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength]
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

        //Action
        [Parameter(Mandatory = false)]
        public SessionAction? SessionAction { get; set; }

        [Parameter(Mandatory = false)]
        public PerformAction? PerformAction { get; set; }

        /// <summary>
        /// Together with SessionAction and PerformAction, this is applied only to Personal pools.
        /// On other pools a warning is logged.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint? PerformActionAfterSec { get; set; }

        //HostPool Provisioning
        [Parameter(Mandatory = false)]
        public uint? MaxHosts { get; set; }

        /// <summary>
        /// PreCreatedHosts, MaxHosts and Duration are merged through GetValueOrDefaultOrNull. That
        /// helper gets the session and warning format, plus the property name.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint? PreCreatedHosts { get; set; }

        [Parameter(Mandatory = false)]
        public uint? Duration { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AutoScaleEnabled { get; set; }

        /// <summary>
        /// The Min and Max server counts are each range-checked here. Their relative order is
        /// checked only after merging in UpdateObject.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 999)]
        public uint? MinServersFromTemplate { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 999)]
        public uint? MaxServersFromTemplate { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 100)]
        public uint? WorkloadThreshold { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 999)]
        public uint? ServersToAddPerRequest { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 100)]
        public uint? WorkLoadDrain { get; set; }

        /// <summary>
        /// Range 0–28800. It is written to AutoScale.DrainRemainsBelowSec.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(0, 28800)]
        public uint? DrainRemains { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveServersAfterDrainAndPowerOff { get; set; }

        /// <summary>
        /// Applied only when non-empty and when ProvisioningSettings.ValidatePattern accepts it
        /// against the current m_MaxHosts.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength]
        public string HostName { get; set; }

        [Parameter(Mandatory = false)]
        public DefaultPowerState? DefaultPowerState { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideSize { get; set; }

        /// <summary>
        /// Resolved through the pool's template. It is skipped with a warning when no template with
        /// a non-zero id is set.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string VMSize { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideDomainOrgUnit { get; set; }

        /// <summary>
        /// A non-empty value must pass TemplatePreparation.SetDomainOU before it is stored.
        /// Otherwise UpdateObject throws.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength]
        public string DomainOrgUnit { get; set; }

        //RDPPrinter
        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }

        //Connection
        [Parameter(Mandatory = false)]
        public bool? AppMonitor { get; set; }
        
        [Parameter(Mandatory = false)]
        public bool? ManageRDPShortpath { get; set; }
        
        [Parameter(Mandatory = false)]
        public bool? UseRDPShortpath { get; set; }
        
        [Parameter(Mandatory = false)]
        public bool? UseSmallerPortRange { get; set; }
        
        /// <summary>
        /// Minimum and maximum each accept 1024–49151. UpdateObject checks their order on the
        /// merged values.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1024, 49151)]
        public uint? MinRDPShortpathPort { get; set; }
        
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1024, 49151)]
        public uint? MaxRDPShortpathPort { get; set; }

        /// <summary>
        /// The Inherit* switches are written onto the model's own inherit flags. The Optimization
        /// and Actions switches also drive the warning checks in UpdateObject.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAgentSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultUserProfileSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAppPackageSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultOptimizationSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultActionsSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultRDPPrinterSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAutoUpgradeSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ScheduleAgentUpdates { get; set; }

        [Parameter(Mandatory = false)]
        public bool? LocalSessionTimeZone { get; set; }

        /// <summary>
        /// Checked only for null, so an empty string passing ValidateLength is written to the
        /// model.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength]
        public string TimeZoneId { get; set; }

        /// <summary>
        /// Spelled out as Core.OutputModels.AVD.DayOfWeek to name the AVD enum explicitly.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Core.OutputModels.AVD.DayOfWeek? ScheduleDay1 { get; set; }

        [Parameter(Mandatory = false)]
        public ScheduleTime? ScheduleTime1 { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableSchedule2 { get; set; }

        [Parameter(Mandatory = false)]
        public Core.OutputModels.AVD.DayOfWeek? ScheduleDay2 { get; set; }

        [Parameter(Mandatory = false)]
        public ScheduleTime? ScheduleTime2 { get; set; }

        #endregion

        /****************************************************************/

        public override string DefaultParameterSetName()
        {
            // With no selector bound, the "Name" set is used, so a bare positional argument is
            // read as Name.
            return "Name";
        }

        /// <summary>
        /// Applies each supplied parameter to the fetched model, keeping current values for omitted
        /// ones. It returns true when the model exists and false for null. Validation failures
        /// throw RASOperationException, and by then earlier sections have already been assigned.
        /// </summary>
        public override bool UpdateObject(AVDHostPool model)
        {
            bool hasChanged;
            bool hasChangedOptimization;
            bool hasChangedActions;
            bool hasChangedProvisioning;
            bool hasChangedProvisioningStandaloneProperties;

            // With no model there is nothing to merge, and false is returned before any session or
            // warning format is fetched.
            if (model == null)
                return false;

            // Update all objects in the model with properties
            if (FriendlyName != null)
                model.FriendlyName = FriendlyName;

            if (Description != null)
                model.Description = Description;

            // The cast to bool is valid because the right-hand side is the model's non-null value
            // whenever Enabled is null.
            model.Enabled = (bool)(Enabled ?? model.Enabled);

            // The session is fetched once and reused for every warning below, and for the
            // template, VM size and GetValueOrDefaultOrNull calls.
            var session = this.ParentProcess.GetSession();
            // The warning text is used as a template: each "%s" is replaced with the section name
            // that could not be applied.
            var warningFormat = model.GetWarningMsg();
            
            model.Configuration.PowerOnHost = (bool)(PowerOnHost ?? model.Configuration.PowerOnHost);
            model.Configuration.ValidationEnvironment = (bool)(ValidationEnvironment ?? model.Configuration.ValidationEnvironment);
            // GetValueOrDefault(current) returns the supplied value when present, otherwise the
            // current model value.
            model.Configuration.DefaultLicenseType = DefaultLicenseType.GetValueOrDefault(model.Configuration.DefaultLicenseType);
            // LimitHosts and LoadBalancerType are merged only here. For Personal pools the stored
            // LoadBalancerType is kept whatever the caller passed.
            if (model.Configuration.PoolType == PoolType.Pooled)
            {
                model.Configuration.LimitHosts = (uint)(LimitHosts ?? model.Configuration.LimitHosts);
                model.Configuration.LoadBalancerType = LoadBalancerType.GetValueOrDefault(model.Configuration.LoadBalancerType);
            }

            // This runs after the merge, so it sees the final balancer. A Personal pool must stay
            // Persistent, and a Pooled pool given -LoadBalancerType Persistent is rejected on the
            // next check.
            if (model.Configuration.PoolType.Equals(PoolType.Personal) && !model.Configuration.LoadBalancerType.Equals(Core.OutputModels.AVD.LoadBalancerType.Persistent))
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, Core.ResourceName.IDS_WRONG_LOADBALANCER_PERSISTENT);
            if (model.Configuration.PoolType.Equals(PoolType.Pooled) && model.Configuration.LoadBalancerType.Equals(Core.OutputModels.AVD.LoadBalancerType.Persistent))
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, Core.ResourceName.IDS_WRONG_LOADBALANCER_DEPTH_BREADTH);

            // Any one template id is enough to trigger the update. The three values are forwarded
            // as given, nulls included.
            hasChanged = TemplateId != null || TemplateVersionId != null || TemplateTagId != null;
            if (hasChanged)
            {
                // A pool without TemplateSettings cannot take template changes, so a warning is
                // logged and nothing else happens.
                if (model.TemplateSettings != null)
                    model.TemplateSettings.UpdateSettings(TemplateObjType.AVDTemplate, TemplateId, TemplateVersionId, TemplateTagId, this.ParentProcess.GetSession());
                else
                    session.Log(warningFormat.Replace("%s", "Template Settings Properties"), Core.LogLevel.Warning);
            }

            // These two flags are used only for the warnings just below. hasChangedActions is
            // later reassigned for the action parameters.
            hasChangedOptimization = InheritDefaultOptimizationSettings != null;
            hasChangedActions = InheritDefaultActionsSettings != null;
            // True when any AutoScale parameter was supplied. It decides the "AutoScale
            // Properties" warnings when no AutoScale section exists.
            hasChangedProvisioning = AutoScaleEnabled != null
                                    || MinServersFromTemplate != null
                                    || MaxServersFromTemplate != null
                                    || WorkloadThreshold != null
                                    || ServersToAddPerRequest != null
                                    || WorkLoadDrain != null
                                    || DrainRemains != null
                                    || RemoveServersAfterDrainAndPowerOff != null;
            // Also counts HostName, DefaultPowerState and OverrideSize. It is used only to warn
            // when the model has no ProvisioningSettings.
            hasChangedProvisioningStandaloneProperties = hasChangedProvisioning || !string.IsNullOrEmpty(HostName) || DefaultPowerState != null || OverrideSize != null;

            // For Standalone pooled pools, setting InheritDefaultActionsSettings only adds a
            // warning. The value is still passed on through GetValueOrDefaultOrNull later.
            if (model.Configuration.PoolType.Equals(PoolType.Pooled) && model.Configuration.ProvisioningType == ProvisioningType.Standalone)
            {
                if (hasChangedActions)
                    session.Log(warningFormat.Replace("%s", "Action Default Properties"), Core.LogLevel.Warning);
            }
            // Template-provisioned pooled pools warn for both the optimization and the actions
            // inherit switch.
            if (model.Configuration.PoolType.Equals(PoolType.Pooled) && model.Configuration.ProvisioningType == ProvisioningType.Template)
            {
                if (hasChangedOptimization || hasChangedActions)
                    session.Log(warningFormat.Replace("%s", "Optimization or Action Default Properties"), Core.LogLevel.Warning);
            }
            // Host name, power state, host counts and AutoScale all live under
            // ProvisioningSettings. Without it, the else branch only logs warnings.
            if (model.ProvisioningSettings != null)
            {
                // If ValidatePattern returns false, the host name is left as it was and nothing is
                // logged here.
                if (!string.IsNullOrEmpty(HostName) && ProvisioningSettings.ValidatePattern(HostName, model.ProvisioningSettings.m_MaxHosts))
                    model.ProvisioningSettings.HostName = HostName;

                if (DefaultPowerState != null)
                    model.ProvisioningSettings.DefaultPowerState = DefaultPowerState.GetValueOrDefault(model.ProvisioningSettings.DefaultPowerState);

                // Each GetValueOrDefaultOrNull call gets the property name, so the helper can name
                // the property in the warning format.
                model.ProvisioningSettings.MaxHosts = MaxHosts.GetValueOrDefaultOrNull(model.ProvisioningSettings.MaxHosts, session, warningFormat, "MaxHosts");
                model.ProvisioningSettings.PreCreatedHosts = PreCreatedHosts.GetValueOrDefaultOrNull(model.ProvisioningSettings.PreCreatedHosts, session, warningFormat, "PreCreatedHosts");
                model.ProvisioningSettings.Duration = Duration.GetValueOrDefaultOrNull(model.ProvisioningSettings.Duration, session, warningFormat, "Duration");

                // Min and Max are merged before they are compared, so a new value is checked
                // against the stored one. For example, stored Min 2 with a new Max of 1 gives 2 >
                // 1 and throws.
                if (model.ProvisioningSettings.AutoScale != null)
                {
                    model.ProvisioningSettings.AutoScale.AutoScaleEnabled = (bool)(AutoScaleEnabled ?? model.ProvisioningSettings.AutoScale.AutoScaleEnabled);
                    model.ProvisioningSettings.AutoScale.MinServersFromTemplate = (uint)(MinServersFromTemplate ?? model.ProvisioningSettings.AutoScale.MinServersFromTemplate);
                    model.ProvisioningSettings.AutoScale.MaxServersFromTemplate = (uint)(MaxServersFromTemplate ?? model.ProvisioningSettings.AutoScale.MaxServersFromTemplate);
                    // This check runs before the remaining AutoScale fields are written. On
                    // failure, WorkloadThreshold and the drain settings are left unchanged.
                    if (model.ProvisioningSettings.AutoScale.MinServersFromTemplate > model.ProvisioningSettings.AutoScale.MaxServersFromTemplate)
                        throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, Core.ResourceName.IDS_MINSERVERSFROMTEMPLATEISBIGGERTHENMAX);
                    // GetValueOrDefault keeps the stored threshold when WorkloadThreshold was not
                    // passed.
                    model.ProvisioningSettings.AutoScale.WorkloadThreshold = WorkloadThreshold.GetValueOrDefault(model.ProvisioningSettings.AutoScale.WorkloadThreshold);
                    model.ProvisioningSettings.AutoScale.ServersToAddPerRequest = ServersToAddPerRequest.GetValueOrDefault(model.ProvisioningSettings.AutoScale.ServersToAddPerRequest);
                    model.ProvisioningSettings.AutoScale.WorkLoadDrain = WorkLoadDrain.GetValueOrDefault(model.ProvisioningSettings.AutoScale.WorkLoadDrain);
                    model.ProvisioningSettings.AutoScale.DrainRemainsBelowSec = DrainRemains.GetValueOrDefault(model.ProvisioningSettings.AutoScale.DrainRemainsBelowSec);
                    model.ProvisioningSettings.AutoScale.RemoveServersAfterDrainAndPowerOff = (bool)(RemoveServersAfterDrainAndPowerOff ?? model.ProvisioningSettings.AutoScale.RemoveServersAfterDrainAndPowerOff);
                }
                else
                {
                    // The AutoScale section is missing, so any supplied scaling parameter is
                    // reported rather than applied.
                    if (hasChangedProvisioning)
                        session.Log(warningFormat.Replace("%s", "AutoScale Properties"), Core.LogLevel.Warning);
                }
            }
            else
            {
                // Both warnings can fire. For example, passing only MinServersFromTemplate logs
                // the AutoScale warning and then the provisioning warning, since that flag
                // includes hasChangedProvisioning.
                if (hasChangedProvisioning)
                    session.Log(warningFormat.Replace("%s", "AutoScale Properties"), Core.LogLevel.Warning);
                if (hasChangedProvisioningStandaloneProperties)
                    session.Log(warningFormat.Replace("%s", "Provisioning Settings Properties"), Core.LogLevel.Warning);
            }

            // The flag is reassigned here to mean the action parameters themselves, replacing the
            // earlier inherit-switch meaning.
            hasChangedActions = SessionAction != null || PerformAction != null || PerformActionAfterSec != null;
            if (hasChangedActions)
            {
                // Only Personal pools take these values. Pooled pools log an "Action Properties"
                // warning and keep the stored actions.
                if (model.Configuration.PoolType == PoolType.Personal)
                {
                    // Pooled properties in PoolType.Personal can not be changed. 
                    // Default properties remains from original Action element
                    model.Action.SessionAction = SessionAction.GetValueOrDefault(model.Action.SessionAction);
                    model.Action.PerformAction = PerformAction.GetValueOrDefault(model.Action.PerformAction);
                    // The uint cast is safe because the fallback is the stored non-null value.
                    model.Action.PerformActionAfterSec = (uint)(PerformActionAfterSec ?? model.Action.PerformActionAfterSec);
                }
                else
                    session.Log(warningFormat.Replace("%s", "Action Properties"), Core.LogLevel.Warning);
            }

            // User Profile section            
            model.UserProfile.Technology = Technology.GetValueOrDefault(model.UserProfile.Technology);

            // Agent Section
            model.Agent.DisconnectActiveSessionAfter = (uint)(DisconnectActiveSessionAfter ?? model.Agent.DisconnectActiveSessionAfter);
            // The Agent section applies each supplied value directly, with no pool-type condition.
            model.Agent.LogoffDisconnectedSessionAfter = (uint)(LogoffDisconnectedSessionAfter ?? model.Agent.LogoffDisconnectedSessionAfter);
            model.Agent.SessionReadinessTimeout = (uint)(SessionReadinessTimeout ?? model.Agent.SessionReadinessTimeout);
            model.Agent.AllowRemoteExec = (bool)(AllowRemoteExec ?? model.Agent.AllowRemoteExec);
            model.Agent.AllowURLAndMailRedirection = AllowURLAndMailRedirection.GetValueOrDefault(model.Agent.AllowURLAndMailRedirection);
            model.Agent.SupportShellURLNamespaceObjects = (bool)(SupportShellURLNamespaceObjects ?? model.Agent.SupportShellURLNamespaceObjects);
            model.Agent.ManageRDPTransportProtocol = ManageRDPTransportProtocol.GetValueOrDefault(model.Agent.ManageRDPTransportProtocol);
            model.Agent.DragAndDropMode = DragAndDropMode.GetValueOrDefault(model.Agent.DragAndDropMode);
            model.Agent.FileTransferMode = FileTransferMode.GetValueOrDefault(model.Agent.FileTransferMode);
            // Unlike TimeZoneId, an empty location string is ignored rather than stored.
            if (!string.IsNullOrEmpty(FileTransferLocation))
                model.Agent.FileTransferLocation = FileTransferLocation;
            model.Agent.FileTransferLockLocation = (bool)(FileTransferLockLocation ?? model.Agent.FileTransferLockLocation);
            model.Agent.FileTransferSuppressPromptForUploadFiles = (bool)(FileTransferSuppressPromptForUploadFiles ?? model.Agent.FileTransferSuppressPromptForUploadFiles);
            model.Agent.FileTransferExistingFileMode = FileTransferExistingFileMode.GetValueOrDefault(model.Agent.FileTransferExistingFileMode);
            model.Agent.FileTransferAutoCloseWindow = (bool)(FileTransferAutoCloseWindow ?? model.Agent.FileTransferAutoCloseWindow);
            model.Agent.EnableDriveRedirectionCache = (bool)(EnableDriveRedirectionCache ?? model.Agent.EnableDriveRedirectionCache);
            model.Agent.EnableZOrder = (bool)(EnableZOrder ?? model.Agent.EnableZOrder);
            // Only a supplied AppMonitor value is written, so the fallback inside the coalesce is
            // never used.
            if (AppMonitor != null)
                model.Agent.AppMonitor = (bool)(AppMonitor ?? model.Agent.AppMonitor);
            model.Agent.ManageRDPShortpath = (bool)(ManageRDPShortpath ?? model.Agent.ManageRDPShortpath);
            model.Agent.UseRDPShortpath = (bool)(UseRDPShortpath ?? model.Agent.UseRDPShortpath);
            model.Agent.UseSmallerPortRange = (bool)(UseSmallerPortRange ?? model.Agent.UseSmallerPortRange);
            // Both ports are merged before the order check. For example, stored Min 1024 and Max
            // 2000 with a new Min of 3000 gives 3000 > 2000 and throws.
            model.Agent.MinRDPShortpathPort = (uint)(MinRDPShortpathPort ?? model.Agent.MinRDPShortpathPort);
            model.Agent.MaxRDPShortpathPort = (uint)(MaxRDPShortpathPort ?? model.Agent.MaxRDPShortpathPort);
            // Equal ports pass, because only Min > Max is rejected.
            if (model.Agent.MinRDPShortpathPort > model.Agent.MaxRDPShortpathPort)
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, Core.ResourceName.IDS_MINRDPSHORTPATHPORTLARGERTHANMAXIMUM);

            // RDP Printer section
            model.RDPPrinter.PrinterNameFormat = PrinterNameFormat.GetValueOrDefault(model.RDPPrinter.PrinterNameFormat);
            // Printer naming flags follow the same pattern: the supplied value wins, otherwise the
            // current one is kept.
            model.RDPPrinter.RemoveSessionNumberFromPrinterName = (bool)(RemoveSessionNumberFromPrinterName ?? model.RDPPrinter.RemoveSessionNumberFromPrinterName);
            model.RDPPrinter.RemoveClientNameFromPrinterName = (bool)(RemoveClientNameFromPrinterName ?? model.RDPPrinter.RemoveClientNameFromPrinterName);

            // Inherit settings section
            model.InheritDefaultAgentSettings = (bool)(InheritDefaultAgentSettings ?? model.InheritDefaultAgentSettings);
            model.InheritDefaultUserProfileSettings = (bool)(InheritDefaultUserProfileSettings ?? model.InheritDefaultUserProfileSettings);
            model.InheritDefaultAppPackageSettings = (bool)(InheritDefaultAppPackageSettings ?? model.InheritDefaultAppPackageSettings);
            // These two inherit flags go through GetValueOrDefaultOrNull with the session and
            // warning format, where the others use a plain coalesce.
            model.InheritDefaultOptimizationSettings = InheritDefaultOptimizationSettings.GetValueOrDefaultOrNull(model.InheritDefaultOptimizationSettings, session, warningFormat, "InheritDefaultOptimizationSettings");
            model.InheritDefaultActionsSettings = InheritDefaultActionsSettings.GetValueOrDefaultOrNull(model.InheritDefaultActionsSettings, session, warningFormat, "InheritDefaultActionsSettings");
            model.InheritDefaultRDPPrinterSettings = (bool)(InheritDefaultRDPPrinterSettings ?? model.InheritDefaultRDPPrinterSettings);
            model.InheritDefaultAutoUpgradeSettings = (bool)(InheritDefaultAutoUpgradeSettings ?? model.InheritDefaultAutoUpgradeSettings);

            // AVD agent section
            model.AVDAgent.ScheduleDay2 = ScheduleDay2.GetValueOrDefault(model.AVDAgent.ScheduleDay2);
            model.AVDAgent.ScheduleAgentUpdates = (bool)(ScheduleAgentUpdates ?? model.AVDAgent.ScheduleAgentUpdates);
            model.AVDAgent.LocalSessionTimeZone = (bool)(LocalSessionTimeZone ?? model.AVDAgent.LocalSessionTimeZone);
            // Only a null check guards this, so any non-null id, including an empty string,
            // replaces the stored one.
            if (TimeZoneId != null)
                model.AVDAgent.TimeZoneId = TimeZoneId;
            model.AVDAgent.ScheduleDay1 = ScheduleDay1.GetValueOrDefault(model.AVDAgent.ScheduleDay1);
            model.AVDAgent.ScheduleTime1 = ScheduleTime1.GetValueOrDefault(model.AVDAgent.ScheduleTime1);
            model.AVDAgent.EnableSchedule2 = (bool)(EnableSchedule2 ?? model.AVDAgent.EnableSchedule2);
            model.AVDAgent.ScheduleDay2 = ScheduleDay2.GetValueOrDefault(model.AVDAgent.ScheduleDay2);
            model.AVDAgent.ScheduleTime2 = ScheduleTime2.GetValueOrDefault(model.AVDAgent.ScheduleTime2);

            // Specifications section
            model.Specifications.OverrideDomainOrgUnit = (bool)(OverrideDomainOrgUnit ?? model.Specifications.OverrideDomainOrgUnit);
            // The org unit is checked through TemplatePreparation.SetDomainOU before it is saved.
            // Its error text is passed into the exception message parameters.
            if (!string.IsNullOrEmpty(DomainOrgUnit))
            {
                // On failure the exception fires before DomainOrgUnit is stored, so the model
                // keeps its previous org unit.
                if (!TemplatePreparation.SetDomainOU(this.ParentProcess.GetSession(), DomainOrgUnit, out string error))
                    throw new RASOperationExceptionWithParams(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, Core.ResourceName.IDS_ERROR_SETTING_DOMAINORGUNIT, new object[] { error });

                model.Specifications.DomainOrgUnit = DomainOrgUnit;
            }

            // OverrideSize is merged the same way as the host counts: supplied value, session,
            // warning format and property name.
            model.Specifications.OverrideSize = OverrideSize.GetValueOrDefaultOrNull(model.Specifications.OverrideSize, session, warningFormat, "OverrideSize");
            // Whitespace-only VMSize values are treated as absent and skip the lookup entirely.
            if (!string.IsNullOrWhiteSpace(VMSize))
            {
                // A VM size can only be resolved against a template, so it needs TemplateSettings
                // with a non-zero TemplateId.
                if (model.TemplateSettings != null && model.TemplateSettings.TemplateId != 0)
                {
                    // GetVMSizeFromTemplate returns null when the size cannot be resolved. That
                    // case is reported as a warning and VMSizeInfo is left as it was.
                    var vmSizes = model.GetVMSizeFromTemplate(session, VMSize);
                    if (vmSizes is not null)
                        model.Specifications.VMSizeInfo = vmSizes;
                    else
                        session.Log("VM Size has been passed but has not been set.", Core.LogLevel.Warning);
                }
                else
                    session.Log("VM Size has been skipped. Template specified not found.", Core.LogLevel.Warning);
            }

            // Reached whenever the model was non-null and no check threw, even if some sections
            // only logged warnings.
            return true;
        }

        /// <summary>
        /// Checks parameter combinations using the input values alone, without reading the pool,
        /// then runs the base-class validation.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // UPD is rejected as a profile technology for these pools, whatever other parameters
            // are set.
            if (Technology.HasValue && Technology.GetValueOrDefault() == UserProfileTech.UPD)
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, Core.ResourceName.IDS_UPD_INVALID_TECHNOLOGY_FOR_AVD);

            // can only use one, not both
            if (TemplateVersionId != null && TemplateTagId != null)
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, Core.ResourceName.IDS_INVALID_TEMPLATE_VERSIONID_TAGID);

            // A version or tag id means nothing without its template. For example, passing only
            // -TemplateTagId 2 throws here.
            if (((TemplateVersionId != null) || (TemplateTagId != null)) && (TemplateId == null))
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, Core.ResourceName.IDS_PARAMETER_TEMPLATE_MUST_BE_SPECIFIED);

            // Only after the local checks pass does the base class validation decide the result.
            return base.ValidateInputModel();
        }
    }
}
