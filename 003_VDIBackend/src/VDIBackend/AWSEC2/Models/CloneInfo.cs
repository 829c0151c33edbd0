/*
 * Clone settings: optional block devices keyed by string, a subnet, an instance type, and a
 * GuestID that can only be set within this assembly.
 */
namespace VDIBackend.AWSEC2.Models
{
    public class CloneInfo
    {
        public IDictionary<string, BlockDeviceInfo>? BlockDevices { get; init; }

        public string SubnetID { get; init; }

        public string GuestID { get; internal set; }

        public string InstanceType { get; init; }
    }
}
