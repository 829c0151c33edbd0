/*
 * Declares a COM collection of guest info objects, offering a count, indexed access and a new
 * enumerator.
 */
using System.Runtime.InteropServices;
using VDIInteropServer.Models;

namespace VDIInteropServer;

[Guid("EE5E74D3-CE25-43E8-B798-E03AC5EFC9A1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IGuestList
{
    int Count();

    IGuestInfo Item(int n);

    IEnumGuest _NewEnum();
}
