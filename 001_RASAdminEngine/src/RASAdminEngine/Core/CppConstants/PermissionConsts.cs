/*
 * Defines the names and default values of administrator permission settings. An account type code
 * chooses the kind of administrator, and section names group permissions by object kind. Each
 * named permission flag has a default of true. The site entries have names but no defaults here.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class PermissionConsts
    {
        /// <summary>
        /// Account type codes 0 to 2. The default stored under the "full" entry is root admin (1).
        /// </summary>
        public const int P_V_POWER_ADMIN = 0;
        public const int P_V_ROOT_ADMIN = 1;
        public const int P_V_CUSTOM_ADMIN = 2;
        /// <summary>
        /// Section names, one per group of permission-bearing objects, plus one global group.
        /// </summary>
        public const string P_K_PERMISSION = "permissions";
        public const string P_K_PERMSTHEMES = "PermsThemes";
        public const string P_K_PERMSPUBLOBJ = "PermsPubObjects";
        public const string P_K_PERMSRDSHGROUPS = "PermsRDSHGroups";
        public const string P_K_PERMSREMOTEPC = "PermsRemotePCs";
        public const string P_K_PERMSVDIPOOLS = "PermsVDIPools";
        public const string P_K_PERMSWINDEVICEGROUP = "PermsDevices";
        public const string P_K_PERMSGLOBAL = "PermsGlobal";
        public const string P_E_ACCTYPE = "full";
        public const int P_D_ACCTYPE = P_V_ROOT_ADMIN;
        /// <summary>
        /// Every boolean permission below is paired with a default of true, so a setting that is
        /// absent grants that permission.
        /// </summary>
        public const string P_E_FARM_PERMISSIONS = "farm";
        public const bool P_D_FARM_PERMISSIONS = true;
        public const string P_E_PUBLISIHING_PERMISSIONS = "publishing";
        public const bool P_D_PUBLISIHING_PERMISSIONS = true;
        public const string P_E_CONNECTION_PERMISSIONS = "connection";
        public const bool P_D_CONNECTION_PERMISSIONS = true;
        public const string P_E_SITEINFO_PERMISSIONS = "siteinf";
        public const bool P_D_SITEINFO_PERMISSIONS = true;
        public const string P_E_REPORTING_PERMISSIONS = "reporting";
        public const bool P_D_REPORTING_PERMISSIONS = true;
        public const string P_E_MONITORING_PERMISSIONS = "monitoring";
        public const bool P_D_MONITORING_PERMISSIONS = true;
        public const string P_E_LICENSEINFO_PERMISSIONS = "licenseinfo";
        public const bool P_D_LICENSEINFO_PERMISSIONS = true;
        public const string P_E_COSTINSIGHTS_PERMISSIONS = "costinsights";
        public const bool P_D_COSTINSIGHTS_PERMISSIONS = true;
        public const string P_E_CLIENT_MGMT_PERMISSIONS = "client_mgmnt";
        public const bool P_D_CLIENT_MGMT_PERMISSIONS = true;
        public const string P_E_SESSIONS_MGMT_PERMISSIONS = "sessions_mgmnt";
        public const bool P_D_SESSIONS_MGMT_PERMISSIONS = true;
        public const string P_E_ALLSITES_PERMISSIONS = "allsites";
        public const bool P_D_ALLSITES_PERMISSIONS = true;
        public const string P_E_POLICICES_PERMISSIONS = "policies";
        public const bool P_D_POLICICES_PERMISSIONS = true;
        public const string P_E_POLICICESINFO_PERMISSIONS = "policies_info";
        public const bool P_D_POLICICESINFO_PERMISSIONS = true;
        /// <summary>
        /// These two entries have no P_D_ default in this class, unlike the boolean permissions
        /// above.
        /// </summary>
        public const string P_E_SITE_PERMISSIONS = "site";
        public const string P_E_SITE_RUNTIMEPERMISSIONS = "runtimesites";
    }
}
