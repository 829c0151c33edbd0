/*
 * Internal counterpart of the COM service contract, with the same operations but returning generic
 * item lists instead of COM list interfaces. Its members are declared internal, so code outside
 * this assembly cannot call them through the interface.
 */
using VDIInteropServer.Middleware.Adapters;
using VDIInteropServer.Middleware.Generic;
using VDIInteropServer.Models;

namespace VDIInteropServer.Middleware;

public interface IVDIService
{
    internal int Connect(object[,] settings);

    internal void Disconnect();

    internal IGuestInfo GetGuestInfo(string id);

    internal string GetGuestExtraInfo(string id);

    internal IItemList<IGuestInfo> GetGuestList(uint filter, uint maxGuests);

    internal IItemList<IVDILocation> GetVDILocationList(uint filter);

    internal void ControlGuest(string id, uint control, bool asynchronous, int timeoutMs);


    internal void CloneGuest(string id, string guestName, object[,] cloneInfo);

    internal void ConvertGuest(string id, bool toTemplate, object[,] convertInfo);


    internal IItemList<IVDISubnet> GetVDISubnets(string vpcID);

    internal IVpcInfo GetTemplateVpcInfo(string id);


    internal void CreateGuestSnapshot(object[,] cloneInfo);

    internal void DestroyGuestSnapshot(object[,] cloneInfo);
}
