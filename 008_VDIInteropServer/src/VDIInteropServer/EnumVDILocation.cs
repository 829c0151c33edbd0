/*
 * A COM-visible enumerator of VDI locations that delegates to a wrapped middleware enumerator.
 * Clone duplicates the inner enumerator and wraps the duplicate in a new EnumVDILocation.
 */
namespace VDIInteropServer
{
  using System.Runtime.InteropServices;

  using VDIInteropServer.Middleware.Generic;
  using VDIInteropServer.Models;

  [ComVisible(true)]
  [Guid("7EA1E109-3819-4275-998D-C87CFB16D8DB")]
  [ClassInterface(ClassInterfaceType.None)]
  public class EnumVDILocation : EnumItemWrapper<IVDILocation>, IEnumVDILocation
  {
    internal EnumVDILocation(IEnumItem<IVDILocation> nextMiddleware)
      : base(nextMiddleware)
    { }

    public void Clone(out IEnumVDILocation clone)
    { clone = new EnumVDILocation(CloneEnumItem()); }
  }
}
