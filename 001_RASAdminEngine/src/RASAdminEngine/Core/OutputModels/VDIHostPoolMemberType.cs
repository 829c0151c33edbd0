/*
 * Pool member kind; the host and guest names alias each other, sharing 0 and 2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum VDIHostPoolMemberType : uint
    {
        AllHostsInProvider  = 0,
        AllGuestsInProvider = 0,
        Host                = 2,
        Guest               = 2,
        NativePool = 3
    };
}
