/*
 * Turns a backend guest record into the interop guest model. The network adapters are parsed once
 * into parallel MAC and IP arrays, mode and state go through the GuestMode and GuestState
 * converters, and id, name and availability zone are copied as they are.
 */
namespace VDIInteropServer.Middleware.Adapters.Converters
{

    using Models;
    using VDIInteropServer.Middleware.Adapters.Constants;
    using VDIInteropServer.Models;


    internal static class GuestInfoExtensions
    {

        internal static IGuestInfo Parse(this VDIBackend.Models.GuestInfo guest)
        {
            // One Parse call yields both arrays, so the MAC and IP entries come from the same pass
            // over the adapters.
            NetworkAddresses networkAddresses = guest.NetworkAdapters.Parse();
            return new GuestInfo
            {
                ID = guest.ID,
                Mode = GuestMode.Convert(guest.Mode),
                Name = guest.Name,
                MACArray = networkAddresses.MACArray,
                IPArray = networkAddresses.IPArray,
                State = GuestState.Convert(guest.State),
                AvailabilityZone = guest.AvailabilityZone
            };
        }

    }
}
