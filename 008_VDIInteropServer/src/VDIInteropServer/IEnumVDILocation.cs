/*
 * Declares a COM enumerator over VDI locations, with methods to fetch a batch, skip, rewind and
 * copy the cursor.
 */
using System.Runtime.InteropServices;
using VDIInteropServer.Models;

namespace VDIInteropServer;

[Guid("4E5018C0-17CE-4E76-BF1B-496F7A236EFB")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IEnumVDILocation
{
    /// <summary>
    /// PreserveSig hands the HRESULT back as a plain int instead of raising it, and the marshaller
    /// sizes the output array from maxCount (SizeParamIndex 0).
    /// </summary>
    [return: MarshalAs(UnmanagedType.Error)]
    [PreserveSig]
    int Next(
        int maxCount,
        [Out]
        [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        IVDILocation[] sliceLocations,
        nint sliceCount);


    [return: MarshalAs(UnmanagedType.Error)]
    [PreserveSig]
    int Skip(int count);


    void Reset();


    void Clone(out IEnumVDILocation clone);
}
