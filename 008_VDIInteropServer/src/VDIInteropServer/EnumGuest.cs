/*
 * A COM-visible enumerator of guest info items that delegates to the middleware enumerator it
 * wraps. Clone clones that inner enumerator and wraps the copy in a new EnumGuest.
 */
namespace VDIInteropServer
{
  using System.Runtime.InteropServices;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Models;

  [ComVisible(true)]
  [Guid("864D055D-5D45-4B98-91B2-BFEF13558F6B")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class EnumGuest : EnumItemWrapper<IGuestInfo>, IEnumGuest
  {
    internal EnumGuest(IEnumItem<IGuestInfo> nextMiddleware)
      : base(nextMiddleware)
    { }

    public void Clone(out IEnumGuest clone)
    { clone = new EnumGuest(CloneEnumItem()); }
  }
}
