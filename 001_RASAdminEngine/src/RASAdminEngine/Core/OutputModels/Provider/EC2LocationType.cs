/*
 * Location kinds 0-2 where RegionName and IPAddress repeat 0 and RegionCode and EC2RegionCode
 * repeat 1.
 */
namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum EC2LocationType : uint {
        Default = 0, //Default
        OptedIn = 1,
        EndpointUrl = 2,
        RegionName = Default,
        RegionCode = OptedIn,
        IPAddress = Default,
        EC2RegionCode = OptedIn
    }
}
