/*
 * Models user profile settings as a tree. UserProfileSettings holds the profile technology and an
 * FSLogixSettings, which holds profile container, Office container and general settings; the
 * general settings group app services, cloud cache and logging. Constructors create every child,
 * so Serialize and CopyFrom can call into children without null checks on this side. Serialize
 * descends by selecting named child elements and skips any that are absent, which leaves that
 * branch at its current values. CopyFrom walks the same tree and copies into the existing child
 * objects instead of replacing them. FSLogixFeaturesSettings stands apart and holds installer
 * source details.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.UserProfile
{
  /// <summary>
  /// SiteId is a view over m_SiteId, and Serialize neither reads nor writes it.
  /// </summary>
  public class FSLogixFeaturesSettings : RASBaseGenericDefaultObj
  {
    [FormatTableView(0, 6)]
    public uint SiteId
    {
      get { return m_SiteId; }
      internal set { m_SiteId = value; }
    }

    [FormatTableView(2, 18)]
    public InstallType InstallType { get; internal set; }
    public string InstallOnlineURL { get; internal set; }
    public string NetworkDrivePath { get; internal set; }
    public string InstallerFileName { get; internal set; }
    internal string InstallerFileHash { get; set; }
    [FormatTableView(1, 6)]
    public bool Replicate { get; internal set; }

    internal override uint GetDefaultType()
    {
      return 55;
    }

    internal override string GetObjectTableDesc()
    {
      return "FSLogix Features Settings";
    }

    /// <summary>
    /// Several XML element names differ from the property names: InstallOnlineURL is stored as
    /// "URL", InstallerFileName as "FileName" and InstallerFileHash as "FileHash". The hash is
    /// serialized even though it has no public getter.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      InstallType = RASSerialize.Property(InstallType, bLoad, ref parentNode, "InstallType");
      InstallOnlineURL = RASSerialize.Property(InstallOnlineURL, bLoad, ref parentNode, "URL");
      NetworkDrivePath = RASSerialize.Property(NetworkDrivePath, bLoad, ref parentNode, "NetworkDrivePath");
      InstallerFileName = RASSerialize.Property(InstallerFileName, bLoad, ref parentNode, "FileName");
      InstallerFileHash = RASSerialize.Property(InstallerFileHash, bLoad, ref parentNode, "FileHash");
      Replicate = RASSerialize.Property(Replicate, bLoad, ref parentNode, "Replicate");
    }
  }
  public class FSLogixSettings : RASBaseGenericObj
  {
    public FSLogix.ProfileContainerSettings ProfileContainer { get; internal set; }
    public FSLogix.OfficeContainerSettings OfficeContainer { get; internal set; }
    [FormatTableView(uint.MaxValue, 0)]
    public FSLogixGeneralSettings GeneralSettings { get; internal set; }

    public FSLogixSettings()
    {
      ProfileContainer = new FSLogix.ProfileContainerSettings();
      OfficeContainer = new FSLogix.OfficeContainerSettings();
      GeneralSettings = new FSLogixGeneralSettings();
    }

    internal override string GetObjectTableDesc()
    {
      return "FXLogix Settings";
    }

    /// <summary>
    /// GeneralSettings receives parentNode itself rather than a child, so its AppServices,
    /// CloudCacheGeneral and Logging elements sit beside the ProfileContainer and ODFC elements. A
    /// missing ProfileContainer or ODFC element means that container is neither loaded nor saved.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      var profileNode = parentNode.SelectSingleNode("ProfileContainer");
      if (profileNode != null)
        ProfileContainer.Serialize(bLoad, ref profileNode);
      var oodfcNode = parentNode.SelectSingleNode("ODFC");
      if (oodfcNode != null)
        OfficeContainer.Serialize(bLoad, ref oodfcNode);
      GeneralSettings.Serialize(bLoad, ref parentNode);
    }

    /// <summary>
    /// Copies into the existing child objects, so references already held to ProfileContainer,
    /// OfficeContainer or GeneralSettings stay valid and see the new values.
    /// </summary>
    public void CopyFrom(FSLogixSettings other)
    {
      if (other == null)
        return;
      ProfileContainer.CopyFrom(other.ProfileContainer);
      OfficeContainer.CopyFrom(other.OfficeContainer);
      GeneralSettings.CopyFrom(other.GeneralSettings);
    }
  }
	public class FSLogixGeneralSettings : RASBaseGenericObj
  {
    [FormatTableView(uint.MaxValue, 0)]
    public FSLogix.AppServicesSettings AppServices { get; internal set; }
    [FormatTableView(uint.MaxValue, 0)]
    public FSLogix.CloudCacheGeneralSettings CloudCacheGeneral { get; internal set; }
    [FormatTableView(uint.MaxValue, 0)]
    public FSLogix.FSLogixLoggingSettings Logging { get; internal set; }

    public FSLogixGeneralSettings()
    {
      AppServices = new FSLogix.AppServicesSettings();
      CloudCacheGeneral = new FSLogix.CloudCacheGeneralSettings();
      Logging = new FSLogix.FSLogixLoggingSettings();
    }

    internal override string GetObjectTableDesc()
    {
      return "FXLogix General Settings";
    }

    /// <summary>
    /// Each of the three sections is optional; an absent element leaves the matching object
    /// untouched in both directions.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      var appServicesNode = parentNode.SelectSingleNode("AppServices");
      if (appServicesNode != null)
        AppServices.Serialize(bLoad, ref appServicesNode);
      var cloudCacheGeneralNode = parentNode.SelectSingleNode("CloudCacheGeneral");
      if (cloudCacheGeneralNode != null)
        CloudCacheGeneral.Serialize(bLoad, ref cloudCacheGeneralNode);
      var loggingNode = parentNode.SelectSingleNode("Logging");
      if (loggingNode != null)
        Logging.Serialize(bLoad, ref loggingNode);
    }
    public void CopyFrom(FSLogixGeneralSettings other)
    {
      if (other == null)
        return;
      AppServices.CopyFrom(other.AppServices);
      CloudCacheGeneral.CopyFrom(other.CloudCacheGeneral);
      Logging.CopyFrom(other.Logging);
    }
  }
  public class UserProfileSettings : RASBaseGenericObj
  {
    [FormatTableView(2, 24)]
    public UserProfileTech Technology { get; internal set; }
    public FSLogixSettings FSLogix { get; internal set; }

    public UserProfileSettings()
    {
      FSLogix = new FSLogixSettings();
    }

    internal override string GetObjectTableDesc()
    {
      return "User Profile Settings";
    }

    /// <summary>
    /// Technology is handled before the FSLogixSett lookup, so it is processed even when that
    /// element is absent and the method returns early.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      Technology = RASSerialize.Property(Technology, bLoad, ref parentNode, "UserProfilesTech");
      var fslogixNode = parentNode.SelectSingleNode("FSLogixSett");
      if (fslogixNode == null) return;
      FSLogix.Serialize(bLoad, ref fslogixNode);
      // Only on load, and only while the library's bDelNode flag is set, is an FSLogixSett element
      // left with no child nodes detached from the parent.
      if (bLoad && RASSerialize.bDelNode && !fslogixNode.HasChildNodes)
      {
        parentNode.RemoveChild(fslogixNode);
      }
    }
    public void CopyFrom(UserProfileSettings other)
    {
      if (other == null)
        return;
      FSLogix.CopyFrom(other.FSLogix);
      Technology = other.Technology;
    }

  }
}
