/*
 * Models a provisioning template and its nested settings groups, and moves them to and from an XML
 * node with one Serialize routine per class, which reads into the object when bLoad is true and
 * writes from it otherwise. Template.Serialize reads ProviderType first and, on load, pushes
 * ObjType down into the Advanced and internal groups, because those groups choose their fields by
 * whether the template is an AVD template. UpdateNulls then sets settings groups that do not fit
 * the object type or provider to null, and Serialize skips null groups through its ?. calls.
 * Values kept as raw strings or a uint marker are exposed through nullable or enum-parsing
 * properties.
 */
#pragma warning disable S3776

namespace RASAdminEngine.Core.OutputModels.Template
{
	using RASAdminEngine.Core;
	using RASAdminEngine.Core.Attributes;
	using RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings;
	using RASAdminEngine.Core.OutputModels.ImagesOptimization;
	using RASAdminEngine.Core.OutputModels.Provider;
	using RASAdminEngine.Core.Process;
	using System.Collections.Generic;
	using System.Security;
	using System.Security.Authentication;
	using System.Text.RegularExpressions;
	using System.Xml;
	/// <summary>
	/// Holds the template fields, the settings groups created by the constructors, and the routines
	/// that prune those groups and serialize them.
	/// </summary>
	public class Template : RASListObj
	{
		/// <summary>
		/// Raw clone method value, with uint.MaxValue meaning "none". Serialize reads and writes
		/// this field directly, and the CloneMethod property maps the marker to and from null.
		/// </summary>
		internal uint m_CloneMethod;
		[FormatTableView(3, 12)]
		public TemplateObjType ObjType { get; internal set; }
		[FormatTableView(2, 24)]
		public string Name { get => base.m_Name; internal set => base.m_Name = value; }
		[FormatTableView(0, 8)]
		public uint SiteId { get => m_SiteId; internal set => m_SiteId = value; }
		[FormatTableView(4, 24)]
		public string Description { get; internal set; }
		[FormatTableView(5, 8)]
		public uint ProviderId { get; internal set; }
		public HostSessionType TemplateType { get; internal set; }
		public string VMId { get; internal set; }
		public CloneMethod? CloneMethod
		{
			// For example, a stored 1 reads back as (CloneMethod)1, uint.MaxValue reads back as
			// null, and setting null stores uint.MaxValue again.
			get => m_CloneMethod != uint.MaxValue ? (CloneMethod?)m_CloneMethod : null;
			internal set { m_CloneMethod = !value.HasValue ? uint.MaxValue : (uint)value.Value; }
		}

		public TemplateAdvanced Advanced { get; internal set; }
		public TemplatePreparation Preparation { get; internal set; }
		/// <summary>
		/// InheritDefaultOptimizationSettings and Optimization both forward to m_Optimization, the
		/// object that Serialize writes as one unit, so both depend on it being non-null.
		/// </summary>
		public bool? InheritDefaultOptimizationSettings { get => m_Optimization.UseDefOptSett; internal set => m_Optimization.UseDefOptSett = value; }
		public ImageOptimization Optimization { get => m_Optimization.ImageOptimization; internal set => m_Optimization.ImageOptimization = value; }
		private Optimization m_Optimization { get; set; }
		public TemplateLicense LicenseKeys { get; internal set; }
		/// <summary>
		/// Read first in Serialize and used by UpdateNulls to decide which provider-specific groups
		/// to keep.
		/// </summary>
		internal ProviderMajorType ProviderType { get; set; }
		public string AzureId { get; internal set; }
		public TemplateDistribution Distribution { get; internal set; }
		public TemplateSecurity Security { get; internal set; }
		/// <summary>
		/// LocalAdminPassword, LocalAdminUsername, AzureId and ImageSourceType are serialized only
		/// for AVD templates.
		/// </summary>
		internal string LocalAdminPassword { get; set; }
		internal string LocalAdminUsername { get; set; }
		internal ImageSourceType ImageSourceType { get; set; }

		/// <summary>
		/// VersionTags and InternalSettings are created by both constructors and serialized without
		/// a null check.
		/// </summary>
		internal VersionTags VersionTags { get; set; }
		internal TemplateINTERNAL InternalSettings { get; set; }


		internal const string FakeUnitTestName = "FAKE-VDI-TEMPLATE";
		/// <summary>
		/// Creates every settings group so that Serialize and UpdateNulls can run on a new object.
		/// ObjType keeps its default value here.
		/// </summary>
		public Template()
		{
			Advanced = new TemplateAdvanced();
			Distribution = new TemplateDistribution();
			Preparation = new TemplatePreparation();
			m_Optimization = new Optimization();
			LicenseKeys = new TemplateLicense();
			VersionTags = new VersionTags();
			InternalSettings = new TemplateINTERNAL();
			Security = new TemplateSecurity();
		}
		/// <summary>
		/// Same as the parameterless constructor, but ObjType takes the numeric value of rasObject
		/// through the enum cast, and GetDBTableID returns that number.
		/// </summary>
		public Template(RASObject rasObject)
		{
			ObjType = (TemplateObjType)rasObject;
			Advanced = new TemplateAdvanced();
			Distribution = new TemplateDistribution();
			Preparation = new TemplatePreparation();
			m_Optimization = new Optimization();
			LicenseKeys = new TemplateLicense();
			VersionTags = new VersionTags();
			InternalSettings = new TemplateINTERNAL();
			Security = new TemplateSecurity();
		}
		internal override uint GetDBTableID()
		{
			// The table ID is the numeric value of ObjType, so each template object type gives its
			// own ID.
			return (uint)ObjType;
		}
		internal override string GetObjectTableDesc()
		{
			return "RAS Template";
		}
		internal override void LoadOverriddenSetings(IRemoteSettings session)
		{
			//Nothing to load.

		}
		internal override string GetWarningMsg()
		{
			// ObjType and ProviderType are filled in now, while the literal %s stays in the string
			// for the caller to replace.
			return $"%s settings are not supported by the Template of ObjType: {ObjType} having ProviderType: {ProviderType}.";
		}
		/// <summary>
		/// Accepts names made only of ASCII letters, digits and hyphens, but rejects names that are
		/// all digits. "Win10-Pool" passes, "12345" fails the first test and "a_b" fails the
		/// second. An empty name fails because both patterns need at least one character, and a
		/// null name makes Regex.IsMatch throw.
		/// </summary>
		internal static bool VerifyTemplateName(string name)
		{
			if(Regex.IsMatch(name, "^[0-9]+$"))
			{
				return false;
			}
			return Regex.IsMatch(name, "^[a-zA-Z0-9-]+$");
		}

		/// <summary>
		/// Sets groups that do not apply to this template to null. The result depends on ObjType,
		/// TemplateType and ProviderType already being set, for example by Serialize.
		/// </summary>
		internal override void UpdateNulls()
		{
			// AVD templates carry no clone method or license keys. A multi-session AVD template
			// also drops UWPApps, which requires Optimization to be non-null.
			if(ObjType == TemplateObjType.AVDTemplate)
			{
				CloneMethod = null;
				LicenseKeys = null;
				if(TemplateType == HostSessionType.MultiSession)
				{
					Optimization.UWPApps = null;
				}
			}
			// Advanced is dropped only when every subgroup was pruned for this provider. For
			// example, with an AVD provider only Azure survives, so Advanced is kept.
			if(Advanced != null && Advanced.UpdateNullsAndReturnIfAllNull(ProviderType))
			{
				Advanced = null;
			}
			// Distribution is kept only for VMware vCenter and ESXi providers.
			if(!(ProviderType == ProviderMajorType.VMwarevCenter || ProviderType == ProviderMajorType.VMwareESXi))
			{
				Distribution = null;
			}
			// Security is kept for AVD templates and for the Azure provider.
			if(!(ObjType == TemplateObjType.AVDTemplate || ProviderType == ProviderMajorType.Azure))
			{
				Security = null;
			}
		}
		/// <summary>
		/// Copies ObjType into the groups whose Serialize branches on it. This must run before
		/// those groups serialize, which is why Template.Serialize calls it right after reading
		/// ProviderType on load.
		/// </summary>
		internal void SetInternalTypes()
		{
			if (Advanced != null) Advanced.m_ObjType = ObjType;
			InternalSettings.m_ObjType = ObjType;
		}
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// ObjType itself is not read here, so on load it must already come from the
			// constructor.
			ProviderType = RASSerialize.Property(ProviderType, bLoad, ref parentNode, "ProviderType", false);
			if(bLoad)
			{
				SetInternalTypes();
			}
			Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
			SiteId = RASSerialize.Property(SiteId, bLoad, ref parentNode, "SiteID");
			Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Desc");
			ProviderId = RASSerialize.Property(ProviderId, bLoad, ref parentNode, "HstID");
			TemplateType = RASSerialize.Property(TemplateType, bLoad, ref parentNode, "TemplType");
			VMId = RASSerialize.Property(VMId, bLoad, ref parentNode, "ProvID");
			// Non-AVD templates carry the LinkedClone value. For AVD templates nothing is read,
			// and loading sets the marker so that CloneMethod returns null.
			if(ObjType != TemplateObjType.AVDTemplate)
			{
				m_CloneMethod = RASSerialize.Property(m_CloneMethod, bLoad, ref parentNode, "LinkedClone");
			}
			else if(bLoad)
			{
				m_CloneMethod = uint.MaxValue;
			}
			// Groups set to null by UpdateNulls are skipped. Preparation, m_Optimization,
			// VersionTags and InternalSettings are called without a check.
			Advanced?.Serialize(bLoad, ref parentNode);
			Distribution?.Serialize(bLoad, ref parentNode);
			Preparation.Serialize(bLoad, ref parentNode);
			m_Optimization.Serialize(bLoad, ref parentNode);
			LicenseKeys?.Serialize(bLoad, ref parentNode);
			Security?.Serialize(bLoad, ref parentNode);
			if(ObjType == TemplateObjType.AVDTemplate)
			{
				LocalAdminPassword = RASSerialize.Property(LocalAdminPassword, bLoad, ref parentNode, "LocalAdminPassword");
				LocalAdminUsername = RASSerialize.Property(LocalAdminUsername, bLoad, ref parentNode, "LocalAdminUser");
				AzureId = RASSerialize.Property(AzureId, bLoad, ref parentNode, "AzureID");
				ImageSourceType = RASSerialize.Property(ImageSourceType, bLoad, ref parentNode, "ImageSourceType");
			}
			VersionTags.Serialize(bLoad, ref parentNode);
			InternalSettings.Serialize(bLoad, ref parentNode);
		}

		/// <summary>
		/// Converts the SecureString to plain text and passes it, with its length, to the session's
		/// EncryptTemplatePassStr, which fills EncPWD by reference. The method returns whatever the
		/// session wrote there, or the initial empty string if nothing was written.
		/// </summary>
		internal string GetEncPassword(IRemoteSettings session, SecureString NewPassword)
		{
			var NewPasswordStr = ProcessHelpers.SecureStringToString(NewPassword);
			var EncPWD = "";
			var len = (uint)NewPasswordStr.Length;
			session.EncryptTemplatePassStr(NewPasswordStr, ref EncPWD, ref len);
			return EncPWD;
		}

	}

	/// <summary>
	/// Holds one subgroup per provider family. UpdateNullsAndReturnIfAllNull sets those unused by
	/// the provider to null, and Serialize skips null subgroups.
	/// </summary>
	public class TemplateAdvanced : RASBaseGenericObj
	{
		public TemplateAdvancedFolder Folder { get; internal set; }
		public TemplateAdvancedNativePool NativePool { get; internal set; }
		public TemplateAdvancedPhysicalHost PhysicalHost { get; internal set; }
		public TemplateAdvancedMultipleNIC MultipleNIC { get; internal set; }
		public TemplateAdvancedNutanixPC NutanixPC { get; internal set; }
		public TemplateAdvancedAWS AWS { get; internal set; }
		public TemplateAdvancedAzure Azure { get; internal set; }


		/// <summary>
		/// Set by Template.SetInternalTypes, and decides which subgroups Serialize handles.
		/// </summary>
		internal TemplateObjType m_ObjType { get; set; }
		public TemplateAdvanced()
		{
			Folder = new TemplateAdvancedFolder();
			NativePool = new TemplateAdvancedNativePool();
			PhysicalHost = new TemplateAdvancedPhysicalHost();
			MultipleNIC = new TemplateAdvancedMultipleNIC();
			NutanixPC = new TemplateAdvancedNutanixPC();
			AWS = new TemplateAdvancedAWS();
			Azure = new TemplateAdvancedAzure();

		}
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// AVD templates serialize only the Azure subgroup, while other templates serialize
			// every non-null subgroup. All subgroups read and write against the same parent node.
			if(m_ObjType != TemplateObjType.AVDTemplate)
			{
				Folder?.Serialize(bLoad, ref parentNode);
				NativePool?.Serialize(bLoad, ref parentNode);
				PhysicalHost?.Serialize(bLoad, ref parentNode);
				MultipleNIC?.Serialize(bLoad, ref parentNode);
				NutanixPC?.Serialize(bLoad, ref parentNode);
				AWS?.Serialize(bLoad, ref parentNode);
			}
			Azure?.Serialize(bLoad, ref parentNode);
		}

		/// <summary>
		/// Keeps Folder for vCenter and both Hyper-V types, NativePool for ESXi and vCenter,
		/// PhysicalHost for vCenter only, MultipleNIC for Hyper-V, ESXi and vCenter, NutanixPC, AWS
		/// and Azure for their own providers, and Azure also for AVD. For example, HyperVFailover
		/// keeps only Folder. The method returns true only when all seven subgroups end up null,
		/// including any that were null before the call.
		/// </summary>
		internal bool UpdateNullsAndReturnIfAllNull(ProviderMajorType providerType)
		{
			if(!(providerType == ProviderMajorType.VMwarevCenter || providerType == ProviderMajorType.HyperVFailover || providerType == ProviderMajorType.HyperV))
			{
				Folder = null;
			}
			if(!(providerType == ProviderMajorType.VMwareESXi || providerType == ProviderMajorType.VMwarevCenter))
			{
				NativePool = null;
			}
			if(!(providerType == ProviderMajorType.VMwarevCenter))
			{
				PhysicalHost = null;
			}
			if(!(providerType == ProviderMajorType.HyperV || providerType == ProviderMajorType.VMwareESXi || providerType == ProviderMajorType.VMwarevCenter))
			{
				MultipleNIC = null;
			}
			if(!(providerType == ProviderMajorType.NutanixPC))
			{
				NutanixPC = null;
			}
			if(!(providerType == ProviderMajorType.AWSEC2))
			{
				AWS = null;
			}
			if(!(providerType == ProviderMajorType.Azure || providerType == ProviderMajorType.AVD))
			{
				Azure = null;
			}
			if(Folder == null && NativePool == null && PhysicalHost == null && MultipleNIC == null && NutanixPC == null && AWS == null && Azure == null)
			{
				return true;
			}
			return false;
		}
	}
	public class TemplateAdvancedAWS : RASBaseGenericObj
	{
		public string InstanceType { get; internal set; }
		public List<StorageDevice> StorageDevices { get; internal set; }
		public TemplateAdvancedAWS()
		{
			StorageDevices = new List<StorageDevice>();
		}

		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced - AWS";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// AWS settings live under a CloneExtraInfo child node. If that child is missing,
			// nothing is read or written, so on load InstanceType and StorageDevices keep their
			// current values.
			var extraInfoNode = parentNode.SelectSingleNode("CloneExtraInfo");
			if(extraInfoNode != null)
			{
				InstanceType = RASSerialize.Property(InstanceType, bLoad, ref extraInfoNode, "InstanceType");
				// Each block device in the list is handled by StorageDevice.Serialize.
				RASSerialize.List(StorageDevices, bLoad, ref extraInfoNode, "BlockDevices/BlockDevice_0", 0, false);
			}
		}

	}
	public class StorageDevice : RASBaseGenericObj
	{
		public string DeviceName { get; internal set; }
		public VolumeType VolumeType
		{
			// The enum is parsed from the stored string on every read, and Enum.Parse throws if
			// that string is null, empty or not a member name. Serialize therefore checks
			// m_VolumeType before using this property.
			get { return (VolumeType)System.Enum.Parse(typeof(VolumeType), m_VolumeType); }
			internal set { m_VolumeType = value.ToString(); }
		}
		private string m_VolumeType { get; set; }
		public ulong Size { get; internal set; }
		public ulong? MaximumIOPS { get; internal set; }
		public ulong? Throughput { get; internal set; }
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			DeviceName = RASSerialize.Property(DeviceName, bLoad, ref parentNode, "DeviceName", false);
			// The volume type must be serialized before the checks below, because on load it
			// decides which later fields are read.
			m_VolumeType = RASSerialize.Property(m_VolumeType, bLoad, ref parentNode, "VolumeType", false);
			Size = RASSerialize.Property(Size, bLoad, ref parentNode, "VolumeSize", false);
			// An untyped device keeps its IOPS and throughput values untouched. gp3, io1 and io2
			// carry IOPS, and only gp3 carries Throughput. For example, loading an io1 device
			// reads IOPS and sets Throughput to null. When saving, the values that do not apply
			// are simply not written.
			if(m_VolumeType != null && m_VolumeType != string.Empty)
			{
				if(VolumeType == VolumeType.gp3 || VolumeType == VolumeType.io1 || VolumeType == VolumeType.io2)
				{
					MaximumIOPS = RASSerialize.Property(MaximumIOPS, bLoad, ref parentNode, "IOPS", false);
				}
				else if(bLoad)
				{
					MaximumIOPS = null;
				}
				if(VolumeType == VolumeType.gp3)
				{
					Throughput = RASSerialize.Property(Throughput, bLoad, ref parentNode, "Throughput", false);
				}
				else if(bLoad)
				{
					Throughput = null;
				}
			}
		}
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced - AWS - Storage Device";
		}
	}
	public class TemplateAdvancedAzure : RASBaseGenericObj
	{
		public string ResourceGroup { get; internal set; }
		public string Location { get; internal set; }
		public string VMSize { get; internal set; }
		public DiskType OSDiskType { get; internal set; }
		public string VirtualNetworkID { get; internal set; }
		public string VirtualNetworkName { get; internal set; }
		/// <summary>
		/// Returns a subnet only when the list holds exactly one. An empty list or several subnets
		/// give null.
		/// </summary>
		public Subnet Subnet => m_Subnets.Count == 1 ? m_Subnets[0] : null;
		public HighAvailability AvailabilityOptions { get; internal set; }
		internal string m_AvailabilityPreferredZone { get; set; }
		public PreferredZone AvailabilityPreferredZone
		{
			// A missing or empty zone string reads as the enum's default value. Any other string
			// is parsed by member name and throws if it is unknown.
			get { return string.IsNullOrEmpty(m_AvailabilityPreferredZone) ? default(PreferredZone) : (PreferredZone)System.Enum.Parse(typeof(PreferredZone), m_AvailabilityPreferredZone); }
			set { m_AvailabilityPreferredZone = value.ToString(); }
		}
		internal List<Subnet> m_Subnets { get; set; }
		public TemplateAdvancedAzure()
		{
			m_Subnets = new List<Subnet>();
		}
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced - Azure";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			ResourceGroup = RASSerialize.Property(ResourceGroup, bLoad, ref parentNode, "RsrcGrp");
			Location = RASSerialize.Property(Location, bLoad, ref parentNode, "Location");
			OSDiskType = RASSerialize.Property(OSDiskType, bLoad, ref parentNode, "OSDiskType");
			VMSize = RASSerialize.Property(VMSize, bLoad, ref parentNode, "VMSize");
			VirtualNetworkID = RASSerialize.Property(VirtualNetworkID, bLoad, ref parentNode, "VDI_AZURE_NETWORK_ID");
			VirtualNetworkName = RASSerialize.Property(VirtualNetworkName, bLoad, ref parentNode, "VDI_AZURE_NETWORK_NAME");
			AvailabilityOptions = RASSerialize.Property(AvailabilityOptions, bLoad, ref parentNode, "HasAvailSet");
			// This setting and the subnet list are serialized whether or not other Azure values
			// are present, and the list goes to VDI_SUBNET_LIST.
			m_AvailabilityPreferredZone = RASSerialize.Property(m_AvailabilityPreferredZone, bLoad, ref parentNode,
				"AvailabilityPreferredZone", false);
			RASSerialize.List(m_Subnets, bLoad, ref parentNode, "VDI_SUBNET_LIST/item_0");
		}
	}

	public class TemplateAdvancedFolder : RASBaseGenericObj
	{
		public string FolderName { get; internal set; }
		public string FolderId { get; internal set; }
		public string SubFolderName { get; internal set; }
		internal string FldrDCID { get; set; }
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced - Folder";
		}
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			FolderName = RASSerialize.Property(FolderName, bLoad, ref parentNode, "FldrName");
			FolderId = RASSerialize.Property(FolderId, bLoad, ref parentNode, "FldrID");
			SubFolderName = RASSerialize.Property(SubFolderName, bLoad, ref parentNode, "SbFldrName");
			FldrDCID = RASSerialize.Property(FldrDCID, bLoad, ref parentNode, "FldrDCID");
		}
	}

	public class TemplateAdvancedMultipleNIC : RASBaseGenericObj
	{
		public bool UseSeperateNetworkInterface { get; internal set; }
		public string Address { get; internal set; }
		public string SubnetMask { get; internal set; }
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced - Multiple NIC";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			UseSeperateNetworkInterface = RASSerialize.Property(UseSeperateNetworkInterface, bLoad, ref parentNode, "MultipleNIC");
			Address = RASSerialize.Property(Address, bLoad, ref parentNode, "MultNICAddr");
			SubnetMask = RASSerialize.Property(SubnetMask, bLoad, ref parentNode, "MultNICSubnet");
		}
	}
	public class TemplateAdvancedNativePool : RASBaseGenericObj
	{
		public string NativePoolId { get; internal set; }
		public string NativePoolName { get; internal set; }
		public bool HWGPU { get; internal set; }
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced - Native Pool";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			NativePoolId = RASSerialize.Property(NativePoolId, bLoad, ref parentNode, "PoolID");
			NativePoolName = RASSerialize.Property(NativePoolName, bLoad, ref parentNode, "PoolName");
			HWGPU = RASSerialize.Property(HWGPU, bLoad, ref parentNode, "GracefulShutdownOnRemoval");
		}
	}

	public class TemplateAdvancedNutanixPC : RASBaseGenericObj
	{
		public string ClusterName { get; internal set; }
		public string ClusterId { get; internal set; }
		public Subnet Subnet { get; internal set; }
		public TemplateAdvancedNutanixPC()
		{
			Subnet = new Subnet(SubnetType.NutanixPC);
		}
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced - Nutanix PC";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// ClusterName and ClusterId use the FldrName and FldrID keys, the same keys
			// TemplateAdvancedFolder uses on the same parent node. The Subnet created in the
			// constructor is not serialized here.
			ClusterName = RASSerialize.Property(ClusterName, bLoad, ref parentNode, "FldrName");
			ClusterId = RASSerialize.Property(ClusterId, bLoad, ref parentNode, "FldrID");
		}
	}
	public class TemplateAdvancedPhysicalHost : RASBaseGenericObj
	{
		public string PhysicalHostId { get; internal set; }
		public string PhysicalHostName { get; internal set; }
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Advanced - Physical Host";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			PhysicalHostId = RASSerialize.Property(PhysicalHostId, bLoad, ref parentNode, "PHostID");
			PhysicalHostName = RASSerialize.Property(PhysicalHostName, bLoad, ref parentNode, "PHostName");
		}
	}

	public class TemplateDistribution : VCenterProviderSettings
	{
		internal string m_PrimaryDatastore { get; set; }
		public TemplateDistribution() : base(false)
		{
		}
		internal override string GetObjectTableDesc()
		{
			return "RAS Template - Distribution";
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// Base vCenter settings are handled first, then PrimaryDatastore on the same node.
			base.Serialize(bLoad, ref parentNode);
			m_PrimaryDatastore = RASSerialize.Property(m_PrimaryDatastore, bLoad, ref parentNode, "PrimaryDatastore", false);
		}
	}

	/// <summary>
	/// Holds template settings that are not exposed publicly but are serialized with the template.
	/// m_ObjType, set by Template.SetInternalTypes, decides which of them are serialized.
	/// </summary>
	internal class TemplateINTERNAL : RASBaseGenericObj
	{
		internal uint MaxVMs { get; set; }
		internal uint PreCreatedVMs { get; set; }
		internal bool DefPwrState { get; set; }
		internal uint Duration { get; set; }
		/// <summary>
		/// Duration holds seconds, and this property converts it to whole minutes with integer
		/// division. For example, a Duration of 150 reads as 2, and setting 3 stores 180.
		/// </summary>
		internal uint UnusedVMDurationMins { get { return Duration / 60; } set { Duration = value * 60; } }
		/// <summary>
		/// True only when the whole-minute value is non-zero, so a Duration below 60 seconds counts
		/// as not deleting.
		/// </summary>
		internal bool DeleteUnusedVMs { get { return UnusedVMDurationMins != 0; } }
		internal uint VMsToCreate { get; set; }
		internal bool UseDefAgentSettings { get; set; }
		internal string SnapshotForLinkedClone { get; set; }
		internal string AvailSet { get; set; }
		internal string CurrentRASAdminPwd { get; set; }
		internal string CurrentRASAdminUser { get; set; }
		internal bool DelAllGsts { get; set; }
		internal bool GuestDistribution { get; set; }
		internal bool NumOfProvForDistr { get; set; }
		internal string PoolDCID { get; set; }
		internal bool PrefPAIDOverride { get; set; }
		internal bool TemplProvType { get; set; }
		internal bool TemplateVersioningSupport { get; set; }
		/// <summary>
		/// Defaults to true for new objects, and loading overwrites it.
		/// </summary>
		internal bool Enabled { get; set; } = true;
		internal List<string> VDIRemoteAsstGrp { get; set; }
		internal uint AvailabilitySet { get; set; }
		internal string MemoryGB { get; set; }
		internal uint PremiumIO { get; set; }
		internal uint vCPUs { get; set; }
		internal string VMNameFormat { get; set; }
		internal TemplateObjType m_ObjType { get; set; }

		public TemplateINTERNAL()
		{
			VDIRemoteAsstGrp = new List<string>();
		}


		internal override string GetObjectTableDesc()
		{
			return NoTableDesc();
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			MaxVMs = RASSerialize.Property(MaxVMs, bLoad, ref parentNode, "MaxGsts");
			PreCreatedVMs = RASSerialize.Property(PreCreatedVMs, bLoad, ref parentNode, "MaxPreGsts");
			DefPwrState = RASSerialize.Property(DefPwrState, bLoad, ref parentNode, "DefPwrState");
			Duration = RASSerialize.Property(Duration, bLoad, ref parentNode, "Dur");
			VMNameFormat = RASSerialize.Property(VMNameFormat, bLoad, ref parentNode, "GstName");
			Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
			UseDefAgentSettings = RASSerialize.Property(UseDefAgentSettings, bLoad, ref parentNode, "UseDefAgentSett");
			VMsToCreate = RASSerialize.Property(VMsToCreate, bLoad, ref parentNode, "GstsToCrt");

			// The linked-clone snapshot applies only to non-AVD templates.
			if(m_ObjType != TemplateObjType.AVDTemplate)
			{
				SnapshotForLinkedClone = RASSerialize.Property(SnapshotForLinkedClone, bLoad, ref parentNode, "SnapshotForLinkedClone", false);
			}
			AvailSet = RASSerialize.Property(AvailSet, bLoad, ref parentNode, "AvailSet");
			CurrentRASAdminPwd = RASSerialize.Property(CurrentRASAdminPwd, bLoad, ref parentNode, "CurrentRASAdminPwd");
			CurrentRASAdminUser = RASSerialize.Property(CurrentRASAdminUser, bLoad, ref parentNode, "CurrentRASAdminUser");
			PrefPAIDOverride = RASSerialize.Property(PrefPAIDOverride, bLoad, ref parentNode, "PrefPAIDOverride");
			TemplProvType = RASSerialize.Property(TemplProvType, bLoad, ref parentNode, "TemplProvType");
			TemplateVersioningSupport = RASSerialize.Property(TemplateVersioningSupport, bLoad, ref parentNode, "TemplateVersioningSupport");

			// AVD templates get the VM sizing fields. Other templates get the distribution fields
			// and the VDIRemoteAsstGrp list instead.
			if(m_ObjType == TemplateObjType.AVDTemplate)
			{
				AvailabilitySet = RASSerialize.Property(AvailabilitySet, bLoad, ref parentNode, "AvailabilitySet");
				MemoryGB = RASSerialize.Property(MemoryGB, bLoad, ref parentNode, "MemoryGB");
				PremiumIO = RASSerialize.Property(PremiumIO, bLoad, ref parentNode, "PremiumIO");
				vCPUs = RASSerialize.Property(vCPUs, bLoad, ref parentNode, "vCPUs");
			}
			else
			{
				DelAllGsts = RASSerialize.Property(DelAllGsts, bLoad, ref parentNode, "DelAllGsts");
				GuestDistribution = RASSerialize.Property(GuestDistribution, bLoad, ref parentNode, "GuestDistribution");
				NumOfProvForDistr = RASSerialize.Property(NumOfProvForDistr, bLoad, ref parentNode, "NumOfProvForDistr");
				PoolDCID = RASSerialize.Property(PoolDCID, bLoad, ref parentNode, "PoolDCID");
				RASSerialize.List(VDIRemoteAsstGrp, bLoad, ref parentNode, "VDIRemoteAsstGrp/item_0");
			}
		}
	}
}
#pragma warning restore S3776
