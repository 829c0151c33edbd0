/*
 * Builds an AVD host pool from cmdlet or command parameters, either as a new pool (the
 * "NewHostPool" set) or bound to an existing Azure pool (the "ExistingHostPool" set, via AzureId
 * and HostName). ValidateInputModel rejects conflicting template and pool-type combinations.
 * UpdateObject copies the parameters onto an AVDHostPool in stages: identity fields,
 * Configuration, TemplateSettings, ProvisioningSettings with its AutoScale block, then
 * Specifications. Most nullable parameters overwrite a model value only when supplied. A section
 * missing from the model turns related parameters into logged warnings through the session, while
 * true conflicts throw RASOperationException.
 */
using System;
using Parameter = System.Management.Automation.ParameterAttribute;
using Microsoft.CSharp.RuntimeBinder;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.Template;

using Newtonsoft.Json;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    /// <summary>
    /// Parameters without a ParameterSetName belong to every set, so for example Enabled, SiteId
    /// and the template and auto-scale options are accepted by both the new and the existing
    /// variant.
    /// </summary>
    public class NewAVDHostPoolProcModel : ListObjInputModel<AVDHostPool>
    {
        /// <summary>
        /// Backed by the base field m_Name, which UpdateObject copies into model.Name and also
        /// passes to ProvisioningSettings.GetHostName.
        /// </summary>
        [ValidateLength]
        [Parameter(ParameterSetName = "NewHostPool", Mandatory = true, Position = 0)]
        public string Name { get => m_Name; set => m_Name = value; }

        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        /// <summary>
        /// Mandatory in both sets, and written to the model unconditionally.
        /// </summary>
        [Parameter(ParameterSetName = "NewHostPool", Mandatory = true)]
        [Parameter(ParameterSetName = "ExistingHostPool", Mandatory = true)]
        [ValidateRange]
        public uint WorkspaceId { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "NewHostPool")]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "NewHostPool")]
        [ValidateLength(0, 255)]
        public string FriendlyName { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "NewHostPool")]
        [ValidateLength]
        public string ResourceGroup { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "NewHostPool")]
        [ValidateLength]
        public string Location { get; set; }

        /// <summary>
        /// Copied to the model only when non-empty, so the new-pool set leaves any model AzureId
        /// untouched.
        /// </summary>
        [Parameter(ParameterSetName = "ExistingHostPool", Mandatory = true)]
        [ValidateLength]
        public string AzureId { get; set; }

        /// <summary>
        /// Defaults to 50 when omitted, but UpdateObject forces 1 for Personal pools regardless of
        /// this value.
        /// </summary>
        [ValidateRange(1, 999999)]
        [Parameter(ParameterSetName = "NewHostPool", Mandatory = false)]
        public uint LimitHosts { get; set; } = 50;

        /// <summary>
        /// DefaultValueHandling.Include makes Newtonsoft serialize the value even when it is the
        /// enum's default, so a zero-valued member is not dropped from the JSON.
        /// </summary>
        [Parameter(ParameterSetName = "NewHostPool", Mandatory = true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public PoolType PoolType { get; set; }

        [Parameter(ParameterSetName = "NewHostPool", Mandatory = true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public PublishingType PublishingType { get; set; }

        [Parameter(ParameterSetName = "NewHostPool", Mandatory = true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public LoadBalancerType LoadBalancerType { get; set; }

        [Parameter(ParameterSetName = "NewHostPool", Mandatory = false)]
        public bool PowerOnHost { get; set; }

        [Parameter(Mandatory = false)]
        public bool ValidationEnvironment { get; set; }

        /// <summary>
        /// Nullable so that, when it is not supplied (it is mandatory only in the new-pool set),
        /// the model's existing ProvisioningType is kept.
        /// </summary>
        [Parameter(ParameterSetName = "NewHostPool", Mandatory = true)]
        public ProvisioningType? ProvisioningType { get; set; } = null;

        /// <summary>
        /// With TemplateVersionId and TemplateTagId this feeds TemplateSettings.UpdateSettings.
        /// ValidateInputModel requires TemplateId whenever either of the other two is given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? TemplateId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? TemplateVersionId { get; set; }

        /// <summary>
        /// Limited to 1..3 and mutually exclusive with TemplateVersionId.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 3)]
        public uint? TemplateTagId { get; set; }

        /// <summary>
        /// MaxHosts, PreCreatedHosts, Duration and HostsToCreate are each passed through
        /// GetValueOrDefaultOrNull together with the model's current value, the session and the
        /// warning text.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint? MaxHosts { get; set; }

        [Parameter(Mandatory = false)]
        public uint? PreCreatedHosts { get; set; }

        [Parameter(Mandatory = false)]
        public uint? Duration { get; set; }

        [Parameter(Mandatory = false)]
        public uint? HostsToCreate { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AutoScaleEnabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public uint? MinServersFromTemplate { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public uint? MaxServersFromTemplate { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? WorkloadThreshold { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ServersToAddPerRequest { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 100)]
        public uint? WorkLoadDrain { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(0, 28800)]
        public uint? DrainRemainsBelowSec { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RemoveServersAfterDrainAndPowerOff { get; set; }

        [Parameter(ParameterSetName = "NewHostPool", Mandatory = false)]
        [Parameter(ParameterSetName = "ExistingHostPool", Mandatory = true)]
        [ValidateLength]
        public string HostName { get; set; }

        /// <summary>
        /// Not nullable, so when ProvisioningSettings exists the model receives this value even if
        /// the parameter was omitted.
        /// </summary>
        [Parameter(Mandatory = false)]
        public DefaultPowerState DefaultPowerState { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OverrideSize { get; set; }
        [Parameter(Mandatory = false)]
        public string VMSize { get; set; }
        [Parameter(Mandatory = false)]
        public bool? OverrideDomainOrgUnit { get; set; }
        [ValidateLength]
        [Parameter(Mandatory = false)]
        public string DomainOrgUnit { get; set; }
        /// <summary>
        /// These three availability parameters are written to Specifications unconditionally, so
        /// omitting them resets the model to false and the enum defaults.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool OverrideHighAvailability { get; set; }
        [Parameter(Mandatory = false)]
        public HighAvailability AvailabilityOptions { get; set; }
        [Parameter(Mandatory = false)]
        public PreferredZone AvailabilityPreferredZone { get; set; }

        public override string DefaultParameterSetName() => "NewHostPool";

        /// <summary>
        /// Clears the base m_Install flag for every instance, including
        /// ExistingAVDHostPoolProcModel.
        /// </summary>
        public NewAVDHostPoolProcModel() : base() => m_Install = false;

        /// <summary>
        /// Returns false only for a null model. Otherwise it either finishes every stage and
        /// returns true or throws partway, after earlier stages have already modified the model.
        /// </summary>
        public override bool UpdateObject(AVDHostPool model)
        {
            if (model == null) return false;

            // Update model
            model.Name = m_Name;
            model.ResourceGroup = ResourceGroup;
            model.Location = Location;
            model.WorkspaceId = WorkspaceId;
            model.Enabled = Enabled;
            // A non-null check rather than an emptiness check, so an explicit empty string does
            // overwrite Description or FriendlyName.
            if (Description != null) model.Description = Description;
            if (FriendlyName != null) model.FriendlyName = FriendlyName;
            if (!string.IsNullOrEmpty(AzureId)) model.AzureId = AzureId;

            // Update provisioning type, if this is valid value
            if (ProvisioningType != null) model.Configuration.ProvisioningType = (ProvisioningType)ProvisioningType;
            // Update PoolType
            model.Configuration.PoolType = PoolType;

            // Update nulled properties
            model.UpdateNulls();

            // Set LimitHosts property depending of the PoolType
            if (model.Configuration.PoolType == PoolType.Personal) model.Configuration.LimitHosts = 1u;
            else model.Configuration.LimitHosts = LimitHosts;

            // Update PublishingType
            model.Configuration.PublishingType = PublishingType;
            // Update LoadBalancerType
            model.Configuration.LoadBalancerType = LoadBalancerType;
            // PowerOnHost and ValidationEnvironment are plain bools and are always overwritten.
            model.Configuration.PowerOnHost = PowerOnHost;
            model.Configuration.ValidationEnvironment = ValidationEnvironment;

            // Validate property Configuration.PoolType vs Configuration.LoadBalancerType
            if (model.Configuration.PoolType.Equals(PoolType.Personal) && !model.Configuration.LoadBalancerType.Equals(LoadBalancerType.Persistent))
            {
                // Example: PoolType Personal with LoadBalancerType other than Persistent fails
                // here, after the Configuration fields above have already been assigned.
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_WRONG_LOADBALANCER_PERSISTENT);
            }

            // Session used for warning logs and handed to the GetValueOrDefaultOrNull and template
            // lookups below.
            IRemoteSettings settings = ParentProcess.GetSession();

            // The warning text contains "%s", which is replaced with the name of the section that
            // could not take the supplied values.
            string warnMsg = model.GetWarningMsg();
            
            // Validate and Update Template Settings
            if (TemplateId != null || TemplateVersionId != null || TemplateTagId != null)
            {
                // Update TemplateSettings Property
                if (model.TemplateSettings != null)
                    model.TemplateSettings.UpdateSettings(TemplateObjType.AVDTemplate, TemplateId, TemplateVersionId, TemplateTagId, ParentProcess.GetSession());
                else settings.Log(warnMsg.Replace("%s", "Template Settings Properties"), LogLevel.Warning);
            }

            // Example: passing only RemoveServersAfterDrainAndPowerOff sets both flags; passing
            // only HostName sets just the provisioning flag. They decide which warning is logged
            // when a section is null.
            bool isAutoScaleProperty = AutoScaleEnabled != null || RemoveServersAfterDrainAndPowerOff != null;
            bool isProvisioningProperty = isAutoScaleProperty || !string.IsNullOrEmpty(HostName) || OverrideSize != null;

            // Validate and Update Provisioning Settings
            if (model.ProvisioningSettings != null)
            {
                // Update HostName
                model.ProvisioningSettings.HostName = ProvisioningSettings.GetHostName(Name, HostName);
                // Written without checking whether the parameter was supplied, unlike the optional
                // counts below.
                model.ProvisioningSettings.DefaultPowerState = DefaultPowerState;

                // Updates IF provided
                model.ProvisioningSettings.MaxHosts =  MaxHosts.GetValueOrDefaultOrNull(model.ProvisioningSettings.MaxHosts, settings, warnMsg, "MaxHosts");
                model.ProvisioningSettings.PreCreatedHosts = PreCreatedHosts.GetValueOrDefaultOrNull(model.ProvisioningSettings.PreCreatedHosts, settings, warnMsg, "PreCreatedHosts");
                model.ProvisioningSettings.Duration = Duration.GetValueOrDefaultOrNull(model.ProvisioningSettings.Duration, settings, warnMsg, "Duration");
                model.ProvisioningSettings.HostsToCreate = HostsToCreate.GetValueOrDefaultOrNull(model.ProvisioningSettings.HostsToCreate, settings, warnMsg, "HostsToCreate");

                // Validate and Update AutoScale Settings
                if (model.ProvisioningSettings.AutoScale != null)
                {
                    // Update TemplateSettings
                    model.TemplateSettings.TemplateId = TemplateId ?? model.TemplateSettings.TemplateId;
                    // TemplateSettings is dereferenced here without a null check, so this branch
                    // relies on TemplateSettings existing whenever AutoScale does.
                    if (TemplateVersionId != null)
                        model.TemplateSettings.TemplateVersionId = TemplateVersionId.Value;
                    // Update AutoScale Properties
                    model.ProvisioningSettings.AutoScale.AutoScaleEnabled = AutoScaleEnabled ?? model.ProvisioningSettings.AutoScale.AutoScaleEnabled;
                    // Min and max are merged with the model's values before they are compared.
                    model.ProvisioningSettings.AutoScale.MinServersFromTemplate = MinServersFromTemplate ?? model.ProvisioningSettings.AutoScale.MinServersFromTemplate;
                    model.ProvisioningSettings.AutoScale.MaxServersFromTemplate = MaxServersFromTemplate ?? model.ProvisioningSettings.AutoScale.MaxServersFromTemplate;
                    // Validate Properties
                    if (model.ProvisioningSettings.AutoScale.MinServersFromTemplate > model.ProvisioningSettings.AutoScale.MaxServersFromTemplate)
                    {
                        // Example: model MaxServersFromTemplate 5 and a supplied
                        // MinServersFromTemplate of 10 gives 10 > 5, which throws even though
                        // MaxServersFromTemplate was not passed.
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MINSERVERSFROMTEMPLATEISBIGGERTHENMAX);
                    }
                    // The remaining auto-scale values fall back to the model's current values
                    // through ??, so only supplied parameters change anything.
                    model.ProvisioningSettings.AutoScale.WorkloadThreshold = WorkloadThreshold ?? model.ProvisioningSettings.AutoScale.WorkloadThreshold;
                    model.ProvisioningSettings.AutoScale.ServersToAddPerRequest = ServersToAddPerRequest ?? model.ProvisioningSettings.AutoScale.ServersToAddPerRequest;
                    model.ProvisioningSettings.AutoScale.WorkLoadDrain = WorkLoadDrain ?? model.ProvisioningSettings.AutoScale.WorkLoadDrain;
                    model.ProvisioningSettings.AutoScale.DrainRemainsBelowSec = DrainRemainsBelowSec ?? model.ProvisioningSettings.AutoScale.DrainRemainsBelowSec;
                    model.ProvisioningSettings.AutoScale.RemoveServersAfterDrainAndPowerOff = RemoveServersAfterDrainAndPowerOff ?? model.ProvisioningSettings.AutoScale.RemoveServersAfterDrainAndPowerOff;
                }
                else if (isAutoScaleProperty) settings.Log(warnMsg.Replace("%s", "AutoScale Properties"), LogLevel.Warning);
            }
            else if (isProvisioningProperty) settings.Log(warnMsg.Replace("%s", "Provisioning Settings Properties"), LogLevel.Warning);
            
            // Checks the final host name against a count: AutoScale.MaxServersFromTemplate when
            // AutoScale exists, otherwise ProvisioningSettings.MaxHosts.
            if (model.ProvisioningSettings != null) ProvisioningSettings.ValidatePattern(model.ProvisioningSettings.HostName, (model.ProvisioningSettings.AutoScale == null ? model.ProvisioningSettings.MaxHosts : model.ProvisioningSettings.AutoScale.MaxServersFromTemplate).Value);

            // Update Specifications
            model.Specifications.OverrideDomainOrgUnit = OverrideDomainOrgUnit ?? model.Specifications.OverrideDomainOrgUnit;
            // A domain OU is applied only when non-empty and only after
            // TemplatePreparation.SetDomainOU succeeds; on failure the errorIP out value is put
            // into the exception parameters.
            if (!string.IsNullOrEmpty(DomainOrgUnit))
            {
                if (!TemplatePreparation.SetDomainOU(ParentProcess.GetSession(), DomainOrgUnit, out var errorIP))
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ERROR_SETTING_DOMAINORGUNIT, new object[] { errorIP });
                model.Specifications.DomainOrgUnit = DomainOrgUnit;
            }
            // Uses the same supplied-or-current merge as the provisioning counts.
            model.Specifications.OverrideSize = OverrideSize.GetValueOrDefaultOrNull(model.Specifications.OverrideSize, settings, warnMsg, "OverrideSize");
            if (!string.IsNullOrWhiteSpace(VMSize))
            {
                // A zero TemplateId means no template, so a supplied VMSize is skipped with a
                // warning rather than rejected.
                if (model.TemplateSettings.TemplateId != 0)
                {
                    // The size is resolved through GetVMSizeFromTemplate; a null result leaves
                    // VMSizeInfo unchanged and only logs a warning.
                    var vSize = model.GetVMSizeFromTemplate(settings, VMSize);
                    if (vSize != null)
                        model.Specifications.VMSizeInfo = vSize;
                    else settings.Log($"VM Size has been passed but has not been set.", LogLevel.Warning);
                }
                else settings.Log($"VM Size has been skipped. Template specified not found.", LogLevel.Warning);
            }
            
            model.Specifications.OverrideHighAvailability = OverrideHighAvailability;
            model.Specifications.AvailabilityOptions = AvailabilityOptions;
            model.Specifications.AvailabilityPreferredZone = AvailabilityPreferredZone;

            return true;
        }

        /// <summary>
        /// Example: TemplateVersionId 2 with TemplateTagId 1 fails the first check; TemplateTagId 1
        /// without TemplateId fails the second; a Personal pool with RemoteApp publishing fails the
        /// third. Only after all three pass are the base checks run.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if ((TemplateVersionId != null) && (TemplateTagId != null)) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_TEMPLATE_VERSIONID_TAGID);
            if ((TemplateVersionId != null || TemplateTagId != null) && TemplateId == null) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PARAMETER_TEMPLATE_MUST_BE_SPECIFIED);
            if (PoolType == PoolType.Personal && PublishingType == PublishingType.RemoteApp) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_POOL_AND_PUBLISHING_TYPE);

            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// Reuses all parameters and UpdateObject logic, and differs only in selecting
    /// "ExistingHostPool" as the default parameter set.
    /// </summary>
    public class ExistingAVDHostPoolProcModel : NewAVDHostPoolProcModel { public override string DefaultParameterSetName() => "ExistingHostPool"; }

    /// <summary>
    /// Binds NewAVDHostPoolProcModel to the AVDHostPool object type through the NewListObjProc
    /// base, which supplies the processing flow.
    /// </summary>
    public class NewAVDHostPoolProc : NewListObjProc<NewAVDHostPoolProcModel, AVDHostPool>
    {
        public NewAVDHostPoolProc(IContext context) : base(context, RASObject.AVDHostPool) { }
    }
}
