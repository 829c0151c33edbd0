/*
 * A COM-visible subnet record holding an ID, a name, an availability zone and an IPv4 CIDR block.
 * Its properties are settable only by initializers in this assembly.
 */
namespace VDIInteropServer.Models
{
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("CA735F70-F6AA-47CE-A165-45D19BC0B37B")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class VDISubnet : IVDISubnet
  {
    public string ID               { get; internal init; }
    public string Name             { get; internal init; }
    public string AvailabilityZone { get; internal init; }
    public string IPv4CidrBlock    { get; internal init; }
  }
}
