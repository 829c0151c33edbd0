/*
 * Holds the parameters for creating an RDS host pool and writes them onto an RDSHostPool output
 * model. ValidateInputModel rejects contradictory combinations of template and autoscale values,
 * then defers to the base validation. UpdateObject copies each supplied value onto the model in a
 * fixed order: provisioning and autoscale, host ids, inheritance flags, agent, printer and
 * profile-disk settings, desktop access, host-name check, provider settings and VM specifications.
 * Unset nullable parameters mostly keep the model's current value. Several steps read values
 * written earlier in the same call, and one session taken from ParentProcess serves template
 * lookups, account conversion, domain checks and warning logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.TemplateProc;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RDSProc {
    /// <summary>
    ///<inheritdoc cref="HostPool.NewHostPool"/>
    ///</summary> 
    public class NewRDSHostPoolProcModel : ListObjInputModel<RDSHostPool> {
        /// <summary>
        /// Host ids that UpdateObject merges into model.RDSIds, skipping any the model already
        /// lists. It is internal, so other code in the assembly can fill it before UpdateObject
        /// runs.
        /// </summary>
        internal List<uint> m_ValidRDSIds;

        /// <summary>
        /// Starts with an empty id list, so UpdateObject's merge loop adds nothing until ids are
        /// placed in it.
        /// </summary>
        public NewRDSHostPoolProcModel() {
            this.m_Install = false;
            this.m_ValidRDSIds = new List<uint>();
        }

        /// <summary>
        /// Name is mandatory and positional. Beyond its own storage, UpdateObject passes it to
        /// ProvisioningSettings.GetHostName when the pool is template-provisioned, so the pool name
        /// feeds the derived host name.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0)]
        // <summary>
        /// ///<inheritdoc cref="HostPool.Name"/>
        /// </summary>
        [ValidateLength]
        public string Name {
            // Name and SiteId are stored in the inherited m_Name and m_SiteId fields rather than
            // in auto-properties, so base-class code that reads those fields sees the bound
            // values.
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// SiteId is optional and binds to the second positional argument. If it is omitted,
        /// m_SiteId keeps whatever value the base class gave it.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1)]
        // <summary>
        /// ///<inheritdoc cref="HostPool.SiteId"/>
        /// </summary>
        [ValidateRange]
        public uint SiteId {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        // <summary>
        /// ///<inheritdoc cref="HostPool.Description"/>
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        // <summary>
        /// ///<HostPool.ProvisioningType/>
        /// </summary>
        [Parameter(Mandatory = false)]
        public ProvisioningType ProvisioningType { get; set; }

        // <summary>
        /// ///<HostPool.Autoscale/>
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool Autoscale { get; set; }

        // <summary>
        /// ///<HostPool.TemplateTemplateObj/>
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias("RASTemplate", APIVersion.v4)]
        public Template Template { get; set; }

        // <summary>
        /// ///<HostPool.TemplateId/>
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, UInt32.MaxValue)]
        [ParamAlias("RASTemplateId", APIVersion.v4)]
        public uint? TemplateId { get; set; }

        // <summary>
        /// ///<HostPool.TemplateVersionId/>
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, UInt32.MaxValue)]
        [ParamAlias("RASTemplateVersionId", APIVersion.v4)]
        public uint? TemplateVersionId { get; set; }

        // <summary>
        /// ///<HostPool.TemplateTagId/>
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 3)]
        public uint? TemplateTagId { get; set; }

        // <summary>
        /// ///<HostPool.MinServersFromTemplate/>
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? MinServersFromTemplate { get; set; }

        // <summary>
        /// ///<HostPool.MaxServersFromTemplate/>
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? MaxServersFromTemplate { get; set; }

        //<summary>
        // ///<HostPool.HostName/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string HostName { get; set; }

        //<summary>
        // ///<HostPool.DefaultPowerState/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public DefaultPowerState DefaultPowerState { get; set; }

        //<summary>
        // ///<HostPool.HostsToCreate/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public uint HostsToCreate { get; set; }

        //<summary>
        // ///<HostPool.WorkLoadThreshold/>
        // ///</summary">
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? WorkLoadThreshold { get; set; }

        //<summary>
        // ///<HostPool.ServersToAddPerRequest/>
        // ///</summary">
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ServersToAddPerRequest { get; set; }

        //<summary>
        // ///<HostPool.WorkLoadToDrain/>
        // ///</summary">
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? WorkLoadToDrain { get; set; }

        //<summary>
        // ///<HostPool.DrainRemainsBelowSec/>
        // ///</summary">
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 28800)]
        public uint? DrainRemainsBelowSec { get; set; }

        //<summary>
        // ///<HostPool.RemoveServersAfterDrainAndPowerOff/>
        // ///</summary">
        [Parameter(Mandatory = false)]
        public bool? RemoveServersAfterDrainAndPowerOff { get; set; }

        //<summary>
        // ///<HostPool.RDSObject/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public RDSHost[] RDSObject { get; set; }

        // <summary>
        /// ///<HostPool.RDSID/>
        /// ///</summary>
        [Parameter(Mandatory = false)]
        public uint[] RDSIds { get; set; }

        //<summary>
        // ///<HostPool.InheritDefaultAgentSettings/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAgentSettings { get; set; }

        //<summary>
        // ///<HostPool.InheritDefaultPrinterSettings/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultPrinterSettings { get; set; }

        //<summary>
        // ///<HostPool.InheritDefaultUserProfileSettings/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultUserProfileSettings { get; set; }

        //<summary>
        // ///<HostPool.InheritDefaultDesktopAccessSettings/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultDesktopAccessSettings { get; set; }

        //<summary>
        // ///<HostPool.InheritDefaultAppPackageSettings/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAppPackageSettings { get; set; }

        //<summary>
        // ///<HostPool.InheritDefaultAutoUpgradeSettings/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultAutoUpgradeSettings { get; set; }

        //<summary>
        // ///<HostPool.Port/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? Port { get; set; }

        //<summary>
        // ///<HostPool.MaxSessions/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 1000)]
        public uint? MaxSessions { get; set; }

        //<summary>
        // ///<HostPool.DisconnectActiveSessionAfter/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(20, 1641600, 0)]
        public uint? DisconnectActiveSessionAfter { get; set; }

        //<summary>
        // ///<HostPool.LogoffDisconnectedSessionAfter/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(20, 1641600, new uint[] { 0, 1 })]
        public uint? LogoffDisconnectedSessionAfter { get; set; }

        //<summary>
        // ///<HostPool.AllowURLAndMailRedirection/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }

        //<summary>
        // ///<HostPool.SupportShellURLNamespaceObjects/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        //<summary>
        // ///<HostPool.PreferredBrokerObj/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias("PreferredBrokerObj", APIVersion.v4)]
        public ConnectionBroker PreferredConnectionBrokerObj { get; set; }

        //<summary>
        // ///<HostPool.PreferredBrokerId/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [ParamAlias("PreferredBrokerId", APIVersion.v4)]
        public uint? PreferredConnectionBrokerId { get; set; }

        //<summary>
        // ///<HostPool.AllowRemoteExec/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? AllowRemoteExec { get; set; }

        //<summary>
        // ///<HostPool.EnableAppMonitoring/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? EnableAppMonitoring { get; set; }

        //<summary>
        // ///<HostPool.UseRemoteApps/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? UseRemoteApps { get; set; }

        //<summary>
        // ///<HostPool.FileTransferMode/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }

        //<summary>
        // ///<HostPool.FileTransferLocation/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public string FileTransferLocation { get; set; }

        //<summary>
        // ///<HostPool.FileTransferLockLocation/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? FileTransferLockLocation { get; set; }

        //<summary>
        // ///<HostPool.FileTransferSuppressPromptForUploadFiles/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? FileTransferSuppressPromptForUploadFiles { get; set; }

        //<summary>
        // ///<HostPool.FileTransferExistingFileMode/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public FileTransferExistingFileMode? FileTransferExistingFileMode { get; set; }

        //<summary>
        // ///<HostPool.FileTransferAutoCloseWindow/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? FileTransferAutoCloseWindow { get; set; }

        //<summary>
        // ///<HostPool.DragAndDropMode/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public DragAndDropModeValue? DragAndDropMode { get; set; }

        //<summary>
        // ///<HostPool.ManageRDPTransportProtocol/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public ManageRDPTransportProtocol? ManageRDPTransportProtocol { get; set; }

        // <summary>
        /// ///<HostPool.PrinterNameFormat/>
        /// </summary>
        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }

        //<summary>
        // ///<HostPool.RemoveClientNameFromPrinterName/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }

        //<summary>
        // ///<HostPool.RemoveSessionNumberFromPrinterName/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        //<summary>
        // ///<HostPool.Technology/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public UserProfileTech? Technology { get; set; }

        //<summary>
        // ///<HostPool.UPDMode/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public UPDMode? UPDMode { get; set; }

        //<summary>
        // ///<HostPool.UPDRoamingMode/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public UPDRoamingMode? UPDRoamingMode { get; set; }

        //<summary>
        // ///<HostPool.DiskPath/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string UPDiskPath { get; set; }

        //<summary>
        // ///<HostPool.MaxUserProfileDiskSizeGB/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 9999)]
        public uint? MaxUserProfileDiskSizeGB { get; set; }

        /// <summary>
        /// The include and exclude path arrays are accepted only when the pool's user profile disk
        /// mode is Enabled. Include paths go with the Include roaming mode and exclude paths with
        /// the other modes. A mismatch throws in UpdateObject, and a null or empty array counts as
        /// not supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        // <summary>
        /// ///<HostPool.IncludeFolderPath/>
        /// ///</summary>
        public string[] IncludeFolderPath { get; set; }

        [Parameter(Mandatory = false)]
        // <summary>
        /// ///<HostPool.IncludeFilePath/>
        /// ///</summary>
        public string[] IncludeFilePath { get; set; }

        [Parameter(Mandatory = false)]
        // <summary>
        /// ///<HostPool.ExcludeFolderPath/>
        /// ///</summary>
        public string[] ExcludeFolderPath { get; set; }

        [Parameter(Mandatory = false)]
        // <summary>
        /// ///<HostPool.ExcludeFilePath/>
        /// ///</summary>
        public string[] ExcludeFilePath { get; set; }

        //<summary>
        // ///<HostPool.RestrictDesktopAccess/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public bool? RestrictDesktopAccess { get; set; }

        //<summary>
        // ///<HostPool.RestrictedUsers/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public string[] RestrictedUsers { get; set; }

        // <summary>
        // ///<[VCenter]HostPool.ProviderSettings.DatastoreSource/>
        // ///</summary>
        [Parameter(Mandatory = false)]
        public DatastoreSourceType? DatastoreSource { get; set; }

        // <summary>
        // ///<[VCenter]HostPool.ProviderSettings.DatastoreIDs/>
        // ///<summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string[] DatastoreIDs { get; set; }

        //<summary>
        /// ///<cref="Specifications.OverrideStorage"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? OverrideStorage { get; set; }

        //<summary>
        /// ///<cref="Specifications.OverrideSize"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? OverrideSize { get; set; }

        //<summary>
        // ///<cref="RASAdminEngine.Core.OutputModels.HostPool.Specifications.VMSize" />
        //<summary>
        [Parameter(Mandatory = false)]
        public string VMSize { get; set; }

        //<summary>
        /// ///<cref="StorageDevices.DeviceName"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string DeviceName { get; set; }

        // <summary>
        /// ///<cref="StorageDevices.VolumeType"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public VolumeType? VolumeType { get; set; }

        // <summary>
        /// ///<cref="StorageDevices.Size" />
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? Size { get; set; }

        // <summary>
        /// ///<cref="StorageDevices.MaximumIOPS" />
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public ulong? MaximumIOPS { get; set; }

        // <summary>
        /// ///<cref="StorageDevices.Throughput" />
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public ulong? Throughput { get; set; }

        //<summary>
        /// ///<cref="Specifications.OverrideDomainOrgUnit"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? OverrideDomainOrgUnit { get; set; }

        //<summary>
        /// ///<cref="Specifications.DomainOrgUnit" />
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string DomainOrgUnit { get; set; }

        //<summary>
        /// ///<cref="Specifications.OverrideCluster" />
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? OverrideCluster { get; set; }

        //<summary>
        /// ///<cref="Specifications.ClusterName" />
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ClusterName { get; set; }

        //<summary>
        /// ///<cref="Specifications.ClusterId" />
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ClusterId { get; set; }

        //<summary>
        /// ///<cref="Specifications.OverrideNetwork" />
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? OverrideNetwork { get; set; }

        //<summary>
        /// ///<cref="Specifications.SubnetId"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetId { get; set; }

        //<summary>
        /// ///<cref="Specifications.SubnetName"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetName { get; set; }

        //<summary>
        /// ///<cref="Specifications.AWSSubnetIds"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        public List<string> AWSSubnetsIds { get; set; }

        //<summary>
        /// ///<cref="Specifications.OverrideHighAvailability"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        public bool? OverrideHighAvailability { get; set; }

        //<summary>
        /// ///<cref="Specifications.AvailabilityOptions"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        public HighAvailability? AvailabilityOptions { get; set; }

        //<summary>
        /// ///<cref="Specifications.AvailabilityPreferredZone"/>
        ///</summary>
        [Parameter(Mandatory = false)]
        public PreferredZone? AvailabilityPreferredZone { get; set; }

        #region UpdateObj

        /// <summary>
        /// Applies this input onto an existing model in place and returns true, or returns false
        /// for a null model without touching anything. Because the model is changed as the method
        /// goes, an exception thrown at a later step leaves every earlier assignment on the model
        /// object. Nullable parameters that are left unset generally keep the model's value, either
        /// through an explicit null check or through GetValueOrDefault(currentValue).
        /// </summary>
        public override bool UpdateObject(RDSHostPool model) {
            if (model == null) {
                return false;
            }

            // Only null is treated as not given. An empty description is not null, so it
            // overwrites the model's text.
            if (this.Description != null) {
                model.Description = this.Description;
            }

            // The session from the parent process is fetched once and reused for template
            // resolution, SID conversion, domain OU checks and warning logging further down.
            IRemoteSettings conSet = this.ParentProcess.GetSession();
            // ProvisioningType is not nullable, so the model always takes this value. If the
            // caller never set it, the model gets the enum's default value.
            model.ProvisioningType = this.ProvisioningType;
            // Template settings, host naming, host count, autoscale and the dispatcher limits are
            // written only for template provisioning. For any other provisioning type, the model
            // keeps its existing values for all of them.
            if (this.ProvisioningType == ProvisioningType.Template) {
                model.TemplateSettings.UpdateSettings(
                    TemplateObjType.RDSTemplate, this.TemplateId, this.TemplateVersionId, this.TemplateTagId,
                    conSet);
                // The host name is derived from both the pool name and the optional HostName
                // parameter. The same stored value is checked against m_MaxHosts by
                // ValidatePattern near the end of this method.
                model.RDSProvisioningSettings.HostName = ProvisioningSettings.GetHostName(this.Name, this.HostName);
                model.RDSProvisioningSettings.DefaultPowerState = this.DefaultPowerState;
                // HostsToCreate and Autoscale are plain value types, so an omitted parameter
                // writes 0 or false over the model's values instead of keeping them.
                model.RDSProvisioningSettings.m_HostsToCreate = this.HostsToCreate;
                model.Autoscale = this.Autoscale;

                // Update Dispatcher Parameters
                model.MinServersFromTemplate = this.MinServersFromTemplate.GetValueOrDefault(model.MinServersFromTemplate);
                // Each limit keeps the model's value when the parameter is null. Min and max are
                // merged before they are compared, so a new value is checked against the stored
                // one. For example, a stored Min of 2 with a stored Max of 5 and a new Max of 1
                // gives 2 > 1, and the call throws.
                model.MaxServersFromTemplate = this.MaxServersFromTemplate.GetValueOrDefault(model.MaxServersFromTemplate);
                model.WorkLoadThreshold = this.WorkLoadThreshold.GetValueOrDefault(model.WorkLoadThreshold);
                model.ServersToAddPerRequest = this.ServersToAddPerRequest.GetValueOrDefault(model.ServersToAddPerRequest);
                model.WorkLoadToDrain = this.WorkLoadToDrain.GetValueOrDefault(model.WorkLoadToDrain);
                model.DrainRemainsBelowSec = this.DrainRemainsBelowSec.GetValueOrDefault(model.DrainRemainsBelowSec);
                // This check runs on the merged values, not on the raw parameters, which
                // ValidateInputModel compares without the model's stored values.
                if (model.MinServersFromTemplate > model.MaxServersFromTemplate) {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_MINSERVERSFROMTEMPLATEISBIGGERTHENMAX);
                }

                model.RemoveServersAfterDrainAndPowerOff =
                    this.RemoveServersAfterDrainAndPowerOff.GetValueOrDefault(model.RemoveServersAfterDrainAndPowerOff);
            }

            // Adds ids in list order and skips any already present, so duplicates never
            // accumulate. For example, a model with [1, 2] merged with [2, 3] ends as [1, 2, 3].
            // Ids are only added here and never removed.
            if (this.m_ValidRDSIds != null) {
                foreach (var rdsId in this.m_ValidRDSIds) {
                    if (!model.RDSIds.Contains(rdsId))
                    {
                        model.RDSIds.Add(rdsId);
                    }
                }
            }

            // Each inherit flag is written only when supplied, so an omitted flag leaves the
            // model's current inheritance choice unchanged.
            if (this.InheritDefaultAgentSettings != null) {
                model.InheritDefaultAgentSettings = this.InheritDefaultAgentSettings.GetValueOrDefault();
            }

            if (this.InheritDefaultPrinterSettings != null) {
                model.InheritDefaultPrinterSettings = this.InheritDefaultPrinterSettings.GetValueOrDefault();
            }

            if (this.InheritDefaultUserProfileSettings != null) {
                model.InheritDefaultUserProfileSettings = this.InheritDefaultUserProfileSettings.GetValueOrDefault();
            }

            if (this.InheritDefaultDesktopAccessSettings != null) {
                model.InheritDefaultDesktopAccessSettings = this.InheritDefaultDesktopAccessSettings.GetValueOrDefault();
            }

            // These two flags use GetValueOrDefault with the model's current value. That has the
            // same effect as the null checks above: an omitted flag leaves the model unchanged.
            model.InheritDefaultAppPackageSettings =
                this.InheritDefaultAppPackageSettings.GetValueOrDefault(model.InheritDefaultAppPackageSettings);
            model.InheritDefaultAutoUpgradeSettings =
                this.InheritDefaultAutoUpgradeSettings.GetValueOrDefault(model.InheritDefaultAutoUpgradeSettings);

            // Every agent setting goes through GetDefAgentSettings(), and the result is not cached
            // in a local. Each write goes to whatever object that call returns at that moment.
            if (this.Port != null) {
                model.RDSDefSettings.GetDefAgentSettings().Port = this.Port.GetValueOrDefault();
            }

            if (this.MaxSessions != null) {
                model.RDSDefSettings.GetDefAgentSettings().MaxSessions = this.MaxSessions.GetValueOrDefault();
            }

            // The value written here was already range-checked by the attribute on the property.
            // This method does not check it again.
            if (this.DisconnectActiveSessionAfter != null) {
                model.RDSDefSettings.GetDefAgentSettings().DisconnectActiveSessionAfter =
                    this.DisconnectActiveSessionAfter.GetValueOrDefault();
            }

            if (this.LogoffDisconnectedSessionAfter != null) {
                model.RDSDefSettings.GetDefAgentSettings().LogoffDisconnectedSessionAfter =
                    this.LogoffDisconnectedSessionAfter.GetValueOrDefault();
            }

            if (this.AllowURLAndMailRedirection != null) {
                model.RDSDefSettings.GetDefAgentSettings().AllowURLAndMailRedirection =
                    this.AllowURLAndMailRedirection.GetValueOrDefault();
            }

            if (this.SupportShellURLNamespaceObjects != null) {
                model.RDSDefSettings.GetDefAgentSettings().SupportShellURLNamespaceObjects =
                    this.SupportShellURLNamespaceObjects.GetValueOrDefault();
            }

            // A supplied broker object overrides any PreferredConnectionBrokerId: its Id is copied
            // into this input's own property. This step must run before the next block, which
            // writes that id to the model.
            if (this.PreferredConnectionBrokerObj != null) {
                this.PreferredConnectionBrokerId = this.PreferredConnectionBrokerObj.Id;
            }

            if (this.PreferredConnectionBrokerId != null) {
                model.RDSDefSettings.GetDefAgentSettings().PreferredConnectionBrokerId =
                    this.PreferredConnectionBrokerId.GetValueOrDefault();
            }

            if (this.AllowRemoteExec != null) {
                model.RDSDefSettings.GetDefAgentSettings().AllowRemoteExec = this.AllowRemoteExec.GetValueOrDefault();
            }

            if (this.EnableAppMonitoring != null) {
                model.RDSDefSettings.GetDefAgentSettings().EnableAppMonitoring = this.EnableAppMonitoring.GetValueOrDefault();
            }

            if (this.UseRemoteApps != null) {
                model.RDSDefSettings.GetDefAgentSettings().UseRemoteApps = this.UseRemoteApps.GetValueOrDefault();
            }

            // Unlike the other file transfer options, the mode is stored directly on
            // RDSDefSettings, not on the agent settings object.
            if (this.FileTransferMode != null) {
                model.RDSDefSettings.FileTransferMode = this.FileTransferMode.GetValueOrDefault();
            }

            // An empty string is treated the same as null, so this path cannot clear an existing
            // transfer location.
            if (!string.IsNullOrEmpty(this.FileTransferLocation)) {
                model.RDSDefSettings.GetDefAgentSettings().FileTransferLocation = this.FileTransferLocation;
            }

            // When no value is supplied, the lock flag is reassigned its own current value, so the
            // model is left unchanged.
            model.RDSDefSettings.GetDefAgentSettings().FileTransferLockLocation =
                this.FileTransferLockLocation.GetValueOrDefault(model.RDSDefSettings.GetDefAgentSettings().FileTransferLockLocation);

            if (this.FileTransferSuppressPromptForUploadFiles != null) {
                // The null check already guarantees a value, so the fallback passed to
                // GetValueOrDefault is never used. The model changes only when the parameter is
                // given.
                model.RDSDefSettings.GetDefAgentSettings().FileTransferSuppressPromptForUploadFiles =
                    this.FileTransferSuppressPromptForUploadFiles.GetValueOrDefault(model.RDSDefSettings.GetDefAgentSettings()
                        .FileTransferSuppressPromptForUploadFiles);
            }

            if (this.FileTransferExistingFileMode != null) {
                model.RDSDefSettings.GetDefAgentSettings().FileTransferExistingFileMode =
                    this.FileTransferExistingFileMode.GetValueOrDefault(model.RDSDefSettings.GetDefAgentSettings().FileTransferExistingFileMode);
            }

            if (this.FileTransferAutoCloseWindow != null) {
                model.RDSDefSettings.GetDefAgentSettings().FileTransferAutoCloseWindow = this.FileTransferAutoCloseWindow.GetValueOrDefault(
                    model.RDSDefSettings.GetDefAgentSettings().FileTransferAutoCloseWindow);
            }

            if (this.DragAndDropMode != null) {
                model.RDSDefSettings.GetDefAgentSettings().DragAndDropMode = this.DragAndDropMode.GetValueOrDefault();
            }

            // Same keep-current pattern as the lock flag: an omitted protocol value writes back
            // the agent's existing setting.
            model.RDSDefSettings.GetDefAgentSettings().ManageRDPTransportProtocol =
                this.ManageRDPTransportProtocol.GetValueOrDefault(model.RDSDefSettings.GetDefAgentSettings().ManageRDPTransportProtocol);

            // The printer naming options all go to the default printer settings object, and each
            // is written only when supplied.
            if (this.PrinterNameFormat != null) {
                model.RDSDefSettings.GetDefPrinterSettings().PrinterNameFormat = this.PrinterNameFormat.GetValueOrDefault();
            }

            if (this.RemoveSessionNumberFromPrinterName != null) {
                model.RDSDefSettings.GetDefPrinterSettings().RemoveSessionNumberFromPrinterName =
                    this.RemoveSessionNumberFromPrinterName.GetValueOrDefault();
            }

            if (this.RemoveClientNameFromPrinterName != null) {
                model.RDSDefSettings.GetDefPrinterSettings().RemoveClientNameFromPrinterName =
                    this.RemoveClientNameFromPrinterName.GetValueOrDefault();
            }

            // Technology is stored on the user profile settings, while the disk mode below is
            // stored on the separate profile disk settings object.
            if (this.Technology != null) {
                model.RDSDefSettings.GetUserProfileSettings().Technology = this.Technology.GetValueOrDefault();
            }

            // The mode is updated before the Enabled test below. That lets one call enable profile
            // disks and configure them together.
            if (this.UPDMode != null) {
                model.RDSDefSettings.GetDefUPDSettings().UPDMode = this.UPDMode.GetValueOrDefault();
            }

            // The test reads the mode on the model after the optional update. So a pool whose
            // disks are already enabled accepts disk settings even when UPDMode is not passed in
            // this call.
            if (model.RDSDefSettings.GetDefUPDSettings().UPDMode == Core.OutputModels.UPDMode.Enabled) {
                if (UPDRoamingMode != null) {
                    // The roaming mode is written first because the Include test below reads it
                    // back from the model. A roaming mode passed in the same call therefore
                    // decides which path lists are allowed.
                    model.RDSDefSettings.GetDefUPDSettings().RoamingMode = this.UPDRoamingMode.GetValueOrDefault();
                }

                // As with the transfer location, an empty disk path is ignored rather than
                // clearing the stored one.
                if (!string.IsNullOrEmpty(this.UPDiskPath)) {
                    model.RDSDefSettings.GetDefUPDSettings().DiskPath = this.UPDiskPath;
                }

                if (MaxUserProfileDiskSizeGB != null) {
                    model.RDSDefSettings.GetDefUPDSettings().MaxUserProfileDiskSizeGB = this.MaxUserProfileDiskSizeGB.GetValueOrDefault();
                }

                // In Include mode, exclude paths are rejected, supplied include lists replace the
                // stored ones instead of being merged, and both exclude lists are always reset to
                // empty. For example, Include mode with ExcludeFilePath ["x"] throws before
                // anything in this branch is written.
                if (model.RDSDefSettings.GetDefUPDSettings().RoamingMode == Core.OutputModels.UPDRoamingMode.Include) {
                    if ((this.ExcludeFilePath?.Length > 0) || (this.ExcludeFolderPath?.Length > 0)) {
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                            ResourceName.IDS_CANNOT_UPDATE_UDP_EXCLUDE_PATHS,
                            model.RDSDefSettings.GetDefUPDSettings().RoamingMode);
                    }

                    if ((this.IncludeFilePath?.Length > 0)) {
                        model.RDSDefSettings.GetDefUPDSettings().IncludeFilePath = new List<string>(this.IncludeFilePath);
                    }

                    if ((this.IncludeFolderPath?.Length > 0)) {
                        model.RDSDefSettings.GetDefUPDSettings().IncludeFolderPath = new List<string>(this.IncludeFolderPath);
                    }

                    // These lists are cleared even when no include paths were supplied in this
                    // call, so the stored lists always match the Include mode.
                    model.RDSDefSettings.GetDefUPDSettings().ExcludeFilePath = new List<string>();
                    model.RDSDefSettings.GetDefUPDSettings().ExcludeFolderPath = new List<string>();
                } else {
                    // In every mode other than Include, the rules are mirrored: include paths are
                    // rejected, supplied exclude lists replace the stored ones, and both include
                    // lists are reset to empty.
                    if ((this.IncludeFilePath?.Length > 0) || (this.IncludeFolderPath?.Length > 0)) {
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                            ResourceName.IDS_CANNOT_UPDATE_UDP_SETTINGS,
                            model.RDSDefSettings.GetDefUPDSettings().RoamingMode);
                    }

                    if ((this.ExcludeFilePath?.Length > 0)) {
                        model.RDSDefSettings.GetDefUPDSettings().ExcludeFilePath = new List<string>(this.ExcludeFilePath);
                    }

                    if ((this.ExcludeFolderPath?.Length > 0)) {
                        model.RDSDefSettings.GetDefUPDSettings().ExcludeFolderPath = new List<string>(this.ExcludeFolderPath);
                    }

                    model.RDSDefSettings.GetDefUPDSettings().IncludeFilePath = new List<string>();
                    model.RDSDefSettings.GetDefUPDSettings().IncludeFolderPath = new List<string>();
                }
            } else
            {
                // When profile disks are not enabled, any disk-specific parameter, including a
                // non-empty path array, makes the call fail. The error carries the current UPDMode
                // rather than the roaming mode.
                if (this.UPDRoamingMode != null || !string.IsNullOrEmpty(this.UPDiskPath)
                    || this.MaxUserProfileDiskSizeGB != null || (this.IncludeFilePath?.Length > 0)
                    || (this.IncludeFolderPath?.Length > 0) || (this.ExcludeFilePath?.Length > 0)
                    || (this.ExcludeFolderPath?.Length > 0)) {
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation,
                        ResourceName.IDS_CANNOT_UPDATE_UDP_SETTINGS,
                        model.RDSDefSettings.GetDefUPDSettings().UPDMode);
                }
            }

            // Written before the restricted-user check, so one call can turn on restriction and
            // add users at the same time.
            if (this.RestrictDesktopAccess != null) {
                model.RDSDefSettings.GetDefDASettings().RestrictDesktopAccess = this.RestrictDesktopAccess.GetValueOrDefault();
            }

            // Users can be added only when restriction is on in the model after the optional
            // update above. Each entry is turned into a SID through the session and appended.
            // Existing entries are kept and duplicates are not filtered. If a conversion fails
            // partway, the users converted before it stay added.
            if ((this.RestrictedUsers?.Length > 0)) {
                if (!model.RDSDefSettings.GetDefDASettings().RestrictDesktopAccess) {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_CANNOT_UPDATE_RESTRICTED_USERS_LIST);
                }

                foreach (var user in this.RestrictedUsers) {
                    var sid = ProcessHelpers.VerifySIDorConvertAccount(conSet, user);
                    model.RDSDefSettings.GetDefDASettings().RestrictedUsers.Add(sid);
                }
            }

            // This runs for every provisioning type, using whatever host name and m_MaxHosts the
            // model holds, including values not touched in this call.
            ProvisioningSettings.ValidatePattern(model.RDSProvisioningSettings.HostName, model.RDSProvisioningSettings.m_MaxHosts);

            // The provider type is copied from the template settings before UpdateNulls runs, and
            // ProviderSettings is tested only afterwards. The order lets UpdateNulls work with the
            // copied provider type.
            model.m_ProviderType = model.TemplateSettings.m_ProviderType;
            model.UpdateNulls();

            // Provider-specific updates run only when the model carries provider settings, and at
            // present only the VCenter branch exists.
            if (model.ProviderSettings != null) {
                this.UpdateProviderSettings(model);
            }

            // The warning text holds a %s placeholder, as the Replace calls below show. Each
            // GetValueOrDefaultOrNull call receives that text together with its own field name,
            // the session and the model's current value.
            var warning = model.GetWarningMsg();
            // The specification overrides all follow the same pattern: the parameter, the model's
            // current value, the session, the shared warning and a field name go to
            // GetValueOrDefaultOrNull.
            model.Specifications.OverrideSize = this.OverrideSize.GetValueOrDefaultOrNull(model.Specifications.OverrideSize, conSet, warning, "OverrideSize");
            model.Specifications.VMSize = this.VMSize.GetValueOrDefaultOrNull(model.Specifications.VMSize, conSet, warning, "VMSize");
            model.Specifications.OverrideStorage =
                this.OverrideStorage.GetValueOrDefaultOrNull(model.Specifications.OverrideStorage, conSet, warning, "OverrideStorage");

            // device case
            if (string.IsNullOrEmpty(this.DeviceName) == false) {
                // A supplied device name builds a new device that replaces the whole stored
                // device. VolumeType and Size are set only when given, but MaximumIOPS and
                // Throughput are copied as they are, null included. A device name alone therefore
                // leaves those limits null on the new device.
                var device = new StorageDevice();
                device.DeviceName = this.DeviceName;
                if (this.VolumeType != null) {
                    device.VolumeType = this.VolumeType.Value;
                }

                if (this.Size != null) {
                    device.Size = this.Size.Value;
                }

                device.MaximumIOPS = this.MaximumIOPS;
                device.Throughput = this.Throughput;

                model.Specifications.StorageDevices = device;
            }

            // OverrideDomainOrgUnit keeps the stored value when it is omitted. A non-empty
            // DomainOrgUnit must first pass SetDomainOU through the session. On failure, the
            // returned error text goes into the exception and the stored OU is left unchanged.
            model.Specifications.OverrideDomainOrgUnit = this.OverrideDomainOrgUnit.GetValueOrDefault(model.Specifications.OverrideDomainOrgUnit);
            if (!string.IsNullOrEmpty(this.DomainOrgUnit)) {
                if (TemplatePreparation.SetDomainOU(conSet, this.DomainOrgUnit, out var error) == false) {
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_ERROR_SETTING_DOMAINORGUNIT, error);
                }

                model.Specifications.DomainOrgUnit = this.DomainOrgUnit;
            }

            // Cluster fields use the shared override helper, so each one is handled the same way
            // as the size and storage overrides above.
            model.Specifications.OverrideCluster = this.OverrideCluster.GetValueOrDefaultOrNull(model.Specifications.OverrideCluster, conSet, warning, "OverrideCluster");
            model.Specifications.ClusterName = this.ClusterName.GetValueOrDefaultOrNull(model.Specifications.ClusterName, conSet, warning, "ClusterName");
            model.Specifications.ClusterId = this.ClusterId.GetValueOrDefaultOrNull(model.Specifications.ClusterId, conSet, warning, "ClusterId");

            model.Specifications.OverrideNetwork = this.OverrideNetwork.GetValueOrDefaultOrNull(model.Specifications.OverrideNetwork, conSet, warning, "OverrideNetwork");
            // Subnet values are applied only when the model already has a Subnet object. If it
            // does not, a supplied id or name causes a single warning with Subnet put in place of
            // %s, and neither value is stored.
            if (model.Specifications.Subnet != null) {
                model.Specifications.Subnet.SubnetId = this.SubnetId.GetValueOrDefaultOrNull(model.Specifications.Subnet.SubnetId, conSet, warning, "SubnetId");
                model.Specifications.Subnet.SubnetName = this.SubnetName.GetValueOrDefaultOrNull(model.Specifications.Subnet.SubnetName, conSet,
                    warning,
                    "SubnetName");
            } else if (!string.IsNullOrEmpty(this.SubnetId) || !string.IsNullOrEmpty(this.SubnetName)) {
                conSet.Log(warning.Replace("%s", "Subnet"), LogLevel.Warning);
            }

            // A non-empty list replaces the stored AWS subnet ids, while an empty list is ignored.
            // If the model has no list, any non-null parameter, even an empty one, logs a warning
            // and is dropped.
            if (model.Specifications.AWSSubnetIds != null) {
                if (AWSSubnetsIds != null && AWSSubnetsIds.Count > 0) {
                    model.Specifications.AWSSubnetIds = AWSSubnetsIds;
                }
            } else if (AWSSubnetsIds != null) {
                conSet.Log(warning.Replace("%s", "AWSSubnetIds"), LogLevel.Warning);
            }

            // The high availability options follow the same helper pattern and are the last fields
            // written before the method reports success.
            model.Specifications.OverrideHighAvailability =
                this.OverrideHighAvailability.GetValueOrDefaultOrNull(model.Specifications.OverrideHighAvailability, conSet, warning,
                    "OverrideHighAvailability");
            model.Specifications.AvailabilityOptions = this.AvailabilityOptions.GetValueOrDefaultOrNull(model.Specifications.AvailabilityOptions,
                conSet, warning, "AvailabilityOptions");
            model.Specifications.AvailabilityPreferredZone =
                this.AvailabilityPreferredZone.GetValueOrDefaultOrNull(model.Specifications.AvailabilityPreferredZone, conSet, warning,
                    "AvailabilityPreferredZone");

            // Success is reported only after every section above has completed. Failures are
            // signalled by exceptions, not by a false return.
            return true;
        }

        /// <summary>
        /// Only VCenter settings are updated. Any other provider settings on the model are left as
        /// they are.
        /// </summary>
        private void UpdateProviderSettings(RDSHostPool model) {
            if (model.ProviderSettings.VCenter != null) {
                this.UpdateVCenterSettings(model);
            }
        }

        /// <summary>
        /// The property pattern checks again that ProviderSettings and its VCenter part are
        /// non-null. The datastore source keeps its stored value when omitted, and a supplied id
        /// array replaces the stored list with a new list copied from it.
        /// </summary>
        private void UpdateVCenterSettings(RDSHostPool model) {
            if (model.ProviderSettings is {VCenter: { }}) {
                model.ProviderSettings.VCenter.DatastoreSource = this.DatastoreSource.GetValueOrDefault(model.ProviderSettings.VCenter.DatastoreSource);
                if (this.DatastoreIDs != null) {
                    model.ProviderSettings.VCenter.DatastoreIDs = this.DatastoreIDs.ToList();
                }
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// The checks run in order and throw on the first failure, with base validation running
        /// only if all of them pass. The comparisons on nullable values evaluate to false when
        /// either side is null, so a check is skipped when its values are missing. For example,
        /// Autoscale with a null MaxServersFromTemplate passes the first two limit checks.
        /// </summary>
        public override bool ValidateInputModel() {
            //validate RDS object of type template
            if (this.Autoscale && this.Template != null && (this.Template.ObjType != TemplateObjType.RDSTemplate)) {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_ONLY_RAS_RDSH_TEMPLATES_CAN_BE_USED);
            }

            // Because the value is unsigned, this check fails only when 0 is supplied explicitly.
            // A null value is not rejected here.
            if (this.Autoscale && this.MaxServersFromTemplate <= 0) {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_VALUE_FOR_MAXSERVERSFROMTEMPLATE);
            }

            // For example, Autoscale true with MaxServersFromTemplate 5 and ServersToAddPerRequest
            // 6 gives 6 > 5 and throws. Unlike UpdateObject's min/max check, this one compares
            // only the supplied parameters, not the model's stored limits.
            if (this.Autoscale && this.ServersToAddPerRequest > this.MaxServersFromTemplate) {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INVALID_VALUES_SERVERSTOADDPERREQUEST_SHOULD_BELESSTHANOREQUALTO, this.ServersToAddPerRequest,
                    this.MaxServersFromTemplate);
            }

            // A template version and a template tag are mutually exclusive ways to pick the
            // template revision. Supplying both is rejected.
            if (this.TemplateVersionId != null && this.TemplateTagId != null) {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_TEMPLATE_VERSIONID_TAGID);
            }

            // A version or tag only makes sense for a known template, so one of TemplateId or the
            // Template object must accompany it.
            if ((this.TemplateVersionId != null || this.TemplateTagId != null) && this.TemplateId == null && this.Template == null) {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_TEMPLATE_MUST_BE_SPECIFIED);
            }

            // The base model's own validation runs last, after the template and autoscale rules
            // here have all passed.
            return base.ValidateInputModel();
        }

        #endregion
    }
}
