/*
 * Declares a COM collection of VDI locations, offering a count, indexed access and a new
 * enumerator.
 */
using System.Runtime.InteropServices;
using VDIInteropServer.Models;

namespace VDIInteropServer;

[Guid("2A226A48-AE98-4736-B785-2C6A75FA3C0E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IVDILocationList
{
    int Count();

    IVDILocation Item(int n);

    IEnumVDILocation _NewEnum();
}
