/*
 * Declares the COM-visible VDI service contract. It covers connecting with a two-dimensional
 * settings array and querying guests, locations, subnets and template VPC info. It also declares
 * controlling, cloning, converting and snapshotting guests.
 */
using System.Runtime.InteropServices;
using VDIInteropServer.Models;

namespace VDIInteropServer;

[Guid("A78D7662-65BC-4DF6-AD5B-2400CE88A2FB")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IVDIService
{
    /// <summary>
    /// Only Connect keeps its HRESULT as the return value, and its settings arrive as a SAFEARRAY
    /// of VARIANTs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Error)]
    [PreserveSig]
    int Connect([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] object[,] settings);


    void Disconnect();


    IGuestInfo GetGuestInfo(string id);


    string GetGuestExtraInfo(string id);


    IGuestList GetGuestList(uint filter, uint maxGuests);

    IVDILocationList GetVDILocationList(uint filter);

    IVDISubnetList GetVDISubnets(string vpcID);


    void ControlGuest(string id, uint control, bool asynchronous, int timeoutMs);

    void CloneGuest(string id, string guestName, object[,] cloneInfo);

    void ConvertGuest(string id, bool toTemplate, object[,] convertInfo);


    IVpcInfo GetTemplateVpcInfo(string id);


    void CreateGuestSnapshot(object[,] cloneInfo);

    void DestroyGuestSnapshot(object[,] cloneInfo);
}
