/*
 * Declares a COM enumerator over guest info objects, with methods to fetch a batch, skip, rewind
 * and copy the cursor.
 */
using System.Runtime.InteropServices;
using VDIInteropServer.Models;

namespace VDIInteropServer;

[Guid("91BD302A-F129-4F9A-91EE-4F265361F704")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IEnumGuest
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
        IGuestInfo[] sliceGuests,
        nint sliceCount);


    [return: MarshalAs(UnmanagedType.Error)]
    [PreserveSig]
    int Skip(int count);


    void Reset();


    void Clone(out IEnumGuest clone);
}
