/*
 * Defines the parameters of a command that edits an RDS host pool, and applies the supplied ones
 * onto an RDSHostPool model. The target pool is chosen by one of three parameter sets: Name (with
 * an optional SiteId), Id, or an InputObject piped in. UpdateObject walks the parameters group by
 * group: top-level pool fields, template and autoscale values, default agent settings, printer,
 * user profile disk and desktop access settings, vCenter provider settings, and the VM
 * specifications. It skips every parameter left null and throws on conflicting combinations. It
 * records which setting groups were touched so it can log warnings when the pool inherits that
 * group from global defaults. ValidateInputModel rejects two cross-parameter conflicts before
 * handing over to the base validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core;
using System.Xml.Serialization;
using RASAdminEngine.Core.OutputModels.HostPool;
using ProviderSettings = RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.OutputModels.UserProfile;
using Newtonsoft.Json;

namespace RASAdminEngine.Processes.RDSProc
{
    /// <summary>
    /// Nullable value types and null strings or arrays stand for "parameter not supplied", which is
    /// how UpdateObject tells an omitted parameter from an explicit false, zero or empty value.
    /// </summary>
    public class SetRDSHostPoolProcModel : ListObjInputModel<RDSHostPool>
    {
        #region Module setting Parameters

        /// <summary>
        /// Mandatory first positional parameter of the Name set. It is an object selector and is
        /// tied to NewName through AlternativeNameFor.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true, AlternativeNameFor="NewName")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Optional second positional parameter of the Name set, also marked as an object selector,
        /// so it is only accepted alongside Name.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Sole mandatory parameter of the Id set, so it cannot be combined with Name or SiteId.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Hides the base InputObject to expose it typed as RDSHostPool and to accept it from the
        /// pipeline. The getter casts the stored object, so reading it throws InvalidCastException
        /// if that object is not an RDSHostPool.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new RDSHostPool InputObject
        {
            get { return (RDSHostPool)m_InputObject; }
            set { m_InputObject = value; }
        }

        /// <summary>
        /// Null keeps the pool's current enabled state, and false disables it explicitly.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }
        
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }
        
        [Parameter(Mandatory = false)]
        public bool? Autoscale { get; set; }
        
        /// <summary>
        /// Hidden from REST, and also accepted under the alias RASTemplate for API version v4.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias(alias: "RASTemplate", apiver: APIVersion.v4)]
        public RASAdminEngine.Core.OutputModels.Template.Template Template { get; set; }

        /// <summary>
        /// The range spans every uint value, so the attribute accepts any value. The id is handed
        /// to TemplateSettings.UpdateSettings together with the version and tag ids.
        /// </summary>
        [Parameter(Mandatory = false)]        
        [ValidateRange(0, UInt32.MaxValue)]
        [ParamAlias(alias: "RASTemplateId", apiver: APIVersion.v4)]
        public uint? TemplateId { get; set; }

        [Parameter(Mandatory = false)]        
        [ValidateRange(0, UInt32.MaxValue)]
        [ParamAlias(alias: "RASTemplateVersionId", apiver: APIVersion.v4)]
        public uint? TemplateVersionId { get; set; }
        
        /// <summary>
        /// Only 1 to 3 is accepted. ValidateInputModel rejects it when TemplateVersionId is also
        /// given.
        /// </summary>
        [Parameter(Mandatory = false)]        
        [ValidateRange(1, 3)]
        public uint? TemplateTagId { get; set; }
        
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? MinServersFromTemplate { get; set; }
        
        /// <summary>
        /// ValidateInputModel rejects zero. When Autoscale is on, UpdateObject also requires
        /// ServersToAddPerRequest not to exceed this value.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? MaxServersFromTemplate { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string HostName { get; set; }

        [Parameter(Mandatory = false)]
        public DefaultPowerState? DefaultPowerState { get; set; }

        /// <summary>
        /// A value from 1 to 100, stored directly as the pool's WorkLoadThreshold.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? WorkLoadThreshold { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ServersToAddPerRequest { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? WorkLoadToDrain { get; set; }

        /// <summary>
        /// Limited to 0 to 28800 seconds, which is at most eight hours.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0u, 28800)]
        public uint? DrainRemainsBelowSec { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveServersAfterDrainAndPowerOff { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAgentSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultPrinterSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultUserProfileSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultDesktopAccessSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAppPackageSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAutoUpgradeSettings { get; set; }

        /// <summary>
        /// Limited to valid TCP port numbers, 1 to 65535, and written into the default agent
        /// settings.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? Port { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1u, 1000u)]
        public uint? MaxSessions { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(20u, 1641600u, new uint[] { 0 })]
        public uint? DisconnectActiveSessionAfter { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(20u, 1641600u, new uint[] { 0, 1 })]
        public uint? LogoffDisconnectedSessionAfter { get; set; }

        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        /// <summary>
        /// Serialized through SwitchParameterConverter for JSON input. It cannot be bound together
        /// with PreferredConnectionBrokerObj or PreferredConnectionBrokerId. When present, it makes
        /// UpdateObject store broker id 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        [ParamAlias(alias: "AutoPreferredBroker", apiver: APIVersion.v4)]
        public SwitchParameter AutoPreferredConnectionBroker { get; set; }

        /// <summary>
        /// Hidden from REST, so REST callers give PreferredConnectionBrokerId instead. UpdateObject
        /// copies this object's Id into PreferredConnectionBrokerId.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias(alias: "PreferredBrokerObj", apiver: APIVersion.v4)]
        public ConnectionBroker PreferredConnectionBrokerObj { get; set; }

        [Parameter(Mandatory = false)]
        [ParamAlias(alias: "PreferredBrokerId", apiver: APIVersion.v4)]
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
        /// <summary>
        /// Unlike most agent options, this value and the other file transfer flags (except
        /// FileTransferLocation) are written onto RDSDefSettings itself rather than onto
        /// GetDefAgentSettings().
        /// </summary>
        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }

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
        /// Only accepted when the pool's UPD mode ends up Enabled. Otherwise UpdateObject throws.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string UPDiskPath { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 9999)]
        public uint? MaxUserProfileDiskSizeGB { get; set; }

        /// <summary>
        /// Only one of the include or exclude pairs may be given, depending on the UPD roaming mode
        /// that is in effect after the update.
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
        /// Accepted only if desktop access ends up restricted on the model, either already or
        /// through RestrictDesktopAccess in the same call.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] RestrictedUsers { get; set; }

        [Parameter(Mandatory = false)]
        public ProviderSettings.DatastoreSourceType? DatastoreSource { get; set; }

        /// <summary>
        /// Only applied when the pool has vCenter provider settings. An empty array leaves the
        /// existing list in place.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string[] DatastoreIDs { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideStorage { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideSize { get; set; }

        /// <summary>
        /// Stays null unless given, and is passed through GetValueOrDefaultOrNull together with the
        /// model's current VM size.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string VMSize { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? OverrideDomainOrgUnit { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string DomainOrgUnit { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? OverrideCluster { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ClusterName { get; set; } = null;

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ClusterId { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? OverrideNetwork { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetId { get; set; } = null;

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetName { get; set; } = null;

        /// <summary>
        /// A null list is ignored. A non-empty list replaces the model's AWS subnet ids only when
        /// the model already has such a list. If the model has no list, any non-null value, even an
        /// empty one, only produces a warning.
        /// </summary>
        [Parameter(Mandatory = false)]
        public List<string> AWSSubnetsIds { get; set; } = null;

        #endregion
        /// <summary>
        /// Name is the set used when the bound parameters do not identify one by themselves.
        /// </summary>
        public override string DefaultParameterSetName() { return "Name"; }

        /// <summary>
        /// Applies the supplied parameters to model in place and returns true. It returns false
        /// only for a null model, and throws RASOperationException or
        /// RASOperationExceptionWithParams on conflicting input. Earlier changes have already been
        /// made to the model when a later check throws.
        /// </summary>
        public override bool UpdateObject(RDSHostPool model)
        {
            if (model == null)
                return false;

            // These flags record whether any parameter of each settings group was supplied. At the
            // end they are compared with the model's matching Inherit flags to decide which
            // warnings to log.
            bool agentSettingPropertiesSet = false;
            bool printerSettingPropertiesSet = false;
            bool userpdSettingPropertiesSet = false;
            bool desktopAccessSettingPropertiesSet = false;

            // This session feeds the GetValueOrDefaultOrNull calls and the subnet warnings. The
            // model's warning text is expected to contain a "%s" placeholder, which later gets
            // replaced with a property name.
            var session = ParentProcess.GetSession();
            string warningMsg = model.GetWarningMsg();

            if (Enabled.HasValue)
                model.Enabled = Enabled.Value;
            if (NewName != null)
                model.Name = NewName;
            if(Description != null)
                model.Description = Description;
            if (Autoscale.HasValue)
                model.Autoscale = Autoscale.Value;

            // Called on every update, with each template parameter possibly null, so choosing
            // which of them to apply is left to UpdateSettings.
            model.TemplateSettings.UpdateSettings(TemplateObjType.RDSTemplate, this.TemplateId, this.TemplateVersionId, this.TemplateTagId, ParentProcess.GetSession());
            
            if (MinServersFromTemplate.HasValue)
                model.MinServersFromTemplate = MinServersFromTemplate.Value;
            if (MaxServersFromTemplate.HasValue)
                model.MaxServersFromTemplate = MaxServersFromTemplate.Value;
            // An empty or null host name is ignored. A name is stored only if ValidatePattern
            // accepts it for the model's current maximum host count. When the check fails, the old
            // name stays and no error is raised here.
            if (!string.IsNullOrEmpty(HostName))
            {
                if (ProvisioningSettings.ValidatePattern(HostName, model.RDSProvisioningSettings.m_MaxHosts))
                    model.RDSProvisioningSettings.HostName = HostName;
            }
            if(DefaultPowerState.HasValue)
                model.RDSProvisioningSettings.DefaultPowerState = DefaultPowerState.Value;
            if (WorkLoadThreshold.HasValue)
                model.WorkLoadThreshold = WorkLoadThreshold.Value;

            // This is applied before the check below, so the comparison uses the new value
            // together with any new MaxServersFromTemplate set above.
            if (ServersToAddPerRequest.HasValue)
                model.ServersToAddPerRequest = ServersToAddPerRequest.Value;
            // The check runs on the model's values, so it can fail even when neither count was
            // passed in this call. For example, with Autoscale on, ServersToAddPerRequest 5 and
            // MaxServersFromTemplate 4, the exception reports 5 and 4. With Autoscale off, no
            // check is made.
            if (model.Autoscale && model.ServersToAddPerRequest > model.MaxServersFromTemplate)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_VALUES_SERVERSTOADDPERREQUEST_SHOULD_BELESSTHANOREQUALTO, model.ServersToAddPerRequest, model.MaxServersFromTemplate);
            }
            if (WorkLoadToDrain.HasValue)
                model.WorkLoadToDrain = WorkLoadToDrain.Value;

            // The null-coalescing form works like the HasValue checks: a missing parameter writes
            // the model's own value back.
            model.DrainRemainsBelowSec = DrainRemainsBelowSec ?? model.DrainRemainsBelowSec;
            model.RemoveServersAfterDrainAndPowerOff = RemoveServersAfterDrainAndPowerOff ?? model.RemoveServersAfterDrainAndPowerOff;

            if (Description != null)
                model.Description = Description;
            if (InheritDefaultAgentSettings.HasValue)
                model.InheritDefaultAgentSettings = InheritDefaultAgentSettings.Value;
            if (InheritDefaultPrinterSettings.HasValue)
                model.InheritDefaultPrinterSettings = InheritDefaultPrinterSettings.Value;
            if (InheritDefaultUserProfileSettings.HasValue)
                model.InheritDefaultUserProfileSettings = InheritDefaultUserProfileSettings.Value;
            if (InheritDefaultDesktopAccessSettings.HasValue)
                model.InheritDefaultDesktopAccessSettings = InheritDefaultDesktopAccessSettings.Value;
            model.InheritDefaultAppPackageSettings = InheritDefaultAppPackageSettings ?? model.InheritDefaultAppPackageSettings;
            model.InheritDefaultAutoUpgradeSettings = InheritDefaultAutoUpgradeSettings ?? model.InheritDefaultAutoUpgradeSettings;



            // Every default agent option below is written through GetDefAgentSettings() and sets
            // agentSettingPropertiesSet, so that a warning follows if the pool inherits the global
            // agent settings.
            if (Port.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().Port = Port.Value;
                agentSettingPropertiesSet = true;
            }
            if (MaxSessions.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().MaxSessions = MaxSessions.Value;
                agentSettingPropertiesSet = true;
            }
            if (DisconnectActiveSessionAfter.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().DisconnectActiveSessionAfter = DisconnectActiveSessionAfter.Value;
                agentSettingPropertiesSet = true;
            }
            if (LogoffDisconnectedSessionAfter.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().LogoffDisconnectedSessionAfter = LogoffDisconnectedSessionAfter.Value;
                agentSettingPropertiesSet = true;
            }
            if (AllowURLAndMailRedirection.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().AllowURLAndMailRedirection = AllowURLAndMailRedirection.Value;
                agentSettingPropertiesSet = true;
            }
            if (SupportShellURLNamespaceObjects.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().SupportShellURLNamespaceObjects = SupportShellURLNamespaceObjects.Value;
                agentSettingPropertiesSet = true;
            }
            // The test looks at which parameters were bound, not at their values. So even an
            // explicit -AutoPreferredConnectionBroker:$false combined with a broker object or id
            // is rejected.
            if (BoundParameters.Contains(nameof(AutoPreferredConnectionBroker)) && (BoundParameters.Contains(nameof(PreferredConnectionBrokerObj)) || BoundParameters.Contains(nameof(PreferredConnectionBrokerId))))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SPECIFY_BOTH_SAME_TIME);
            }

            // Writes into this parameter property rather than into the model, so the automatic
            // choice reaches the model through the PreferredConnectionBrokerId branch below as
            // broker id 0.
            if (AutoPreferredConnectionBroker)
            {
                this.PreferredConnectionBrokerId = 0;
            }

            // Because of the exclusivity check above, this never overrides the automatic choice.
            // It turns the object into its id so that both inputs share one code path.
            if (this.PreferredConnectionBrokerObj != null)
            {
                this.PreferredConnectionBrokerId = this.PreferredConnectionBrokerObj.Id;
            }

            // For example, -PreferredConnectionBrokerObj with Id 7 stores 7 in the agent settings,
            // and -AutoPreferredConnectionBroker stores 0.
            if (PreferredConnectionBrokerId.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().PreferredConnectionBrokerId = PreferredConnectionBrokerId.Value;
                agentSettingPropertiesSet = true;
            }
            if (EnableDriveRedirectionCache.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().EnableDriveRedirectionCache = EnableDriveRedirectionCache.Value;
                agentSettingPropertiesSet = true;
            }
            if (EnableZOrder.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().EnableZOrder = EnableZOrder.Value;
                agentSettingPropertiesSet = true;
            }
            if (AllowRemoteExec.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().AllowRemoteExec = AllowRemoteExec.Value;
                agentSettingPropertiesSet = true;
            }

            if (EnableAppMonitoring.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().EnableAppMonitoring = EnableAppMonitoring.Value;
                agentSettingPropertiesSet = true;
            }
            if (UseRemoteApps.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().UseRemoteApps = UseRemoteApps.Value;
                agentSettingPropertiesSet = true;
            }

            if (FileTransferMode.HasValue)
            {
                // Making it singleton across RDS settings
                model.RDSDefSettings.FileTransferMode = FileTransferMode.Value;
                agentSettingPropertiesSet = true;
            }

            // An empty string counts as not supplied, so this parameter cannot clear the stored
            // location.
            if (!string.IsNullOrEmpty(FileTransferLocation))
            {
                model.RDSDefSettings.GetDefAgentSettings().FileTransferLocation = FileTransferLocation;
                agentSettingPropertiesSet = true;
            }
            if (FileTransferLockLocation.HasValue)
            {
                // Making it singleton across RDS settings
                model.RDSDefSettings.FileTransferLockLocation = FileTransferLockLocation.Value;
                agentSettingPropertiesSet = true;
            }
            if (FileTransferSuppressPromptForUploadFiles.HasValue)
            {
                // Making it singleton across RDS settings
                model.RDSDefSettings.FileTransferSuppressPromptForUploadFiles = FileTransferSuppressPromptForUploadFiles.Value;
                agentSettingPropertiesSet = true;
            }
            if (FileTransferExistingFileMode.HasValue)
            {
                // Making it singleton across RDS settings
                model.RDSDefSettings.FileTransferExistingFileMode = FileTransferExistingFileMode.Value;
                agentSettingPropertiesSet = true;
            }
            if (FileTransferAutoCloseWindow.HasValue)
            {
                // Making it singleton across RDS settings
                model.RDSDefSettings.FileTransferAutoCloseWindow = FileTransferAutoCloseWindow.Value;
                agentSettingPropertiesSet = true;
            }
            if (DragAndDropMode.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode = DragAndDropMode.Value;
                agentSettingPropertiesSet = true;
            }
            if (ManageRDPTransportProtocol.HasValue)
            {
                model.RDSDefSettings.GetDefAgentSettings().ManageRDPTransportProtocol = ManageRDPTransportProtocol.Value;
                agentSettingPropertiesSet = true;
            }
            // The printer settings have their own flag, which is checked against
            // InheritDefaultPrinterSettings.
            if (PrinterNameFormat.HasValue)
            {
                model.RDSDefSettings.GetDefPrinterSettings().PrinterNameFormat = (PrnNameFormat)PrinterNameFormat;
                printerSettingPropertiesSet = true;
            }
            if (this.RemoveSessionNumberFromPrinterName.HasValue)
            {
                model.RDSDefSettings.GetDefPrinterSettings().RemoveSessionNumberFromPrinterName = (bool)RemoveSessionNumberFromPrinterName;
                printerSettingPropertiesSet = true;
            }
            if (this.RemoveClientNameFromPrinterName.HasValue)
            {
                model.RDSDefSettings.GetDefPrinterSettings().RemoveClientNameFromPrinterName = (bool)RemoveClientNameFromPrinterName;
                printerSettingPropertiesSet = true;
            }

            // Technology goes to the user profile settings, while the UPD values go to
            // GetDefUPDSettings(). Both set the same flag.
            if (Technology.HasValue)
            {
                model.RDSDefSettings.GetUserProfileSettings().Technology = (UserProfileTech) Technology;
                userpdSettingPropertiesSet = true;
            }
            // UPDMode is applied before the Enabled check below, so a single call can switch UPD
            // on and set its details.
            if(UPDMode.HasValue)
            {
                model.RDSDefSettings.GetDefUPDSettings().UPDMode = (UPDMode)UPDMode;
                userpdSettingPropertiesSet = true;
            }

            // The rest of the UPD parameters depend on the resulting mode. Any mode other than
            // Enabled makes them an error rather than being ignored.
            if (model.RDSDefSettings.GetDefUPDSettings().UPDMode == Core.OutputModels.UPDMode.Enabled)
            {
                // The roaming mode is updated first, so the include/exclude branch below follows
                // the new mode.
                if (UPDRoamingMode.HasValue)
                {
                    model.RDSDefSettings.GetDefUPDSettings().RoamingMode = (UPDRoamingMode)UPDRoamingMode;
                    userpdSettingPropertiesSet = true;
                }
                if (!string.IsNullOrEmpty(UPDiskPath))
                {
                    model.RDSDefSettings.GetDefUPDSettings().DiskPath = UPDiskPath;
                    userpdSettingPropertiesSet = true;
                }
                if (MaxUserProfileDiskSizeGB.HasValue)
                {
                    model.RDSDefSettings.GetDefUPDSettings().MaxUserProfileDiskSizeGB = (uint)MaxUserProfileDiskSizeGB;
                    userpdSettingPropertiesSet = true;
                }

                // In Include mode, only include paths are allowed. Supplied exclude paths cause an
                // error, and both stored exclude lists are emptied even when no include paths are
                // given. Non-empty include arrays replace the stored lists, and empty ones leave
                // them unchanged.
                if (model.RDSDefSettings.GetDefUPDSettings().RoamingMode == Core.OutputModels.UPDRoamingMode.Include)
                {
                    if ((this.ExcludeFilePath != null && this.ExcludeFilePath.Length > 0) || (this.ExcludeFolderPath != null && this.ExcludeFolderPath.Length > 0))
                    {
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_EXCLUDE_PATHS, model.RDSDefSettings.GetDefUPDSettings().RoamingMode);
                    }
                    if (this.IncludeFilePath != null && this.IncludeFilePath.Length > 0)
                    {
                        model.RDSDefSettings.GetDefUPDSettings().IncludeFilePath = this.IncludeFilePath.ToList();
                        userpdSettingPropertiesSet = true;
                    }

                    if (this.IncludeFolderPath != null && this.IncludeFolderPath.Length > 0)
                    {
                        model.RDSDefSettings.GetDefUPDSettings().IncludeFolderPath = this.IncludeFolderPath.ToList();
                        userpdSettingPropertiesSet = true;
                    }
                    // Clearing the exclude lists here keeps the model from holding paths for the
                    // mode that is not in use.
                    model.RDSDefSettings.GetDefUPDSettings().ExcludeFilePath = new List<string>();
                    model.RDSDefSettings.GetDefUPDSettings().ExcludeFolderPath = new List<string>();
                }
                else
                {
                    // Every mode other than Include takes only exclude paths. Include paths are
                    // rejected and both stored include lists are emptied, mirroring the Include
                    // branch.
                    if ((this.IncludeFilePath != null && this.IncludeFilePath.Length > 0) || (this.IncludeFolderPath != null && this.IncludeFolderPath.Length > 0))
                    {
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_PATHS, model.RDSDefSettings.GetDefUPDSettings().RoamingMode);
                    }
                    if (this.ExcludeFilePath != null && this.ExcludeFilePath.Length > 0)
                    {
                        model.RDSDefSettings.GetDefUPDSettings().ExcludeFilePath = this.ExcludeFilePath.ToList();
                        userpdSettingPropertiesSet = true;
                    }

                    if (this.ExcludeFolderPath != null && this.ExcludeFolderPath.Length > 0)
                    {
                        model.RDSDefSettings.GetDefUPDSettings().ExcludeFolderPath = this.ExcludeFolderPath.ToList();
                        userpdSettingPropertiesSet = true;
                    }
                    model.RDSDefSettings.GetDefUPDSettings().IncludeFilePath = new List<string>();
                    model.RDSDefSettings.GetDefUPDSettings().IncludeFolderPath = new List<string>();
                }
            }
            else
            {
                // With UPD not enabled, supplying any UPD detail throws, and the current UPDMode
                // is given as the message parameter. UPDMode itself and Technology are still
                // accepted above.
                if (UPDRoamingMode.HasValue || !string.IsNullOrEmpty(UPDiskPath) || MaxUserProfileDiskSizeGB.HasValue ||
                    (IncludeFilePath != null && IncludeFilePath.Length > 0) || (IncludeFolderPath != null && IncludeFolderPath.Length > 0) ||
                    (ExcludeFilePath != null && ExcludeFilePath.Length > 0) || (ExcludeFolderPath != null && ExcludeFolderPath.Length > 0))
                {
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_UDP_SETTINGS, model.RDSDefSettings.GetDefUPDSettings().UPDMode);
                }
            }

            // Applied before the user list, so the same call can enable restriction and supply the
            // users.
            if (RestrictDesktopAccess.HasValue)
            {
                model.RDSDefSettings.GetDefDASettings().RestrictDesktopAccess = RestrictDesktopAccess.Value;
                desktopAccessSettingPropertiesSet = true;
            }
            // An empty array is ignored rather than clearing the list. A non-empty list requires
            // restriction to be on after the step above, otherwise it throws.
            if (RestrictedUsers != null && RestrictedUsers.Length > 0)
            {
                if (!model.RDSDefSettings.GetDefDASettings().RestrictDesktopAccess)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_RESTRICTED_USERS_LIST);

                model.RDSDefSettings.GetDefDASettings().RestrictedUsers = RestrictedUsers.ToList();
                desktopAccessSettingPropertiesSet = true;
            }

            // The warnings below go through the IRemoteSettings session obtained from the context,
            // not through the session variable used elsewhere.
            IRemoteSettings session1;
            ParentProcess.GetContext().GetSession(out session1);
            // These are only warnings. The values set above remain stored on the model even though
            // the inherited global settings take effect.
            if (agentSettingPropertiesSet && model.InheritDefaultAgentSettings)
                session1.Log("Some properties are not used since their value is inherited from gloabl default agent settings", LogLevel.Warning);
            if (printerSettingPropertiesSet && model.InheritDefaultPrinterSettings)
                session1.Log("Some properties are not used since their value is inherited from gloabl default printer settings", LogLevel.Warning);
            if (userpdSettingPropertiesSet && model.InheritDefaultUserProfileSettings)
                session1.Log("Some properties are not used since their value is inherited from gloabl default UPD settings", LogLevel.Warning);
            if (desktopAccessSettingPropertiesSet && model.InheritDefaultDesktopAccessSettings)
                session1.Log("Some properties are not used since their value is inherited from gloabl default Desktop Access settings", LogLevel.Warning);

            // Provider settings are only touched when the pool has them. UpdateProviderSettings
            // checks again for a vCenter block.
            if (model.ProviderSettings != null)
                UpdateProviderSettings(model);

            // Specification Settings
            model.Specifications.OverrideSize = this.OverrideSize.GetValueOrDefaultOrNull(model.Specifications.OverrideSize, session, warningMsg, nameof(OverrideSize));
            // Each specification value is computed by GetValueOrDefaultOrNull from the parameter,
            // the model's current value, the session, the warning text and the parameter name, and
            // the result replaces the model's value.
            model.Specifications.VMSize = this.VMSize.GetValueOrDefaultOrNull(model.Specifications.VMSize, session, warningMsg, nameof(VMSize));

            model.Specifications.OverrideStorage = this.OverrideStorage.GetValueOrDefaultOrNull(model.Specifications.OverrideStorage, session, warningMsg, nameof(OverrideStorage));

            // Unlike its neighbours, this value uses a plain null-coalescing fallback, so it never
            // goes through the warning path.
            model.Specifications.OverrideDomainOrgUnit = this.OverrideDomainOrgUnit ?? model.Specifications.OverrideDomainOrgUnit;
            // The organizational unit is checked through TemplatePreparation.SetDomainOU before it
            // is stored. On failure, the returned error text is put into the exception and the
            // model keeps its old value.
            if (!string.IsNullOrEmpty(DomainOrgUnit))
            {
                string errMsg;
                if (!TemplatePreparation.SetDomainOU(ParentProcess.GetSession(), DomainOrgUnit, out errMsg))
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ERROR_SETTING_DOMAINORGUNIT, errMsg);
                model.Specifications.DomainOrgUnit = DomainOrgUnit;
            }

            model.Specifications.OverrideCluster = this.OverrideCluster.GetValueOrDefaultOrNull(model.Specifications.OverrideCluster, session, warningMsg, nameof(OverrideCluster));
            model.Specifications.ClusterName = ClusterName.GetValueOrDefaultOrNull(model.Specifications.ClusterName, session, warningMsg, nameof(ClusterName));
            model.Specifications.ClusterId = ClusterId.GetValueOrDefaultOrNull(model.Specifications.ClusterId, session, warningMsg, nameof(ClusterId));
            
            model.Specifications.OverrideNetwork = this.OverrideNetwork.GetValueOrDefaultOrNull(model.Specifications.OverrideNetwork, session, warningMsg, nameof(OverrideNetwork));
            // Subnet values can only be written into an existing Subnet object. Without one,
            // giving either value only logs the warning text with "%s" replaced by "Subnet".
            if (model.Specifications.Subnet != null)
            {
                model.Specifications.Subnet.SubnetId = SubnetId.GetValueOrDefaultOrNull(model.Specifications.Subnet.SubnetId, session, warningMsg, nameof(SubnetId));
                model.Specifications.Subnet.SubnetName = SubnetName.GetValueOrDefaultOrNull(model.Specifications.Subnet.SubnetName, session, warningMsg, nameof(SubnetName));
            }
            else if (!string.IsNullOrEmpty(this.SubnetId) || !string.IsNullOrEmpty(this.SubnetName))
            {
                session.Log(warningMsg.Replace("%s", "Subnet"), LogLevel.Warning);
            }

            // The AWS subnet list follows the same rule: it is replaced only when the model
            // already has a list and the new list is non-empty.
            if (model.Specifications.AWSSubnetIds != null)
            {
                if (AWSSubnetsIds?.Count > 0)
                    model.Specifications.AWSSubnetIds = AWSSubnetsIds;
            }
            else if (AWSSubnetsIds != null)
            {
                session.Log(warningMsg.Replace("%s", "AWSSubnetIds"), LogLevel.Warning);
            }
            
            return true;
        }

        /// <summary>
        /// Only vCenter provider settings are edited. Other provider blocks on the model are left
        /// as they are.
        /// </summary>
        private void UpdateProviderSettings(RDSHostPool model)
        {
            if (model.ProviderSettings != null && model.ProviderSettings.VCenter != null)
                this.UpdateVCenterSettings(model);
        }

        /// <summary>
        /// A null DatastoreSource keeps the current source, and a null or empty DatastoreIDs array
        /// keeps the current id list. A non-empty array replaces the whole list rather than adding
        /// to it.
        /// </summary>
        private void UpdateVCenterSettings(RDSHostPool model)
        {
            model.ProviderSettings.VCenter.DatastoreSource = this.DatastoreSource ?? model.ProviderSettings.VCenter.DatastoreSource;
            if (DatastoreIDs != null && DatastoreIDs.Count() > 0)
            {
                model.ProviderSettings.VCenter.DatastoreIDs = DatastoreIDs.ToList();
            }
        }

        /// <summary>
        /// Checks that need several parameters together, before deferring to the base validation. A
        /// MaxServersFromTemplate of 0 is rejected. TemplateVersionId and TemplateTagId may not
        /// both be given, since each would choose the template version in its own way.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (MaxServersFromTemplate.HasValue && MaxServersFromTemplate.Value == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_VALUE_FOR_MAXSERVERSFROMTEMPLATE);
            
            if (TemplateVersionId.HasValue && TemplateTagId.HasValue)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_TEMPLATE_VERSIONID_TAGID);

            return base.ValidateInputModel();
        }
    }
}
