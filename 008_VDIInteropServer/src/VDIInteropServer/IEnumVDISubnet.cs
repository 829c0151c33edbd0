/*
 * Declares a COM enumerator over VDI subnets, with methods to fetch a batch, skip, rewind and copy
 * the cursor.
 */
using System.Runtime.InteropServices;
using VDIInteropServer.Models;

namespace VDIInteropServer;

[Guid("B6452A2D-29A2-40E8-8C5B-CDD187289F26")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IEnumVDISubnet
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
        IVDISubnet[] sliceSubnets,
        nint sliceCount);


    [return: MarshalAs(UnmanagedType.Error)]
    [PreserveSig]
    int Skip(int count);


    void Reset();


    void Clone(out IEnumVDISubnet clone);
}
