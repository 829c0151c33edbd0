/*
 * A COM-visible list of VDI subnets over a middleware item list. _NewEnum asks the wrapped list
 * for a fresh enumerator and returns it as an EnumVDISubnet.
 */
namespace VDIInteropServer
{
  using System.Runtime.InteropServices;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Models;

  [ComVisible(true)]
  [Guid("231D585D-523F-4566-96AC-4B8D1989E360")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class VDISubnetList : ItemListWrapper<IVDISubnet>, IVDISubnetList
  {
    internal VDISubnetList(IItemList<IVDISubnet> nextMiddleware)
      : base(nextMiddleware)
    { }

    public IEnumVDISubnet _NewEnum()
    { return new EnumVDISubnet(CreateEnumItem()); }
  }
}
