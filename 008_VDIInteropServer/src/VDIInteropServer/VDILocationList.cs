/*
 * A COM-visible list of VDI locations over a middleware item list. _NewEnum asks the wrapped list
 * for a fresh enumerator and returns it as an EnumVDILocation.
 */
namespace VDIInteropServer
{
  using System.Runtime.InteropServices;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Models;

  [ComVisible(true)]
  [Guid("1A5C85F7-16D1-4C01-AC74-53B2900E3002")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class VDILocationList : ItemListWrapper<IVDILocation>, IVDILocationList
  {
    internal VDILocationList(IItemList<IVDILocation> nextMiddleware)
      : base(nextMiddleware)
    { }

    public IEnumVDILocation _NewEnum()
    { return new EnumVDILocation(CreateEnumItem()); }
  }
}
