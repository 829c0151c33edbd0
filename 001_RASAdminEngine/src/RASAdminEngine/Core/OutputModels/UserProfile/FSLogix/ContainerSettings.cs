/*
 * Holds the FSLogix profile container setup with its nested cloud cache options and moves them to
 * and from XML. Serialize handles the flat values on parentNode first. It then handles the user
 * filters under a UsersGroups child and the cloud cache plus its locations under a CloudCache
 * child, each only when that child exists. CopyFrom copies scalars, shares the four lists with the
 * source, and copies cloud cache values into this object's own CloudCacheSettings.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    public class ContainerSettings : RASBaseGenericObj
    {
        [FormatTableView(0, 6)]
        public bool Enabled { get; internal set; }
        [FormatTableView(1, 18)]
        public LocationType LocationType { get; internal set; }
        public List<string> VHDLocations { get; internal set; }
        public List<string> CCDLocations { get; internal set; }
        public ProfileDiskFormat ProfileDiskFormat { get; internal set; }
        public AllocationType AllocationType { get; internal set; }
        public uint DefaultSize { get; internal set; }
        public List<UserFilter> UserInclusionList { get; internal set; }
        public List<UserFilter> UserExclusionList { get; internal set; }
        public CloudCacheSettings CloudCache { get; internal set; }

        /// <summary>
        /// Creating every list and the CloudCache here lets Serialize and CopyFrom use them without
        /// null checks.
        /// </summary>
        public ContainerSettings()
        {
            VHDLocations = new List<string>();
            CCDLocations = new List<string>();
            UserInclusionList = new List<UserFilter>();
            UserExclusionList = new List<UserFilter>();
            CloudCache = new CloudCacheSettings();
        }

        internal override string GetObjectTableDesc()
        {
            return "FSLogix Container Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, "Enabled");
            LocationType = RASSerialize.Property<LocationType>(LocationType, bLoad, ref parentNode, "LocationType");
            // This list goes through CSVList under SMBProfileDisksLocations, and its return is
            // assigned back, unlike the user and cloud lists below.
            VHDLocations = RASSerialize.CSVList(VHDLocations, bLoad, ref parentNode, "SMBProfileDisksLocations");
            ProfileDiskFormat = RASSerialize.Property<ProfileDiskFormat>(ProfileDiskFormat, bLoad, ref parentNode, "ProfileDisksFormat");
            DefaultSize = RASSerialize.Property<uint>(DefaultSize, bLoad, ref parentNode, "DefSize");
            AllocationType = RASSerialize.Property<AllocationType>(AllocationType, bLoad, ref parentNode, "AllocationType");

            // When UsersGroups is absent, both filter lists stay as they are, when loading and
            // when saving.
            XmlNode usersGroupsNode = parentNode.SelectSingleNode("UsersGroups");
            if (usersGroupsNode != null)
            {
                // The return of List is not assigned, so these calls act on the existing list
                // objects; the paths end in IncludeUser_0 and ExcludeUser_0.
                RASSerialize.List(UserInclusionList, bLoad, ref usersGroupsNode, "IncludeUsers/IncludeUser_0");
                RASSerialize.List(UserExclusionList, bLoad, ref usersGroupsNode, "ExcludeUsers/ExcludeUser_0");
            }

            XmlNode cloudCacheNode = parentNode.SelectSingleNode("CloudCache");
            if (cloudCacheNode != null)
            {
                // CloudCacheSettings gets the CloudCache child as its node and resolves its paths
                // below it; CCDLocations is stored there too rather than on parentNode.
                CloudCache.Serialize(bLoad, ref cloudCacheNode);
                RASSerialize.List(CCDLocations, bLoad, ref cloudCacheNode, "CloudProfileDisksLocations/item_0");
            }
        }

        /// <summary>
        /// The four lists are assigned by reference, so afterwards both objects hold the same list
        /// instances and a change through either shows in both. CloudCache keeps its own instance
        /// and takes values through CopyFrom.
        /// </summary>
        public void CopyFrom(ContainerSettings other)
        {
            if (other == null) return;
            Enabled = other.Enabled;
            LocationType = other.LocationType;
            VHDLocations = other.VHDLocations;
            CCDLocations = other.CCDLocations;
            ProfileDiskFormat = other.ProfileDiskFormat;
            DefaultSize = other.DefaultSize;
            AllocationType = other.AllocationType;
            UserInclusionList = other.UserInclusionList;
            UserExclusionList = other.UserExclusionList;
            CloudCache.CopyFrom(other.CloudCache);
        }
    }
}
