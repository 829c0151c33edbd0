/*
 * Groups the application-package models exchanged as XML. A package holds a list of PackagedApp
 * entries and an AppPackageCertificate taken from a "CertSettings" child node. InternalAppPackage
 * carries this shared data, AppPackage extends it with site, enabled flag and tags, and
 * PackageDetails extends it with audit fields. FillFromPackage copies a PackageDetails into an
 * AppPackage, and CreateIcons then turns each app's inline icon data into icon IDs.
 * AppPackageVersion holds either a version string or a tag, where tag ID 0 means a plain version.
 * AppPackageAssigned.SetVersion chooses one of these from the versions available for its package.
 */
using System.Collections.Generic;
using System.Xml;
using RASSerializeLib;
namespace RASAdminEngine.Core.OutputModels
{
	public class PackagedApp : RASBaseGenericObj
	{
		public string Name { get; internal set; }

		internal string ExecutablePath { get; set; }

		/// <summary>
		/// Both icon IDs start at uint.MaxValue. CreateIcons replaces an ID only for an icon that
		/// has data, so an ID keeps this starting value when no icon was created from data.
		/// </summary>
		internal uint HDIconID { get; set; } = uint.MaxValue;
		internal uint IconID { get; set; } = uint.MaxValue;
		internal Icon HDIcon { get; set; }
		internal Icon Icon { get; set; }

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "Packaged Application"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, nameof(Name), true);
			ExecutablePath = RASSerialize.Property(ExecutablePath, bLoad, ref parentNode, nameof(ExecutablePath), true);
			// The named thread slot "CreateXmlNode" is set to true only for the two icon ID
			// properties and set back to false straight after. Any reader of that slot on this
			// thread therefore sees true only during these two calls.
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("CreateXmlNode"), true);
			HDIconID = RASSerialize.Property(HDIconID, bLoad, ref parentNode, nameof(HDIconID), false);
			IconID = RASSerialize.Property(IconID, bLoad, ref parentNode, nameof(IconID), false);
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("CreateXmlNode"), false);

			// Icons are handled as child nodes, not as properties. Each icon is built and
			// serialized only when its "HDIcon" or "Icon" node exists, so a missing node leaves
			// that property as it was.
			XmlNode xmlNode = parentNode.SelectSingleNode(nameof(HDIcon));
			if (xmlNode != null)
			{
				HDIcon = new Icon();
				HDIcon.Serialize(bLoad, ref xmlNode);
			}
			xmlNode = parentNode.SelectSingleNode(nameof(Icon));
			if (xmlNode != null)
			{
				Icon = new Icon();
				Icon.Serialize(bLoad, ref xmlNode);
			}
		}
		#endregion
	}

	/// <summary>
	/// A certificate that belongs to an application package. It adds an ID and audit fields and
	/// starts with a 2048-bit key size. It has no Serialize of its own, so only the
	/// InternalCertificate fields move through XML.
	/// </summary>
	public class AppPackageCertificate : InternalCertificate
	{
		internal uint Id { get; set; }

		internal string AdminCreate { get; set; }

		internal string AdminLastMod { get; set; }

		internal System.DateTime TimeCreate { get; set; }

		internal System.DateTime TimeLastMod { get; set; }

		public AppPackageCertificate() : base()
		{
			KeySize = CertificateKeySize.KeySize2048;
		}
	}

	/// <summary>
	/// Package data shared by AppPackage and PackageDetails. The package name is kept in the
	/// inherited m_Name field.
	/// </summary>
	public class InternalAppPackage : RASListObj
	{
		#region Properties

		/// <summary>
		/// Package name.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(2, 18)]
		public string PackageName
		{
			get { return m_Name; }
			internal set { m_Name = value; }
		}

		/// <summary>
		/// Display name.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(3, 18)]
		public string DisplayName { get; internal set; }

		/// <summary>
		/// Version.
		/// </summary>
		public string Version { get; internal set; }

		/// <summary>
		/// Publisher.
		/// </summary>
		public string Publisher { get; internal set; }

		/// <summary>
		/// Type.
		/// </summary>
		public string Type { get; internal set; }

		/// <summary>
		/// MSIX image path.
		/// </summary>
		public string MSIXImagePath { get; internal set; }

		/// <summary>
		/// Packaged application info.
		/// </summary>
		public List<PackagedApp> PackagedApps { get; internal set; }

		/// <summary>
		/// Dependencies.
		/// </summary>
		public string Dependencies { get; internal set; }

		/// <summary>
		/// Path in image file.
		/// </summary>
		internal string PathInImage { get; set; }

		/// <summary>
		/// Unique name.
		/// </summary>
		internal string UniqueName { get; set; }

		/// <summary>
		/// Certificate settings.
		/// </summary>
		public AppPackageCertificate Certificate { get; internal set; }

		#endregion

		#region TestSerializeLib.ITestSerializable implementation

		internal override uint GetDBTableID() { return (uint)RASObject.AppPackage; }

		internal override string GetObjectTableDesc() { return "Application Package"; }

		#endregion

		#region Constructor

		/// <summary>
		/// Serialize fills the app list in place and calls Serialize on the existing certificate,
		/// so both must be created here and must not be null.
		/// </summary>
		public InternalAppPackage() : base()
		{
			PackagedApps = new List<PackagedApp>();
			Certificate = new AppPackageCertificate();
		}

		#endregion // Constructor

		#region Interfaces.IListeners implementation

		internal override void LoadOverriddenSetings(IRemoteSettings session) { }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// Several XML names differ from the property names: PackageName uses "Name", Type uses
			// "DiskType" and MSIXImagePath uses "ImagePath".
			PackageName = RASSerialize.Property(PackageName, bLoad, ref parentNode, "Name");
			DisplayName = RASSerialize.Property(DisplayName, bLoad, ref parentNode, "DisplayName");
			Version = RASSerialize.Property(Version, bLoad, ref parentNode, "Version");
			Publisher = RASSerialize.Property(Publisher, bLoad, ref parentNode, "Publisher");
			Type = RASSerialize.Property(Type, bLoad, ref parentNode, "DiskType", false);
			MSIXImagePath = RASSerialize.Property(MSIXImagePath, bLoad, ref parentNode, "ImagePath");
			RASSerialize.List(PackagedApps, bLoad, ref parentNode, "Apps/item_0", 0, false, null, null);		
			Dependencies = RASSerialize.Property(Dependencies, bLoad, ref parentNode, "Dependencies", false);
			PathInImage = RASSerialize.Property(PathInImage, bLoad, ref parentNode, nameof(PathInImage));
			UniqueName = RASSerialize.Property(UniqueName, bLoad, ref parentNode, nameof(UniqueName));

			// Certificate settings come from the "CertSettings" child only when that node exists.
			// After that node is serialized, it is removed from the parent whenever
			// RASSerialize.bDelNode is set.
			XmlNode xmlNode = parentNode.SelectSingleNode("CertSettings");
			if (xmlNode != null)
			{
				Certificate.Serialize(bLoad, ref xmlNode);
				if (RASSerialize.bDelNode)
					parentNode.RemoveChild(xmlNode);
			}
		}
		#endregion
	}

	public class AppPackage : InternalAppPackage
	{
		#region Properties

		/// <summary>
		/// Site ID. A value of zero (0) indicates the default site.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(0, 18)]
		public uint SiteId
		{
			get { return m_SiteId; }
			internal set { m_SiteId = value; }
		}

		/// <summary>
		/// The enabled setting.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(4, 18)]
		public bool Enabled { get; internal set; }

		/// <summary>
		/// List of assigned tag ids.
		/// </summary>
		public List<uint> TagIds { get; internal set; }

		#endregion

		#region Constructors

		public AppPackage() : base()
		{
			TagIds = new List<uint>();
		}

		#endregion // Constructors

		#region internal methods
		/// <summary>
		/// Fields are copied by reference. The app list and certificate object are shared with the
		/// source package, not duplicated, so later changes such as CreateIcons setting icon IDs
		/// also appear in the source. SiteId, Enabled and TagIds are not touched.
		/// </summary>
		internal void FillFromPackage(PackageDetails package)
		{
			PackageName = package.PackageName;
			DisplayName = package.DisplayName;
			Version = package.Version;
			Publisher = package.Publisher;
			Type = package.Type;
			MSIXImagePath = package.MSIXImagePath;
			PackagedApps = package.PackagedApps;
			Dependencies = package.Dependencies;
			PathInImage = package.PathInImage;
			UniqueName = package.UniqueName;
			Certificate = package.Certificate;
		}

		/// <summary>
		/// For each app, an icon with a positive Size is passed to CreateIconFromData, with true
		/// for the HD icon and false for the normal one, and the returned ID is stored. An icon
		/// that is null or has size 0 keeps its current ID.
		/// </summary>
		internal void CreateIcons(IRemoteSettings session)
		{
			Process.PubProcessHelper helper = new Process.PubProcessHelper(session);
			foreach (PackagedApp app in PackagedApps)
			{
				if (app.HDIcon != null && app.HDIcon.Size > 0)
					app.HDIconID = helper.CreateIconFromData(app.HDIcon.Data, app.HDIcon.Size, app.HDIcon.Dimensions, true);
				if (app.Icon != null && app.Icon.Size > 0)
					app.IconID = helper.CreateIconFromData(app.Icon.Data, app.Icon.Size, app.Icon.Dimensions, false);
			}
		}
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);
			
			Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
			// TagIds is stored under "Tags" through the delimited-list helper with ';' as the
			// separator. This differs from the node list the base class uses for apps.
			TagIds = RASSerialize.ParseUInt32CSVList(TagIds, bLoad, ref parentNode, "Tags", ';');
		}
		#endregion
	}

	/// <summary>
	/// Adds an ID and audit fields that are not part of Serialize. FillFromPackage uses this type
	/// as its source.
	/// </summary>
	public class PackageDetails : InternalAppPackage
	{
		internal uint Id { get; set; }

		internal string AdminCreate { get; set; }

		internal string AdminLastMod { get; set; }

		internal System.DateTime TimeCreate { get; set; }

		internal System.DateTime TimeLastMod { get; set; }
	}

	/// <summary>
	/// A package assigned by name, together with the version or tag from its base. Serialize
	/// handles "Package" before the base's version fields.
	/// </summary>
	public class AppPackageAssigned : AppPackageVersion
	{
		#region Properties
		/// <summary>
		/// Package name.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(1, 18)]
		public string PackageName { get; internal set; }
		#endregion

		#region Constructor
		public AppPackageAssigned() : base()
		{
		}

		public AppPackageAssigned(string packageName) : base()
		{
			PackageName = packageName;
		}
		#endregion // Constructor

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "Application Package Assigned"; }
		#endregion

		#region Interfaces.IListeners implementation

		internal override void LoadOverriddenSetings(IRemoteSettings session) { }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			PackageName = RASSerialize.Property(PackageName, bLoad, ref parentNode, "Package");
			base.Serialize(bLoad, ref parentNode);
		}
		#endregion

		#region
		/// <summary>
		/// Set a new version.
		/// </summary>
		public bool SetVersion(IRemoteSettings session, uint siteId, string newVersion)
		{
			// Validate that this version is available
			Process.CommonProcessHelper helper = new Process.CommonProcessHelper(session);
			List<AppPackageVersion> availVersions = helper.GetListOfAppPackageAvailVersions(siteId, PackageName);

			// Matching ignores case, because both sides go through ToLower, and newVersion must
			// not be null. Entries are checked in order and the first match wins. An entry with a
			// version matches on that version and sets m_TagId to 0. An entry without a version
			// matches on its tag name, copies its tag ID and empties Version. Example: with
			// [("1.2"), (no version, tag "Prod" with ID 5)], input "prod" gives TagId 5 and
			// Version "". With no match, nothing changes and the method returns false.
			string checkVersion = newVersion.ToLower();
			foreach (AppPackageVersion item in availVersions)
			{
				if (!(string.IsNullOrEmpty(item.Version)) && item.Version.ToLower().Equals(checkVersion))
				{
					Version = item.Version;
					m_TagId = 0;
					return true;
				}
				else if ((string.IsNullOrEmpty(item.Version)) && item.TagName.ToLower().Equals(checkVersion))
				{
					m_TagId = item.m_TagId;
					Version = string.Empty;
					return true;
				}
			}
			return false;
		}
		#endregion
	}

	/// <summary>
	/// Wraps the list of assigned packages, which is serialized under "AppPackages/item_0".
	/// </summary>
	public class AppPackagesAssigned : RASBaseGenericObj
	{
		public List<AppPackageAssigned> ApplicationPackagesAssigned { get; internal set; }

		#region Constructor
		public AppPackagesAssigned() : base()
		{
			ApplicationPackagesAssigned = new List<AppPackageAssigned>();
		}

		#endregion // Constructor

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "List Of Application Packages Assigned"; }
		#endregion

		#region Interfaces.IListeners implementation

		internal override void LoadOverriddenSetings(IRemoteSettings session) { }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			RASSerialize.List(ApplicationPackagesAssigned, bLoad, ref parentNode, "AppPackages/item_0");
		}
		#endregion
	}

	public class AppVersionTag : Tag
	{
		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "Application Version Tag"; }
		#endregion // TestSerialize.ITestSerializable
	}

	public class AppPackageSettings : RASBaseGenericDefaultObj
	{
		#region Properties

		/// <summary>
		/// Site ID. A value of zero (0) indicates the default site.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(0, 6)]
		public uint SiteId
		{
			get { return m_SiteId; }
			set { m_SiteId = value; }
		}

		/// <summary>
		/// The enabled setting.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(1, 6)]
		public bool Enabled { get; internal set; }

		/// <summary>
		/// List of tags.
		/// </summary>
		public List<AppVersionTag> Tags { get; internal set; }

		/// <summary>
		/// Value indicating whether to provision package certificates automatically.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(2, 6)]
		public bool ProvisionPackageCertificatesAutomatically { get; internal set; }

		#endregion

		#region Constructor

		public AppPackageSettings()
			: base()
		{
			Tags = new List<AppVersionTag>();
		}

		#endregion // Constructor

		#region Interfaces.IListeners implementation
		internal override uint GetDefaultType() { return (uint)RASDefaultObject.AppPackage; }
		#endregion

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "Application Package Settings"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enable");
			// Tags are serialized as a list under "Tags/item_0". Enabled uses "Enable", and the
			// provisioning flag uses "ProvisionPackageCertAuto".
			RASSerialize.List(Tags, bLoad, ref parentNode, "Tags/item_0");
			ProvisionPackageCertificatesAutomatically = RASSerialize.Property(ProvisionPackageCertificatesAutomatically, bLoad, ref parentNode, "ProvisionPackageCertAuto");
		}

		#endregion

		#region Interfaces.IListeners implementation

		internal override void LoadOverriddenSetings(IRemoteSettings session) { }
		#endregion
	}

	public class AppPackageVersion : RASBaseGenericObj
	{
		#region Properties

		/// <summary>
		/// Version.
		/// </summary>
		[RASAdminEngine.Core.Attributes.FormatTableView(0, 18)]
		public string Version { get; internal set; }

		/// <summary>
		/// Tag name.
		/// </summary>
		public string TagName { get; internal set; }

		/// <summary>
		/// Tag ID. A value of zero (0) indicates version.
		/// </summary>
		public uint? TagId
		{
			// A stored 0 reads as null and a null write stores 0. So m_TagId 5 reads as 5, and
			// setting TagId to 0 also reads back as null.
			get { return m_TagId == 0 ? new uint?() : m_TagId; }
			internal set { m_TagId = value == null ? 0 : (uint)value; }
		}

		internal uint m_TagId { get; set; }

		#endregion

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "Application Package Version Information"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// The raw m_TagId is serialized rather than TagId, so the XML holds 0 for a plain
			// version.
			m_TagId = RASSerialize.Property(m_TagId, bLoad, ref parentNode, "TagID", false);
			TagName = RASSerialize.Property(TagName, bLoad, ref parentNode, "TagName", false);
			Version = RASSerialize.Property(Version, bLoad, ref parentNode, "Version", false);
		}
		#endregion
	}

	public class AppPackageVersions : RASBaseGenericObj
	{
		#region Properties

		public List<AppPackageVersion> Versions { get; internal set; }

		#endregion

		#region Constructor
		public AppPackageVersions() : base()
		{
			Versions = new List<AppPackageVersion>();
		}
		#endregion // Constructor

		#region TestSerialize.ITestSerializable implemeentation
		internal override string GetObjectTableDesc() { return "Application Package Versions"; }
		#endregion

		#region RASSerializeLib.ISerialize implemeentation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			RASSerialize.List(Versions, bLoad, ref parentNode, "Versions/item_0");
		}
		#endregion
	}
}
