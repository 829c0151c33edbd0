/*
 * A COM-visible list of guests over a middleware item list. _NewEnum asks the wrapped list for a
 * fresh enumerator and returns it as an EnumGuest.
 */
namespace VDIInteropServer
{
  using System.Runtime.InteropServices;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Models;

  [ComVisible(true)]
  [Guid("5B1A71C9-D969-4D30-BD22-CABB25261C6B")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class GuestList : ItemListWrapper<IGuestInfo>, IGuestList
  {
    internal GuestList(IItemList<IGuestInfo> nextMiddleware)
      : base(nextMiddleware)
    { }

    public IEnumGuest _NewEnum()
    { return new EnumGuest(CreateEnumItem()); }
  }
}
