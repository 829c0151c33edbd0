/*
 * Subnet identity with its availability zone and IPv4 CIDR range.
 */
namespace VDIBackend.Models;

public class VDISubnet
{
    public string ID { get; init; }
    public string Name { get; init; }
    public string AvailabilityZone { get; init; }
    public string IPv4CidrBlock { get; init; }
}
