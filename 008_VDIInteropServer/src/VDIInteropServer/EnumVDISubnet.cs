/*
 * A COM-visible enumerator of VDI subnets that delegates to a wrapped middleware enumerator. Clone
 * duplicates the inner enumerator and wraps the duplicate in a new EnumVDISubnet.
 */
namespace VDIInteropServer
{
  using System.Runtime.InteropServices;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Models;

  [ComVisible(true)]
  [Guid("2E556333-E40B-46BA-BA5E-6E36EB2D901B")]
  [ClassInterface(ClassInterfaceType.None)]
  public class EnumVDISubnet : EnumItemWrapper<IVDISubnet>, IEnumVDISubnet
  {
    internal EnumVDISubnet(IEnumItem<IVDISubnet> nextMiddleware)
      : base(nextMiddleware)
    { }

    public void Clone(out IEnumVDISubnet clone)
    { clone = new EnumVDISubnet(CloneEnumItem()); }
  }
}
