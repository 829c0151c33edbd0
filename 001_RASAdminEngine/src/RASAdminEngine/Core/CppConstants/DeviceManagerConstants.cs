/*
 * Holds compile-time names and values for device-manager settings. String constants name stored
 * keys and entries, and numeric and boolean constants give defaults, allowed ranges and enumerated
 * choices. Many entry names come with a constant of the same suffix under the P_D_ prefix, so code
 * that reads an entry finds its default by matching the suffix. These are C# const fields, so
 * their values are copied into every assembly that uses them at compile time. Changing a value
 * here therefore takes effect in a caller only after that caller is rebuilt.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class DeviceManagerConsts
    {
        public const string P_K_QUICKPADLIST = "QuickPads";
        public const string P_E_DEVICE_NAME = "RD_SYSTEM_HOST_NAME";
        public const string P_E_DEVICE_ENABLED = "Enabled";
        public const string P_E_DEVICE_DESCRIPTION = "Description";
        public const string P_E_DEVICE_MAC = "MAC";
        public const string P_E_DEVICE_GROUPID = "GroupID";
        public const string P_E_DEVICE_OSTYPE = "OSType";
        public const int P_D_DEVICE_REFRESH = 5;
        /// <summary>
        /// -1 and -2 are distinct negative values, so an integer compared against both matches at
        /// most one of them.
        /// </summary>
        public const int P_D_DEVICE_FINDDEFAULTGROUPID = -1;
        public const int P_D_DEVICE_ALL = -2;

        /// <summary>
        /// These are three separate entry names, one each for OS, general and firewall settings, so
        /// each flag is stored and read on its own.
        /// </summary>
        public const string P_E_DEVICE_USEGROUPOSSETTINGS = "UseGrpOsSettings";
        public const string P_E_DEVICE_USEGROUPGENERALSETTINGS = "UseGrpGeneralSettings";
        public const string P_E_DEVICE_USEGROUPFIREWALLSETTINGS = "UseGrpFirewallSettings";

        /// <summary>
        /// Only these two object-type values are defined here: 0 for a group and 1 for a device.
        /// Any other integer matches neither.
        /// </summary>
        public const int P_V_OBJTYPE_DEVICEGROUP = 0;
        public const int P_V_OBJTYPE_DEVICE = 1;
        /// <summary>
        /// The angle brackets are part of the literal, so a comparison against this group name must
        /// include them.
        /// </summary>
        public const string P_V_DEFAULT_GROUPNAME = "<Default>";

        // from CDevice
        public const int P_V_VMWARE_PROTOCOL_RDP = 0;
        public const int P_V_VMWARE_DESKTOP_MODE_PROMPT = 0;
        /// <summary>
        /// 3389 is the standard TCP port of the Remote Desktop Protocol.
        /// </summary>
        public const int P_D_RDP_PORT = 3389;

        public const int P_V_VNC_SPEED_LAN = 0;
        public const int P_V_VNC_JPEG_QUALITY_LOW = 0;

        public const string P_E_TCOPTIONS_SHOWUNMANAGEDDEV = "ShowUnmanagedDev";
        public const bool P_D_TCOPTIONS_SHOWUNMANAGEDDEV = true;

        public const string P_E_TCOPTIONS_AUTOPAIRWINDEVICES = "AutoPairWinDev";
        public const bool P_D_TCOPTIONS_AUTOPAIRWINDEVICES = false;

        public const string P_E_TCOPTIONS_ENABLE = "DeviceMangerFeature";
        public const bool P_D_TCOPTIONS_ENABLE = true;

        public const string P_E_TCOPTIONS_SHOWSINGLEENTRY_DEVICENAME = "ShowSingleEntryForDeviceName";
        public const bool P_D_TCOPTIONS_SHOWSINGLEENTRY_DEVICENAME = false;

        /// <summary>
        /// The default of 30 days lies inside the 7 to 60 range given by the MIN and MAX constants.
        /// Nothing in this class clamps a stored value into that range, so any range check has to
        /// happen where the value is read or written.
        /// </summary>
        public const string P_E_TCOPTIONS_CLEANUPDAYS = "CleanUpDevicesDays";
        public const int P_D_TCOPTIONS_CLEANUPDAYS = 30;
        public const int P_V_TCOPTIONS_CLEANUPDAYS_MIN = 7;
        public const int P_V_TCOPTIONS_CLEANUPDAYS_MAX = 60;

        /*Windows Device settings*/
        public const string P_E_WINDEV_FIREWALL_SETTINGS = "FWSetts";
        public const bool P_D_WINDEV_FIREWALL_SETTINGS = true;
        public const string P_E_WINDEV_FIREWALL_INBOUNDPORTS = "InboundPorts";
        public const string P_E_WINDEV_FIREWALL_OUTBOUNDPORTS = "OutboundPorts";
        public const string P_D_WINDEV_FIREWALL_OUTBOUNDPORTS = "";

        public const string P_E_WINDEV_CONFIRM_SHADOWING = "ConfrmShdw";
        public const bool P_D_WINDEV_CONFIRM_SHADOWING = true;

        public const string P_E_WINDEV_DISABLEPRNTSCREEN = "DisablePrntScreen";
        public const bool P_D_WINDEV_DISABLEPRNTSCREEN = false;

        public const string P_E_WINDEV_REPLACEDESKTOP = "RepDsktp";
        public const bool P_D_WINDEV_REPLACEDESKTOP = false;

        public const string P_E_WINDEV_KIOSKMODE = "Kiosk";
        public const bool P_D_WINDEV_KIOSKMODE = false;

        public const string P_E_WINDEV_USECLIENTASDESKTOP = "ClntDsktp";
        public const bool P_D_WINDEV_USECLIENTASDESKTOP = false;

        public const string P_E_WINDEV_LOCAL_ADMIN_PASSWORD = "LclAdminPW";
        public const string P_D_WINDEV_LOCAL_ADMIN_PASSWORD = "Pa$$w0rd";
        public const string P_E_WINDEV_LOCAL_ADMIN_PWBUFFSIZE = "PWBuffSize";

        public const string P_E_WINDEV_DISABLEREMOVABLERIVE = "DisableRemovableDrive";
        public const int P_D_WINDEV_DISABLEREMOVABLERIVE = 0;

        /// <summary>
        /// %d is a printf-style integer placeholder, and .NET string.Format leaves it untouched.
        /// Code building the real entry name must replace it itself; for example, index 3 turns
        /// "DevCol_%d" into "DevCol_3".
        /// </summary>
        public const string P_E_DEVICE_COLOR = "DevCol_%d";


        /*Latest Security Patches*/
        public const string P_E_ALLOWLATESTSECURITYPATCHLEVEL = "AllowLatestSec";
        public const bool P_D_ALLOWLATESTSECURITYPATCHLEVEL = false;

        /// <summary>
        /// These three codes, 0, 1 and 2, are the only values defined for this choice.
        /// </summary>
        public const int P_V_ALLOW_ALL = 0;
        public const int P_V_ALLOW_SELECTED_LISTING_SESSION = 1;
        public const int P_V_ALLOW_SELECTED_LISTING = 2;

        /// <summary>
        /// These are per-platform minimum build numbers. The Android, iOS and Linux minimums share
        /// one value and the last two share another, but each is its own constant, so editing one
        /// leaves the others as they are.
        /// </summary>
        public const int P_V_BUILD_APPLST_WIN_MIN = 504;
        public const int P_V_BUILD_APPLST_DROID_MIN = 1188;
        public const int P_V_BUILD_APPLST_IOS_MIN = 1188;
        public const int P_V_BUILD_APPLST_LINUX_MIN = 1188;
        public const int P_V_BUILD_APPLST_MAC_MIN = 827;
        public const int P_V_BUILD_APPLST_WYSE_MIN = 827;

        public const int P_V_TC_ACTION_ALLOW = 0;

        public const int P_V_TC_ACPI_AUTO = 0;

        public const int P_D_POWERCMD_TIMEOUT = 60;

        public const string P_K_TCOPT = "TCOptions";
        public const string P_K_WINDOWSDEVICEGROUP = "WinDevGroup";



        /// <summary>
        /// These are device-filter entries. Each dms_ name is followed by its default, and the OS
        /// and state filters use the value lists declared right after them.
        /// </summary>
        public const string P_E_DMS_NAME = "dms_name";
        public const string P_D_DMS_NAME = "";
        public const string P_E_DMS_OSFILTER = "dms_osfilter";
        public const int P_V_DMS_OSFILTER_ALL = 0;
        public const int P_V_DMS_OSFILTER_SPECIFIC = 1;
        /// <summary>
        /// This default is defined by reference to the ALL value, so it is 0 and follows ALL if
        /// that value changes. P_D_DMS_STATEFILTER below is tied to its own ALL value in the same
        /// way.
        /// </summary>
        public const int P_D_DMS_OSFILTER = P_V_DMS_OSFILTER_ALL;
        public const string P_E_DMS_STATEFILTER = "dms_statefilter";
        public const int P_V_DMS_STATEFILTER_ALL = 0;
        public const int P_V_DMS_STATEFILTER_MANAGED = 1;
        public const int P_V_DMS_STATEFILTER_UNMANAGED = 2;
        public const int P_V_DMS_STATEFILTER_SPECIFIC = 3;
        public const int P_D_DMS_STATEFILTER = P_V_DMS_STATEFILTER_ALL;
        public const string P_E_DMS_CUSTOMOS = "dms_customos";
        public const string P_D_DMS_CUSTOMOS = "";
        public const string P_E_DMS_MACADDRESS = "dms_macaddress";
        public const string P_D_DMS_MACADDRESS = "";
        public const string P_E_DMS_MAXIP = "dms_maxip";
        public const string P_D_DMS_MAXIP = "";
        public const string P_E_DMS_MINIP = "dms_minip";
        public const string P_D_DMS_MINIP = "";
        public const string P_E_DMS_CLIENTVERMIN = "dms_clientVersionMin";
        public const string P_D_DMS_CLIENTVERMIN = "";
        public const string P_E_DMS_CLIENTVERMAX = "dms_clientVersionMax";
        public const string P_D_DMS_CLIENTVERMAX = "";
        /// <summary>
        /// This name carries a %d placeholder, so each index gives a separate entry, for example
        /// dms_osVersions_0 and dms_osVersions_1. Every such entry, like the dms_States_%d ones,
        /// defaults to false.
        /// </summary>
        public const string P_E_DMS_OSVERSIONS = "dms_osVersions_%d";
        public const bool P_D_DMS_OSVERSIONS = false;
        public const string P_E_DMS_STATES = "dms_States_%d";
        public const bool P_D_DMS_STATES = false;
        public const string P_E_DMS_GROUP = "dms_group";
        public const int P_D_DMS_GROUP = 0;
        public const string P_E_DMS_USER = "dms_user";
        public const string P_D_DMS_USER = "";
    }
}
