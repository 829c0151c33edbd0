/*
 * Numbers RAS object tables with sparse values, so a raw uint may match no name.
 */
#pragma warning disable 1591

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Values have gaps, such as GW at 3 and VDITemplate at 5, so numbers cannot be iterated as a
    /// range. A cast from a stored number should be checked with Enum.IsDefined before it is
    /// treated as a known table.
    /// </summary>
    public enum RASObjects : uint
    {
        NoTable               = 0,
        RDS                   = 1,
        VDIHost               = 2,
        GW                    = 3,
        VDITemplate           = 5,
        PA                    = 7,
        Site                  = 9,
        VDIPool               = 15,
        RDSGroup              = 19,
        LoadBalancer          = 22,
        Connection            = 23,
        Scanning              = 24,
        Printing              = 25,
        System                = 26,
        Licensing             = 27,
        VDI                   = 28,
        ClientRules           = 30,
        Admin                 = 33,
        AdminSession          = 36,
        PubSettings           = 38,
        HALB                  = 40,
        RDSSchedule           = 44,
        Theme                 = 46,
        Notification          = 49,
        NotificationScript    = 50,
        PubGlobal             = 74,
        Certificate           = 77
    }
}
