/*
 * Identifier and name of a VPC, set only at initialization.
 */
namespace VDIBackend.Models;

public class VpcInfo
{
    public string ID { get; init; }
    public string Name { get; init; }
}
