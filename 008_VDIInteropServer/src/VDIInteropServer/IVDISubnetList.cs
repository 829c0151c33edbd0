/*
 * Declares a COM collection of VDI subnets, offering a count, indexed access and a new enumerator.
 */
using System.Runtime.InteropServices;
using VDIInteropServer.Models;

namespace VDIInteropServer;

[Guid("D5BBC02B-B1BE-49C2-A96F-14E2C310C674")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IVDISubnetList
{
    int Count();

    IVDISubnet Item(int n);

    IEnumVDISubnet _NewEnum();
}
