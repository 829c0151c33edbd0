/*
 * Copies a backend VPC record's ID and name into the interop VpcInfo model.
 */
using Backend = VDIBackend.Models;
using Models = VDIInteropServer.Models;

namespace VDIInteropServer.Middleware.Adapters.Converters;

internal static class VpcInfoExtensions
{
    internal static Models.IVpcInfo Parse(this Backend.VpcInfo vpcInfo)
    {
        return new Models.VpcInfo
        {
            ID = vpcInfo.ID,
            Name = vpcInfo.Name
        };
    }
}
