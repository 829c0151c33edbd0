/*
 * Entry names and defaults for logon restriction rules under the "LogonRestrictions" key. They
 * cover enabled state, priority, hour plan, connection restriction, disconnecting once time has
 * elapsed, the notify timeout and time extension.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class LogonRestrictionsConsts
    {

        public const string P_K_LOGONRESTRICTIONS = "LogonRestrictions";

        public const string P_E_LR_ENABLED = "Enabled";
        /// <summary>
        /// Enabled, DisconnectIfElapsed and AllowExtendTime default to true. RestrictConnections
        /// defaults to false.
        /// </summary>
        public const bool P_D_LR_ENABLED = true;

        public const string P_E_LR_PRIORITY = "Priority";
        public const int P_D_LR_PRIORITY = 0;

        public const string P_E_LR_HOURPLAN = "HourPlan";
        public const string P_D_LR_HOURPLAN = "";


        public const string P_E_LR_RESTRICTCONNECTIONS = "RestrictConnections";
        public const bool P_D_LR_RESTRICTCONNECTIONS = false;

        public const string P_E_LR_DISCONNECTIFELAPSED = "DisconnectIfElapsed";
        public const bool P_D_LR_DISCONNECTIFELAPSED = true;

        public const string P_E_LR_NOTIFYTIMEOUT = "NotifyTimeout";
        /// <summary>
        /// The default of 900 lies inside the MIN/MAX range of 60..21600 declared below.
        /// </summary>
        public const int P_D_LR_NOTIFYTIMEOUT = 900;

        public const string P_E_LR_ALLOWEXTENDTIME = "AllowExtendTime";
        public const bool P_D_LR_ALLOWEXTENDTIME = true;

        public const int P_V_LR_MIN_NOTIFYTIMEOUT = 60;
        public const int P_V_LR_MAX_NOTIFYTIMEOUT = 21600;


    }

}
