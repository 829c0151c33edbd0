/*
 * Two FSLogix settings models, each built from pairs of a Use flag and the value it governs.
 * Serialize maps every pair to the XML paths "Name/Enabled" and "Name/Value" under the node it is
 * given. It passes the current value to RASSerialize.Property and assigns back what it returns, so
 * one method serves both directions, chosen by bLoad. CopyFrom copies each pair field by field
 * from another instance and does nothing when given null.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
	/// <summary>
	/// Each Use flag is stored under the same element as its EnableState value, so the flag and the
	/// value for one option travel together. The three options are invalid-session cleanup, recycle
	/// bin roaming and VHD disk compaction.
	/// </summary>
	public class AppServicesSettings : RASBaseGenericObj
	{
    [FormatTableView(0, 6)]
    public bool UseCleanupInvalidSessions { get; internal set; }
    [FormatTableView(1, 12)]
    public EnableState CleanupInvalidSessions { get; internal set; }
    public bool UseRoamRecycleBin { get; internal set; }
    public EnableState RoamRecycleBin { get; internal set; }
    public bool UseVHDCompactDisk { get; internal set; }
    public EnableState VHDCompactDisk { get; internal set; }

    internal override string GetObjectTableDesc()
    {
      return "FSLogix App Services Settings";
    }

    /// <summary>
    /// Callers pass the AppServices element itself, not its parent, so paths such as
    /// "CleanupInvalidSessions/Enabled" resolve to children of that element.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      UseCleanupInvalidSessions = RASSerialize.Property<bool>(UseCleanupInvalidSessions, bLoad, ref parentNode, "CleanupInvalidSessions/Enabled");
      CleanupInvalidSessions = RASSerialize.Property<EnableState>(CleanupInvalidSessions, bLoad, ref parentNode, "CleanupInvalidSessions/Value");
      UseRoamRecycleBin = RASSerialize.Property<bool>(UseRoamRecycleBin, bLoad, ref parentNode, "RoamRecycleBin/Enabled");
      RoamRecycleBin = RASSerialize.Property<EnableState>(RoamRecycleBin, bLoad, ref parentNode, "RoamRecycleBin/Value");
      UseVHDCompactDisk = RASSerialize.Property<bool>(UseVHDCompactDisk, bLoad, ref parentNode, "VHDCompactDisk/Enabled");
      VHDCompactDisk = RASSerialize.Property<EnableState>(VHDCompactDisk, bLoad, ref parentNode, "VHDCompactDisk/Value");
    }

    /// <summary>
    /// Every value is a bool or an enum, so assignment copies it fully; a null source leaves all
    /// current values as they were.
    /// </summary>
    public void CopyFrom(AppServicesSettings other)
    {
      if (other == null)
        return;
      UseCleanupInvalidSessions = other.UseCleanupInvalidSessions;
      CleanupInvalidSessions = other.CleanupInvalidSessions;
      UseRoamRecycleBin = other.UseRoamRecycleBin;
      RoamRecycleBin = other.RoamRecycleBin;
      UseVHDCompactDisk = other.UseVHDCompactDisk;
      VHDCompactDisk = other.VHDCompactDisk;
    }
  }
  /// <summary>
  /// Unlike AppServicesSettings, three of the four governed values are directory path strings; only
  /// SilenceACLWarning is an EnableState.
  /// </summary>
  public class CloudCacheGeneralSettings : RASBaseGenericObj
	{
    [FormatTableView(3, 6)]
    public bool UseCacheDirectory { get; internal set; }
    [FormatTableView(4, 6)]
    public string CacheDirectory { get; internal set; }
    public bool UseWriteCacheDirectory { get; internal set; }
    public string WriteCacheDirectory { get; internal set; }
    public bool UseProxyDirectory { get; internal set; }
    public string ProxyDirectory { get; internal set; }
    public bool UseSilenceACLWarning { get; internal set; }
    public EnableState SilenceACLWarning { get; internal set; }

    internal override string GetObjectTableDesc()
    {
      return "FSLogix Cloud Cache General Settings";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      UseCacheDirectory = RASSerialize.Property<bool>(UseCacheDirectory, bLoad, ref parentNode, "CacheDirectory/Enabled");
      CacheDirectory = RASSerialize.Property<string>(CacheDirectory, bLoad, ref parentNode, "CacheDirectory/Value");
      UseWriteCacheDirectory = RASSerialize.Property<bool>(UseWriteCacheDirectory, bLoad, ref parentNode, "WriteCacheDirectory/Enabled");
      WriteCacheDirectory = RASSerialize.Property<string>(WriteCacheDirectory, bLoad, ref parentNode, "WriteCacheDirectory/Value");
      UseProxyDirectory = RASSerialize.Property<bool>(UseProxyDirectory, bLoad, ref parentNode, "ProxyDirectory/Enabled");
      ProxyDirectory = RASSerialize.Property<string>(ProxyDirectory, bLoad, ref parentNode, "ProxyDirectory/Value");
      UseSilenceACLWarning = RASSerialize.Property<bool>(UseSilenceACLWarning, bLoad, ref parentNode, "SilenceACLWarning/Enabled");
      SilenceACLWarning = RASSerialize.Property<EnableState>(SilenceACLWarning, bLoad, ref parentNode, "SilenceACLWarning/Value");
    }

    /// <summary>
    /// Strings are immutable, so copying the references is enough to keep this instance independent
    /// of other for these fields.
    /// </summary>
    public void CopyFrom(CloudCacheGeneralSettings other)
    {
      if (other == null)
        return;
      UseCacheDirectory = other.UseCacheDirectory;
      CacheDirectory = other.CacheDirectory;
      UseWriteCacheDirectory = other.UseWriteCacheDirectory;
      WriteCacheDirectory = other.WriteCacheDirectory;
      UseProxyDirectory = other.UseProxyDirectory;
      ProxyDirectory = other.ProxyDirectory;
      UseSilenceACLWarning = other.UseSilenceACLWarning;
      SilenceACLWarning = other.SilenceACLWarning;
    }
  }
}
