/*
 * Creates a VDI host pool from command input. NewVDIHostPoolProc binds the input model to the
 * VDIHostPool object type. The model first rejects a template version and a tag given together.
 * Then UpdateObject fills a VDIHostPool in this order: identity fields, template settings,
 * provisioning counts and their checks, provider type, vCenter datastore settings, and finally the
 * specification overrides. Nullable inputs left unset keep the value already on the model. Several
 * override fields go through GetValueOrDefaultOrNull together with the session, a shared warning
 * message and the parameter name.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
	public class NewVDIHostPoolProcModel : ListObjInputModel<VDIHostPool>
	{
		public NewVDIHostPoolProcModel()
		{
			// New pools start with m_Install off, and nothing in this model sets it again.
			m_Install = false;
		}

		[Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
		[ValidateLength]
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		[Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
		[ValidateRange]
		public uint SiteId
		{
			get
			{
				return m_SiteId;
			}
			set
			{
				m_SiteId = value;
			}
		}
		[Parameter(Mandatory = false)]
		[ValidateDescription]
		public string Description { get; set; }

		[Parameter(Mandatory = false)]
		public bool Enabled { get; set; }

		[Parameter(Mandatory = true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public ProvisioningType ProvisioningType { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
		public uint TemplateId { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
		public uint? TemplateVersionId { get; set; }
        /// <summary>
        /// Accepts only 1 to 3, and ValidateInputModel rejects it when TemplateVersionId is also
        /// set.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 3)]
        public uint? TemplateTagId { get; set; }
		[Parameter(Mandatory = false)]
		public uint? MaxHosts { get; set; }
		[Parameter(Mandatory = false)]
		public uint? PreCreatedHosts { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateLength]
		public string HostName { get; set; }
		/// <summary>
		/// Defaults to PoweredOn, and UpdateObject copies it unconditionally, so leaving it out
		/// still gives the pool PoweredOn.
		/// </summary>
		[Parameter(Mandatory = false)]
		public DefaultPowerState DefaultPowerState { get; set; } = DefaultPowerState.PoweredOn;
		[Parameter(Mandatory = false)]
		public uint? Duration { get; set; }
		[Parameter(Mandatory = false)]
		public uint? HostsToCreate { get; set; }

		[Parameter(Mandatory = false)]
		public DatastoreSourceType? DatastoreSource { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateNotNull]
		public string[] DatastoreIDs { get; set; }

		[Parameter(Mandatory = false)]
		public bool? OverrideStorage { get; set; }
		[Parameter(Mandatory = false)]
		public bool? OverrideSize { get; set; }
		[Parameter(Mandatory = false)]
		public string VMSize { get; set; }

		[Parameter(Mandatory = false)]
		[ValidateLength]
		public string DeviceName { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateNotNull]
		public VolumeType? VolumeType { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateRange]
		public uint? Size { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateRange]
		public ulong? MaximumIOPS { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateRange]
		public ulong? Throughput { get; set; }

		[Parameter(Mandatory = false)]
		public bool? OverrideDomainOrgUnit { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateLength]
		public string DomainOrgUnit { get; set; }

		[Parameter(Mandatory = false)]
		public bool? OverrideCluster { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateLength]
		public string ClusterName { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateLength]
		public string ClusterId { get; set; }

		[Parameter(Mandatory = false)]
		public bool? OverrideNetwork { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateLength]
		public string SubnetId { get; set; }
		[Parameter(Mandatory = false)]
        [ValidateLength]
		public string SubnetName { get; set; }
		[Parameter(Mandatory = false)]
		public List<string> AWSSubnetsIds { get; set; }

		[Parameter(Mandatory = false)]
		public bool? OverrideHighAvailability { get; set; }
		[Parameter(Mandatory = false)]
		public HighAvailability? AvailabilityOptions { get; set; }
		[Parameter(Mandatory = false)]
		public PreferredZone? AvailabilityPreferredZone { get; set; }

        public override string DefaultParameterSetName()
		{
			return "Name";
		}

		public override bool UpdateObject(VDIHostPool model)
		{
			// A null model is reported as false with no changes made; every other path either
			// returns true or throws.
			if (model == null) return false;

			model.Name = Name;
			model.Description = Description;
			// Name, Description and Enabled are overwritten unconditionally. Enabled is a plain
			// bool with no initializer, so leaving it unset writes false.
			model.Enabled = Enabled;

			IRemoteSettings serverSettings = ParentProcess.GetSession();

			model.ProvisioningType = ProvisioningType;
			// Template settings are resolved only for template provisioning. Other types keep
			// whatever model.Template already holds, and that value is still used for the provider
			// type further down.
			if (ProvisioningType == ProvisioningType.Template)
			model.Template.UpdateSettings(TemplateObjType.VDITemplate, TemplateId,
													TemplateVersionId, TemplateTagId,
													serverSettings);

			// default values of model fields
			model.Provisioning.MaxHosts = MaxHosts ?? model.Provisioning.MaxHosts;
			// Each ?? keeps the model's existing count when the input was not supplied. As a
			// result, the checks below compare the merged values, not only the inputs.
			model.Provisioning.PreCreatedHosts = PreCreatedHosts ?? model.Provisioning.PreCreatedHosts;
			// The host name comes from the pool name and the optional HostName input, and
			// ValidatePattern later checks it against MaxHosts.
			model.Provisioning.HostName = ProvisioningSettings.GetHostName(Name, HostName);
			model.Provisioning.DefaultPowerState = DefaultPowerState;
			model.Provisioning.Duration = Duration ?? model.Provisioning.Duration;
			model.Provisioning.HostsToCreate = HostsToCreate ?? model.Provisioning.HostsToCreate;

			// validation
			if (model.Provisioning.MaxHosts < model.Provisioning.PreCreatedHosts)
				throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_NUMBER_OF_HOSTS_SHOULD_BE_NOT_LESS,
														    model.Provisioning.MaxHosts, model.Provisioning.PreCreatedHosts);
			// Both checks require MaxHosts to be at least the other count. For example, MaxHosts 5
			// with PreCreatedHosts 8 throws with parameters 5 and 8, while 5 and 5 passes.
			if (model.Provisioning.MaxHosts < model.Provisioning.HostsToCreate)
				throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_NUMBER_OF_HOSTS_SHOULD_BE_NOT_LESS,
															model.Provisioning.MaxHosts, model.Provisioning.HostsToCreate);
			// This runs only once HostName and MaxHosts hold their final values.
			ProvisioningSettings.ValidatePattern(model.Provisioning.HostName, model.Provisioning.MaxHosts);

			// The provider type is copied from the template after the template settings above have
			// been applied, and before UpdateNulls and the provider settings step.
			model.m_ProviderType = model.Template.m_ProviderType;
			model.UpdateNulls();

			// Only vCenter provider settings are handled here; any other provider settings stay as
			// they are.
			if (model.ProviderSettings != null)
				UpdateProviderSettings(model);

			// input override fields
			var warningMsg = model.GetWarningMsg();
			// The warning text is fetched once and shared by every override field below. Each call
			// receives the input, the model's current value, the session and the parameter name.
			model.Specifications.OverrideSize = OverrideSize.GetValueOrDefaultOrNull(model.Specifications.OverrideSize, serverSettings, warningMsg, nameof(OverrideSize));
			model.Specifications.VMSize = VMSize.GetValueOrDefaultOrNull(model.Specifications.VMSize, serverSettings, warningMsg, nameof(VMSize));

			model.Specifications.OverrideStorage = OverrideStorage.GetValueOrDefaultOrNull(model.Specifications.OverrideStorage, serverSettings, warningMsg, nameof(OverrideStorage));
			// A storage device is built only when DeviceName is given, and it replaces
			// model.Specifications.StorageDevices. VolumeType and Size are copied only when
			// supplied, while MaximumIOPS and Throughput are copied even when they are null.
			if (!string.IsNullOrEmpty(DeviceName))
			{
				var device = new StorageDevice();
				device.DeviceName = DeviceName;
				if (VolumeType != null)
					device.VolumeType = (VolumeType)VolumeType;
				if (Size != null)
					device.Size = (uint)Size;
				device.MaximumIOPS = MaximumIOPS;
				device.Throughput = Throughput;
				model.Specifications.StorageDevices = device;
			}

			// Unlike its neighbours, this flag uses a plain ??, so a null input keeps the model's
			// value and skips the warning path.
			model.Specifications.OverrideDomainOrgUnit = OverrideDomainOrgUnit ?? model.Specifications.OverrideDomainOrgUnit;
			if (!string.IsNullOrEmpty(DomainOrgUnit))
			{
				// The organizational unit is first checked through the session. If that fails, the
				// error text goes into the exception and the model keeps its old DomainOrgUnit.
				if (!TemplatePreparation.SetDomainOU(ParentProcess.GetSession(), DomainOrgUnit, out string error1))
					throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ERROR_SETTING_DOMAINORGUNIT, error1);

				model.Specifications.DomainOrgUnit = DomainOrgUnit;
			}
            
			model.Specifications.OverrideCluster = OverrideCluster.GetValueOrDefaultOrNull(model.Specifications.OverrideCluster, serverSettings, warningMsg, nameof(OverrideCluster));
			model.Specifications.ClusterName = ClusterName.GetValueOrDefaultOrNull(model.Specifications.ClusterName, serverSettings, warningMsg, nameof(ClusterName));
			model.Specifications.ClusterId = ClusterId.GetValueOrDefaultOrNull(model.Specifications.ClusterId, serverSettings, warningMsg, nameof(ClusterId));

			model.Specifications.OverrideNetwork = OverrideNetwork.GetValueOrDefaultOrNull(model.Specifications.OverrideNetwork, serverSettings, warningMsg, nameof(OverrideNetwork));
			// Subnet fields apply only when the model already has a Subnet object. Otherwise, a
			// supplied SubnetId or SubnetName is dropped and a warning is logged, with %s in the
			// message replaced by Subnet.
			if (model.Specifications.Subnet != null) // singleSubnetSettings
			{
				model.Specifications.Subnet.SubnetId = SubnetId.GetValueOrDefaultOrNull(model.Specifications.Subnet.SubnetId, serverSettings, warningMsg, nameof(SubnetId));
				model.Specifications.Subnet.SubnetName = SubnetName.GetValueOrDefaultOrNull(model.Specifications.Subnet.SubnetName, serverSettings, warningMsg, nameof(SubnetName));
			}
			else if (!string.IsNullOrEmpty(SubnetId) || !string.IsNullOrEmpty(SubnetName))
			{
				serverSettings.Log(warningMsg.Replace("%s", "Subnet"), LogLevel.Warning);
			}
			if (model.Specifications.AWSSubnetIds != null) // multipleSubnetSettings
			{
				// A null or empty input list leaves the model's AWS subnet list unchanged.
				if(AWSSubnetsIds != null && AWSSubnetsIds.Any())
					model.Specifications.AWSSubnetIds = AWSSubnetsIds;
			}
			else if (AWSSubnetsIds != null)
			{
				// When the model has no AWS subnet list, any non-null input list triggers this
				// warning, even an empty one.
				serverSettings.Log(warningMsg.Replace("%s", "AWSSubnetIds"), LogLevel.Warning);
			}

			model.Specifications.OverrideHighAvailability = OverrideHighAvailability.GetValueOrDefaultOrNull(model.Specifications.OverrideHighAvailability, serverSettings, warningMsg, nameof(OverrideHighAvailability));
			model.Specifications.AvailabilityOptions = AvailabilityOptions.GetValueOrDefaultOrNull(model.Specifications.AvailabilityOptions, serverSettings, warningMsg, nameof(AvailabilityOptions));
			model.Specifications.AvailabilityPreferredZone = AvailabilityPreferredZone.GetValueOrDefaultOrNull(model.Specifications.AvailabilityPreferredZone, serverSettings, warningMsg, nameof(AvailabilityPreferredZone));

			return true;
		}
		
		/// <summary>
		/// Only vCenter settings get datastore changes; other providers are left untouched.
		/// </summary>
		private void UpdateProviderSettings(VDIHostPool model)
		{
			if (model.ProviderSettings.VCenter != null)
				UpdateVCenterSettings(model);
		}
		private void UpdateVCenterSettings(VDIHostPool model)
		{
			if (model.ProviderSettings != null && model.ProviderSettings.VCenter != null)
			{
				// An unset DatastoreSource keeps the current value. DatastoreIDs, when given,
				// replace the existing list with a new List built from the array.
				model.ProviderSettings.VCenter.DatastoreSource = DatastoreSource ?? model.ProviderSettings.VCenter.DatastoreSource;
				
				if(DatastoreIDs != null)
					model.ProviderSettings.VCenter.DatastoreIDs = DatastoreIDs.ToList();
			}
		}
        public override bool ValidateInputModel()
        {
            // A template version and a tag are mutually exclusive, and supplying both throws
            // before base validation runs.
            if(TemplateVersionId != null && TemplateTagId != null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_TEMPLATE_VERSIONID_TAGID);

            return base.ValidateInputModel();
        }
    }

	[SignalRCommand("New", "VDIHostPool", typeof(NewVDIHostPoolProc), typeof(NewVDIHostPoolProcModel), APIVersion.v5)]
	public class NewVDIHostPoolProc : NewListObjProc<NewVDIHostPoolProcModel, VDIHostPool>
	{ 
		/// <summary>
		/// The base process receives RASObject.VDIHostPool as the kind of object it creates.
		/// </summary>
		public NewVDIHostPoolProc(IContext context) : base(context, RASObject.VDIHostPool) { }
	}
}
