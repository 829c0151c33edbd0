/*
 * A COM-visible VPC record holding an ID and a name, settable only by initializers in this
 * assembly.
 */
namespace VDIInteropServer.Models
{
  using System.Runtime.InteropServices;

  [ComVisible(true)]
  [Guid("D383E6FC-2C39-4432-B8DF-0F665A72E477")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class VpcInfo : IVpcInfo
  {
    public string ID   { get; internal init; }
    public string Name { get; internal init; }
  }
}
