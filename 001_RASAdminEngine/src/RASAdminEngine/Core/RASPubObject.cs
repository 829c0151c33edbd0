/*
 * Defines uint codes for kinds of published object, with Any at zero and the other kinds numbered
 * one through ten.
 */
namespace RASAdminEngine.Core
{
    /// <summary>
    /// Published object types.
    /// </summary>
    public enum RASPubObject : uint
    {
        Any = 0,
        Folder = 1,
        RDSApp = 2,
        RDSDesktop = 3,
        VDIDesktop = 4,
        PCDesktop = 5,
        PCApp = 6,
        VDIApp = 7,
        AVDApp = 8,
        AVDDesktop = 9,
        LocalApp = 10
    }
}
