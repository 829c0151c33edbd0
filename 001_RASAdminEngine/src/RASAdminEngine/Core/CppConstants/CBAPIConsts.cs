/*
 * Holds a minimum, maximum and default buffer size; the default 10240 lies inside the 4096 to
 * 20480 range.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class CBAPIConsts
    {
        public const int P_V_MAX_APIBUFFERSIZE_MIN = 4096;
        public const int P_V_MAX_APIBUFFERSIZE_MAX = 20480;
        public const int P_D_MAX_APIBUFFERSIZE = 10240;
    }
}
