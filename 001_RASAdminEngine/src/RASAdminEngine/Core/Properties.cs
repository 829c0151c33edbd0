/*
 * Collects the key strings that engine code uses to read guest connection, load-balancing,
 * inheritance and permission settings, as internal constants of one static class.
 */
namespace RASAdminEngine.Core
{
    static class Properties
    {
        internal const string P_E_GUESTSETTINGS_CONNECTIONTIMEOUT = "ConnectionTimeout";
        internal const string P_E_GUESTSETTINGS_PROTOCOL = "Protocol";

        internal const string P_E_LB_FAILEDDURATION = "FailTime";
        internal const string P_E_LB_PESDURATION = "PersTime";
        internal const string P_E_LB_IS_VDI_GEN_SETTINGS_INHERITED = "IsVDIGenSettingsInherited";
        internal const string P_E_LB_IS_VDI_ACT_SETTINGS_INHERITED = "IsVDIActSettingsInherited";
        internal const string P_E_USEDEFAULTUPDSETTINGS = "UseDefUPDSett";
        internal const string P_E_USEDEFAULTOPTSETTINGS = "UseDefOptSett";
        internal const string P_E_USEDEF_APPPACKAGESETT = "UseDefAppPackageSett";
        internal const string P_E_LB_GRANT_RD_PERM = "VDIGrantRDPerm";
        internal const string P_E_LB_GRANT_RD_PERM_GROUP = "VDIGrantRDPermGrp";
        /// <summary>
        /// Unlike the other keys, this one is a slash path ending in item_0. It names an entry
        /// below VDIRemoteAsstGrp rather than a single setting name.
        /// </summary>
        internal const string P_E_LB_REMOTE_ASST_GRP = "VDIRemoteAsstGrp/item_0";
        internal const string P_E_LB_IS_VDI_SEC_SETTINGS_INHERITED = "IsVDISecSettingsInherited";
    }
}
