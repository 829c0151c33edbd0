/*
 * Holds a site's default allowed-devices policy, identified by
 * RASDefaultObject.AllowedDevicesSettings. It keeps an allow flag and a minimum build number for
 * each client platform, plus a mode, a security-patch flag and a replicate flag. Serialize moves
 * every value to and from XML in one ordered pass for both load and save: the allow flags come
 * first, then the mode and replicate flag, then the minimum builds. SiteId maps to the base
 * m_SiteId field and is shown in the Identity group.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASAllowedDevicesSetting : RASBaseGenericDefaultObj
    {
        [FormatTableView((uint)ETableViewOrder.Order1, (uint)ETableViewGroups.Generic)]
        public bool AllowClientWithSecurityPatchesOnly { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order3, (uint)ETableViewGroups.Generic)]
        public bool AllowClientAndroid { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order4, (uint)ETableViewGroups.Generic)]
        public bool AllowClientWeb { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order5, (uint)ETableViewGroups.Generic)]
        public bool AllowClientIOS { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order6, (uint)ETableViewGroups.Generic)]
        public bool AllowClientLinux { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order7, (uint)ETableViewGroups.Generic)]
        public bool AllowClientMAC { get; internal set; }

        /// <summary>
        /// AllowClientMode, AllowClientWindows and AllowClientWyse carry no FormatTableView
        /// attribute, unlike the flags above, but Serialize still stores them.
        /// </summary>
        public AllowClientMode AllowClientMode { get;  internal set; }
        public bool AllowClientWindows { get;  internal set; }
        public bool AllowClientWyse { get;  internal set; }

        public bool ReplicateSettings { get; internal set; }
        [FormatTableView((uint)ETableViewOrder.Order0, (uint)ETableViewGroups.Identity)]
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        /// <summary>
        /// Unlike the other properties, the minimum build values have public setters, so code
        /// outside the assembly can change them directly.
        /// </summary>
        public uint MinBuildAndroid { get; set; }
        public uint MinBuildWeb { get; set; }
        public uint MinBuildIOS { get; set; }
        public uint MinBuildLinux { get; set; }
        public uint MinBuildMAC { get; set; }
        public uint MinBuildWindows { get; set; }
        public uint MinBuildWyse { get; set; }

        public RASAllowedDevicesSetting() : base()
        {
        }

        internal override uint GetDefaultType()
        {
            return (uint)RASDefaultObject.AllowedDevicesSettings;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Allowed Devices";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Each allow flag has its own key, and the table orders above skip Order2, so adding a
            // platform means a new property, key and Serialize line.
            AllowClientWithSecurityPatchesOnly = RASSerialize.Property<bool>(AllowClientWithSecurityPatchesOnly, bLoad, ref parentNode, Defines.XML_STR_AllowLatestSec);
            AllowClientAndroid = RASSerialize.Property<bool>(AllowClientAndroid, bLoad, ref parentNode, Defines.XML_STR_AllowAppLstDroid);
            AllowClientWeb = RASSerialize.Property<bool>(AllowClientWeb, bLoad, ref parentNode, Defines.XML_STR_AllowAppLstHTML5);
            AllowClientIOS = RASSerialize.Property<bool>(AllowClientIOS, bLoad, ref parentNode, Defines.XML_STR_AllowAppLstIOS);
            AllowClientLinux = RASSerialize.Property<bool>(AllowClientLinux, bLoad, ref parentNode, Defines.XML_STR_AllowAppLstLinux);
            AllowClientMAC = RASSerialize.Property<bool>(AllowClientMAC, bLoad, ref parentNode, Defines.XML_STR_AllowAppLstMAC);
            AllowClientWindows = RASSerialize.Property<bool>(AllowClientWindows, bLoad, ref parentNode, Defines.XML_STR_AllowAppLstWin);
            AllowClientWyse = RASSerialize.Property<bool>(AllowClientWyse, bLoad, ref parentNode, Defines.XML_STR_AllowAppLstWyse);

            // The mode is read and written as its enum type through the generic Property call.
            AllowClientMode = RASSerialize.Property<AllowClientMode>(AllowClientMode, bLoad, ref parentNode, Defines.XML_STR_AllowAppLstSpec);
            ReplicateSettings = RASSerialize.Property<bool>(ReplicateSettings, bLoad, ref parentNode, Defines.XML_STR_Replicate);

            // Each minimum build uses a key of its own that parallels its platform's allow key, so
            // a new platform needs both keys added here.
            MinBuildAndroid = RASSerialize.Property<uint>(MinBuildAndroid, bLoad, ref parentNode, Defines.XML_STR_BuildAppLstDroid);
            MinBuildWeb = RASSerialize.Property<uint>(MinBuildWeb, bLoad, ref parentNode, Defines.XML_STR_BuildAppLstHTML5);
            MinBuildIOS = RASSerialize.Property<uint>(MinBuildIOS, bLoad, ref parentNode, Defines.XML_STR_BuildAppLstIOS);
            MinBuildLinux = RASSerialize.Property<uint>(MinBuildLinux, bLoad, ref parentNode, Defines.XML_STR_BuildAppLstLinux);
            MinBuildMAC = RASSerialize.Property<uint>(MinBuildMAC, bLoad, ref parentNode, Defines.XML_STR_BuildAppLstMAC);
            MinBuildWindows = RASSerialize.Property<uint>(MinBuildWindows, bLoad, ref parentNode, Defines.XML_STR_BuildAppLstWin);
            MinBuildWyse = RASSerialize.Property<uint>(MinBuildWyse, bLoad, ref parentNode, Defines.XML_STR_BuildAppLstWyse);

        }
    }
}
