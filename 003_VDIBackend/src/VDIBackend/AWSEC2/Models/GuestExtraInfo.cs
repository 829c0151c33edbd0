/*
 * Extra guest details: an optional list of block devices and the instance type.
 */
namespace VDIBackend.AWSEC2.Models
{
    public class GuestExtraInfo
    {
        public IReadOnlyList<BlockDeviceInfo>? BlockDevices { get; init; }

        public string InstanceType { get; init; }
    }
}
