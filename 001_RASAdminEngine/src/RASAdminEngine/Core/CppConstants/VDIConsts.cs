/*
 * Defines compile-time names and paired values for VDI settings: the string constants name setting
 * entries, and the constants beside them hold a typed value or an enumerated choice for an entry.
 * The class has no state or methods, so it imposes no call order. Because every member is const,
 * C# copies each value into any assembly that reads it, so changing a value takes effect there
 * only after that assembly is rebuilt.
 */
using System;
using System.Linq;

namespace RASAdminEngine.Core.CppConstants
{
    /// <summary>
    /// Several keys here share one string, so code that reads by string cannot tell those constants
    /// apart.
    /// </summary>
    public static class VDIConsts
    {
        /// <summary>
        /// Guest-disk entry names, one per disk property; they have no paired values in this class.
        /// </summary>
        public const string P_E_GUESTDISK_NAME = "DiskName";
        public const string P_E_GUESTDISK_RESOURCE_GROUP = "DiskResourceGroup";
        public const string P_E_GUESTDISK_LOCATION = "DiskLocation";
        public const string P_E_GUESTDISK_ISOSDISK = "IsOsDisk";
        public const string P_E_GUESTDISK_MANAGEDBY = "DiskManagedBy";
        public const string P_E_GUESTDISK_LUN = "DiskLUN";
        public const string P_E_GUESTDISK_SIZE_GB = "DiskSizeGB";
        public const string P_E_GUESTDISK_STORAGE_TYPE = "DiskStorageType";
        public const string P_E_GUESTDISK_ORIGINAL_STORAGE_TYPE = "DiskOriginalStorageType";
        public const string P_E_GUESTDISK_OPTIMIZATION_STATE = "DiskOptimizationState";

        /// <summary>
        /// Protocol choices, which P_D_LB_VDI_PROTOCOL refers to below.
        /// </summary>
        public const int VDI_PROTOCOL_RDP = 0;
        public const int VDI_PROTOCOL_VNC = 1;

        /// <summary>
        /// VDI mode values are listed out of numeric order; each has a distinct number, and the
        /// quoted text beside each gives its label.
        /// </summary>
        public const uint P_V_VDI_MODE_SUSPEND = 4;  // "VDI Mode: Suspend"
        public const uint P_V_VDI_MODE_RESET = 3;  // "VDI Mode: Reset"
        public const uint P_V_VDI_MODE_KEEPSTATE = 0;  // "VDI Mode: Keep State"
        public const uint P_V_VDI_MODE_STOP = 2;  // "VDI Mode: Stop"
        public const int MAX_PROVDIDERS_FOR_DISTRIBUTION = 100;

        /// <summary>
        /// Key names for the top-level VDI settings groups.
        /// </summary>
        public const string P_K_VDI = "VDISettings";
        public const string P_K_VDIHOSTS = "VDIHosts";
        public const string P_K_VDIHOSTSGROUP = "VDIHostsGroup";
        public const string P_K_VDIDEFAULTSETTINGS = "VDIDefaultSettings";
        /// <summary>
        /// Shares the string "VDIHostsGroup" with P_K_VDIHOSTSGROUP, so both constants address the
        /// same entry.
        /// </summary>
        public const string P_K_VDIPOOLS = "VDIHostsGroup";
        public const string P_E_LB_POOLWILDCARD = "WildCard";
        /// <summary>
        /// The single asterisk paired with the "WildCard" entry name above.
        /// </summary>
        public const string P_D_LB_POOLWILDCARD = "*";
        public const string P_E_LB_POOLDEFAULT = "Default";
        // Pool
        public const string P_E_LB_POOLID = "VDIPoolID";
        public const Boolean P_D_LB_POOLENABLED = true;

        /// <summary>
        /// Pool member entries mostly use short names such as "Typ", "GID" or "NPID", and those
        /// exact strings are what get matched, not the constant names.
        /// </summary>
        public const string P_E_LB_POOLMEMBERINDEX = "PoolMemberIndex";
        public const string P_E_LB_POOLMEMBERTYPE = "Typ";
        public const string P_E_LB_POOLMEMBERNAME = "Name";
        public const string P_E_LB_POOLMEMBERID = "ID";
        public const string P_E_LB_POOLMEMBERGUESTID = "GID";
        public const string P_E_LB_POOLMEMBERHOSTID = "Servers";
        public const string P_E_LB_POOLMEMBERPOOLID = "PID";
        public const string P_E_LB_POOLMEMBERNATIVEPOOLID = "NPID";
        public const string P_E_LB_POOLMEMBERTEMPLATEID = "TID";
        public const string P_E_LB_POOLMEMBERTEMPLATEVERSIONID = "TemplateVersionID";
        public const string P_E_LB_POOLMEMBERTEMPLATETAGID = "TemplateTagID";

        public const string P_E_LB_RESOURCEGROUP = "RsrcGrp";
        public const string P_E_LB_HASAVAILABILITYSET = "HasAvailSet";
        public const string P_E_LB_AVAILABILITYSET = "AvailSet";
        public const Boolean P_D_LB_HASAVAILABILITYSET = false;

        public const string P_E_LB_SUBNET_ID = "SubnetID";
        /// <summary>
        /// "Name" is also P_E_LB_POOLMEMBERNAME, so a subnet name and a pool member name are told
        /// apart only by the context they are read in.
        /// </summary>
        public const string P_E_LB_SUBNET_NAME = "Name";
        public const string P_E_LB_SUBNET_AVAILABILITYZONE = "AvailabilityZone";
        public const string P_E_LB_SUBNET_IPV4CIDRBLOCK = "IPV4Cidr";
        public const string P_E_LB_SUBNETS = "Subnets";

        /// <summary>
        /// Declared as a separate literal from the AVD Personal limit below, so changing one leaves
        /// the other at 20.
        /// </summary>
        public const int P_D_LB_VDI_MAX_HOSTS_FROM_TEMPLATE_IN_POOL = 20;

        // AVD Personal is the same as VDI.
        public const int P_D_LB_AVD_PERSONAL_MAX_HOSTS_FROM_TEMPLATE_IN_POOL = 20;

        public const string P_E_LB_DELGUEST_ID = "ObjID";

        // Guest
        public const string P_E_OVERRIDEEOU = "OverrideOU";
        // Bool value
        public const Boolean P_D_OVERRIDEEOU = false;
        public const string P_E_OVERRIDEHIGHAVAILABILITY = "OverrideHighAvailability";
        public const Boolean P_D_OVERRIDEHIGHAVAILABILITY = false;
        public const string P_E_OVERRIDESTORAGE = "OverrideStorage";
        public const Boolean P_D_OVERRIDESTORAGE = false;
        public const string P_E_OVERRIDEVIRTUALNETWORK = "OverrideVirtualNetwork";
        public const Boolean P_D_OVERRIDEVIRTUALNETWORK = false;
        // SubnetSource tells if the subnet came from the template, or was selected by the user.
        // It could be 0 (SUBNET_SRC_TEMPLATE this came from the Template), or 1 (SUBNET_SRC_SELECTION this was selected in the UI)
        public const string P_E_LB_SUBNETSOURCE = "SubnetSource";
        /// <summary>
        /// The two SubnetSource choices described in the comment above.
        /// </summary>
        public const int P_V_LB_SUBNETSOURCE_TEMPLATE = 0;
        public const int P_V_LB_SUBNETSOURCE_SELECTION = 1;
        /// <summary>
        /// Written as the literal 0, not as P_V_LB_SUBNETSOURCE_TEMPLATE, so it equals the template
        /// choice only while that constant stays 0.
        /// </summary>
        public const int P_D_LB_SUBNETSOURCE = 0;
        public const string P_E_OVERRIDECLUSTER = "OverrideCluster";
        public const Boolean P_D_OVERRIDECLUSTER = false;

        public const string P_E_AVAILABILITYOPTIONS = "AvailabilityOptions";
        public const int P_V_AVAILABILITYOPTIONS_NOINFRASTRUCTURE = 0;
        public const int P_V_AVAILABILITYOPTIONS_AVAILABILITYSET = 1;
        public const int P_V_AVAILABILITYOPTIONS_AVAILABILITYZONE = 2;
        /// <summary>
        /// Refers to the no-infrastructure choice, so it follows that constant's value, currently
        /// 0.
        /// </summary>
        public const int P_D_AVAILABILITYOPTIONS = P_V_AVAILABILITYOPTIONS_NOINFRASTRUCTURE;
        public const string P_E_AVAILABILITYPREFZONE = "AvailabilityPreferredZone";
        public const string P_D_AVAILABILITYPREFZONE = "";

        public const string P_E_LB_VDIGROUPNAME = "VDIGroupName";
        /// <summary>
        /// Shares the string "VDIHosts" with P_K_VDIHOSTS above.
        /// </summary>
        public const string P_E_LB_VDIHOST = "VDIHosts";
        public const string P_E_LB_VDIHOSTSCOUNT = "VDIHostsIndex";
        public const string P_E_LB_VDIHOSTGROUPINDEX = "VDIHostGroupIndex";

        /// <summary>
        /// The entry name is the short form "MxGsts", paired with the int value 10000 on the next
        /// line.
        /// </summary>
        public const string P_E_LB_VDIMAXGUESTS = "MxGsts";
        public const int P_D_LB_VDIMAXGUESTS = 10000;

        public const string P_E_LB_VDI_ID = "ID";
        public const string P_E_LB_VDI_HOSTNAME = "HostName";
        public const string P_E_LB_VDI_DIRECTADDR = "Direct";
        public const string P_E_LB_VDI_PHYSICALMEM = "PhysicalMem";
        public const string P_E_LB_VDI_HOST_PORT = "HostPort";
        public const int P_D_LB_VDI_HOST_PORT = 0;
        public const string P_E_LB_VDI_ENABLED = "Enabled";
        /// <summary>
        /// The _ID and plain username constants both resolve to "VDIUserName", and both are paired
        /// with an empty string.
        /// </summary>
        public const string P_E_LB_VDI_USERNAME_ID = "VDIUserName";
        public const string P_D_LB_VDI_USERNAME_ID = "";
        public const string P_E_LB_VDI_USERNAME = "VDIUserName";
        public const string P_D_LB_VDI_USERNAME = "";
        /// <summary>
        /// Likewise, the password key and password constants both resolve to "VDIPassword".
        /// </summary>
        public const string P_E_LB_VDI_PASSWORD_KEY = "VDIPassword";
        public const string P_D_LB_VDI_PASSWORD_KEY = "";
        public const string P_E_LB_VDI_PASSWORD = "VDIPassword";
        public const string P_D_LB_VDI_PASSWORD = "";
        /// <summary>
        /// Paired with the int value 0 on the next line.
        /// </summary>
        public const string P_E_LB_VDI_PWBUFFSIZE = "VDIPWBuffSize";
        public const int P_D_LB_VDI_PWBUFFSIZE = 0;
        public const string P_E_LB_VDI_TYPE = "Type";
        public const string P_E_LB_VDI_PROTOCOL = "Protocol";
        /// <summary>
        /// Refers to VDI_PROTOCOL_RDP, so it resolves to 0.
        /// </summary>
        public const int P_D_LB_VDI_PROTOCOL = VDI_PROTOCOL_RDP;
        public const string P_E_LB_VDI_HOST_OS = "HostOS";
        /// <summary>
        /// Typed uint, unlike the int protocol values, so code comparing the two needs matching
        /// types.
        /// </summary>
        public const uint P_D_LB_VDI_HOST_OS = 1;
        public const string P_E_LB_VDI_RUNAS_PROXY = "RunAsProxy";
        public const bool P_D_LB_VDI_RUNAS_PROXY = false;
        /// <summary>
        /// Has no matching entry-name constant in this class, unlike most paired values here.
        /// </summary>
        public const int P_D_LB_VDI_PROVIDER_HOST_PORT = 0;
        public const string P_E_LB_VDI_REMOTEPC_TARGETOU = "TargetOU";
        public const string P_D_LB_VDI_REMOTEPC_TARGETOU = "";
        public const string P_E_LB_VDI_REMOTEPC_SUBNET = "Subnet";
        /// <summary>
        /// Holds the all-zero address written in dotted IPv4 form.
        /// </summary>
        public const string P_D_LB_VDI_REMOTEPC_SUBNET = "0.0.0.0";
        public const string P_E_LB_VDI_RESOURCE_POOL = "ResourcePool";
        public const string P_D_LB_VDI_RESOURCE_POOL = "";
        public const string P_E_LB_VDI_RESOURCE_POOLID = "ResourcePoolID";
        public const string P_D_LB_VDI_RESOURCE_POOLID = "";
        public const string P_E_LB_VDI_USE_ALL_GUEST = "UseAllGuest";
        public const bool P_D_LB_VDI_USE_ALL_GUEST = false;
        public const string P_E_LB_VDI_USE_DEDICATED_VDI_AGENT = "UseDedicatedVDIAgent";
        public const bool P_D_LB_VDI_USE_DEDICATED_VDI_AGENT = false;
        public const string P_E_LB_VDI_ENABLE_MAC_MANAGEMENT = "EnableMacManagement";
        public const bool P_D_LB_VDI_ENABLE_MAC_MANAGEMENT = false;
        public const string P_E_LB_IS_VDI_GEN_SETTINGS_INHERITED = "IsVDIGenSettingsInherited";
        /// <summary>
        /// Permission and group entry names with no paired values in this class.
        /// </summary>
        public const string P_E_LB_GRANT_RD_PERM ="VDIGrantRDPerm";
        public const string P_E_LB_GRANT_RD_PERM_GROUP ="VDIGrantRDPermGrp";
        public const string P_E_LB_REMOTE_ASST_GRP ="VDIRemoteAsstGrp";
    }
}
