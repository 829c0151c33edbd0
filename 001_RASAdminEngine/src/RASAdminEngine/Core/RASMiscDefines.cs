/*
 * Turns off the missing XML doc comment warning for the public log server, published object and
 * item command enums below.
 */
#pragma warning disable 1591

namespace RASAdminEngine.Core
{
    /// <summary>
    /// All is the largest uint value, and the named codes skip some numbers, such as 4 to 6.
    /// </summary>
    public enum RASLogSrvType : uint
    {
        RDS      = 1,
        VDIHost  = 2,
        Gateway  = 3,
        PA       = 7,
        All      = 0xffffffff
    }

    public enum RASPubObjects : uint
    {
        Any             = 0,
        Folder          = 1,
        RDSApp          = 2,
        RDSDesktop      = 3,
        VDIDesktop      = 4,
        PCDesktop       = 5,
        PCApp           = 6,
        VDIApp          = 7
    }

    public enum PubItemCmd : uint
    {
        SortFolder = 0x1
    }
}
