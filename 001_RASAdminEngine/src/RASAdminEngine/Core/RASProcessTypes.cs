/*
 * Gives fixed numeric ids for three default settings objects.
 */
#pragma warning disable 1591

namespace RASAdminEngine.Core
{
    public enum RASDefaultObjects : uint
    {
        RDSDefaultSettings = 28,
        NotificationDefaultSettings = 34,
        GWDefaultSettings = 42
    }
}
