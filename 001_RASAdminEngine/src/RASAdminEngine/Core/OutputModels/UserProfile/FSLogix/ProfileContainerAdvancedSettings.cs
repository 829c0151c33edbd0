/*
 * Holds the advanced FSLogix settings for a profile container as pairs of a Use flag and a value.
 * Serialize lets the base class handle the inherited settings on the same node, then maps each
 * pair to Name/Enabled and Name/Value child paths. CopyFrom copies the inherited part through the
 * base, then each pair into this instance. Serialize and CopyFrom must list the same pairs;
 * otherwise a setting would load but not copy, or the reverse.
 */
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    /// <summary>
    /// Flags and values are handled independently throughout this class. A value is kept, saved and
    /// copied even while its Use flag is false.
    /// </summary>
    public class ProfileContainerAdvancedSettings : ContainerAdvancedSettings
    {
        public bool UseKeepLocalDir { get; internal set; }
        public EnableState KeepLocalDir { get; internal set; }
        public bool UseDeleteLocalProfileWhenVHDShouldApply { get; internal set; }
        public EnableState DeleteLocalProfileWhenVHDShouldApply { get; internal set; }
        public bool UseProfileDirSDDL {  get; internal set; }
        /// <summary>
        /// Kept as a plain string; this class neither parses nor validates it.
        /// </summary>
        public string ProfileDirSDDL { get; internal set; }
        public bool UseProfileType { get; internal set; }
        public ProfileType ProfileType { get; internal set; }
        public bool UseSetTempToLocalPath { get; internal set; }
        /// <summary>
        /// The value type here is TempFolderRedirectionMode, not EnableState, although the name
        /// reads like an on/off switch. It still goes through the same generic Property call.
        /// </summary>
        public TempFolderRedirectionMode SetTempToLocalPath { get; internal set; }
        public bool UseCleanOutNotifications { get; internal set; }
        public EnableState CleanOutNotifications { get; internal set; }
        public bool UseInstallAppxPackages { get; internal set; }
        public EnableState InstallAppxPackages { get; internal set; }
        public bool UseRebootOnUserLogoff { get; internal set; }
        public EnableState RebootOnUserLogoff { get; internal set; }
        public bool UseRoamIdentity { get; internal set; }
        public EnableState RoamIdentity { get; internal set; }
        public bool UseShutdownOnUserLogoff { get; internal set; }
        public EnableState ShutdownOnUserLogoff { get; internal set; }
        internal override string GetObjectTableDesc()
        {
            return "FSLogix Profile Container Advanced Settings";
        }

        /// <summary>
        /// The base call runs first on the same node. On load, inherited settings are filled before
        /// these pairs are read; on save, they are written before these pairs.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // Each setting is paired with its Enabled and Value children, for example
            // KeepLocalDir/Enabled for the flag and KeepLocalDir/Value for the state. The element
            // names are literal strings, so renaming a property leaves them unchanged.
            UseKeepLocalDir = RASSerialize.Property(UseKeepLocalDir, bLoad, ref parentNode, "KeepLocalDir/Enabled");
            KeepLocalDir = RASSerialize.Property(KeepLocalDir, bLoad, ref parentNode, "KeepLocalDir/Value");
            UseDeleteLocalProfileWhenVHDShouldApply = RASSerialize.Property(UseDeleteLocalProfileWhenVHDShouldApply, bLoad, ref parentNode, "DeleteLocalProfileWhenVHDShouldApply/Enabled");
            DeleteLocalProfileWhenVHDShouldApply = RASSerialize.Property(DeleteLocalProfileWhenVHDShouldApply, bLoad, ref parentNode, "DeleteLocalProfileWhenVHDShouldApply/Value");
            UseProfileDirSDDL = RASSerialize.Property(UseProfileDirSDDL, bLoad, ref parentNode, "ProfileDirSDDL/Enabled");
            ProfileDirSDDL = RASSerialize.Property(ProfileDirSDDL, bLoad, ref parentNode, "ProfileDirSDDL/Value");
            UseProfileType = RASSerialize.Property(UseProfileType, bLoad, ref parentNode, "ProfileType/Enabled");
            ProfileType = RASSerialize.Property(ProfileType, bLoad, ref parentNode, "ProfileType/Value");
            UseSetTempToLocalPath = RASSerialize.Property(UseSetTempToLocalPath, bLoad, ref parentNode, "SetTempToLocalPath/Enabled");
            SetTempToLocalPath = RASSerialize.Property(SetTempToLocalPath, bLoad, ref parentNode, "SetTempToLocalPath/Value");
            UseCleanOutNotifications = RASSerialize.Property(UseCleanOutNotifications, bLoad, ref parentNode, "CleanOutNotifications/Enabled");
            CleanOutNotifications = RASSerialize.Property(CleanOutNotifications, bLoad, ref parentNode, "CleanOutNotifications/Value");
            UseInstallAppxPackages = RASSerialize.Property(UseInstallAppxPackages, bLoad, ref parentNode, "InstallAppxPackages/Enabled");
            InstallAppxPackages = RASSerialize.Property(InstallAppxPackages, bLoad, ref parentNode, "InstallAppxPackages/Value");
            UseRebootOnUserLogoff = RASSerialize.Property(UseRebootOnUserLogoff, bLoad, ref parentNode, "RebootOnUserLogoff/Enabled");
            RebootOnUserLogoff = RASSerialize.Property(RebootOnUserLogoff, bLoad, ref parentNode, "RebootOnUserLogoff/Value");
            UseRoamIdentity = RASSerialize.Property(UseRoamIdentity, bLoad, ref parentNode, "RoamIdentity/Enabled");
            RoamIdentity = RASSerialize.Property(RoamIdentity, bLoad, ref parentNode, "RoamIdentity/Value");
            UseShutdownOnUserLogoff = RASSerialize.Property(UseShutdownOnUserLogoff, bLoad, ref parentNode, "ShutdownOnUserLogoff/Enabled");
            // ShutdownOnUserLogoff is the last pair read or written. Any pair added after it also
            // needs a matching pair of lines in CopyFrom.
            ShutdownOnUserLogoff = RASSerialize.Property(ShutdownOnUserLogoff, bLoad, ref parentNode, "ShutdownOnUserLogoff/Value");
        }

        /// <summary>
        /// A null other returns at once and leaves every field unchanged. Otherwise the base copies
        /// the inherited settings before the pairs below are copied.
        /// </summary>
        public void CopyFrom(ProfileContainerAdvancedSettings other)
        {
            if (other == null) return;
            base.CopyFrom(other);
            // These are plain assignments of bools, enums and a string, so no mutable object is
            // shared between the two instances. For example, if other has UseRoamIdentity false
            // and RoamIdentity set, this instance gets the same false flag and the same value.
            UseKeepLocalDir = other.UseKeepLocalDir;
            KeepLocalDir = other.KeepLocalDir;
            UseDeleteLocalProfileWhenVHDShouldApply = other.UseDeleteLocalProfileWhenVHDShouldApply;
            DeleteLocalProfileWhenVHDShouldApply = other.DeleteLocalProfileWhenVHDShouldApply;
            UseProfileDirSDDL = other.UseProfileDirSDDL;
            ProfileDirSDDL = other.ProfileDirSDDL;
            UseProfileType = other.UseProfileType;
            ProfileType = other.ProfileType;
            UseSetTempToLocalPath = other.UseSetTempToLocalPath;
            SetTempToLocalPath = other.SetTempToLocalPath;
            UseCleanOutNotifications = other.UseCleanOutNotifications;
            CleanOutNotifications = other.CleanOutNotifications;
            UseInstallAppxPackages = other.UseInstallAppxPackages;
            InstallAppxPackages = other.InstallAppxPackages;
            UseRebootOnUserLogoff = other.UseRebootOnUserLogoff;
            RebootOnUserLogoff = other.RebootOnUserLogoff;
            UseRoamIdentity = other.UseRoamIdentity;
            RoamIdentity = other.RoamIdentity;
            UseShutdownOnUserLogoff = other.UseShutdownOnUserLogoff;
            ShutdownOnUserLogoff = other.ShutdownOnUserLogoff;
        }
    }
}
