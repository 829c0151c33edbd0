/*
 * Setting names for CPU optimization, each followed by its default value, plus processing bounds;
 * the default thresholds rise as idle 5, trigger 25, critical 80, and all three sit inside the 1
 * to 99 processing bounds.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class CPUOptimizationConsts
    {
        public const string P_E_CPU_ENABLED = "EnableCPUOptimization";
        public const bool P_D_CPU_ENABLED = true;

        public const string P_E_CPU_TRIGVALUE = "TriggerValue";
        public const int P_D_CPU_TRIGVALUE = 25;

        public const string P_E_CPU_CRITICALVALUE = "CriticalValue";
        public const int P_D_CPU_CRITICALVALUE = 80;

        public const string P_E_CPU_IDLEVALUE = "IdleValue";
        public const int P_D_CPU_IDLEVALUE = 5;

        public const string P_E_CPU_EXCLUDELIST = "CPUExcludeList";
        /// <summary>
        /// The default exclude list is a placeholder wrapped in percent signs, not a literal
        /// process list.
        /// </summary>
        public const string P_D_CPU_EXCLUDELIST = "%RASPROCESSES%";

        public const int P_V_CPU_MIN_PROCESSING = 1;
        public const int P_V_CPU_MAX_PROCESSING = 99;
        /// <summary>
        /// This notification name has no matching default constant in this class.
        /// </summary>
        public const string P_E_CPU_NOTIF = "CPU_Notif_Time";
    };
}
