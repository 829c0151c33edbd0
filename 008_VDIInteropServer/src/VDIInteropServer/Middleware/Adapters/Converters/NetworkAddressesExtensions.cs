/*
 * Turns backend adapter records, whose IP and MAC are strings, into NetworkAddresses holding up to
 * three numeric IPs and MAC rows. Each record is parsed leniently, and records with neither usable
 * address are skipped. The remaining records go through a NetworkAddressesCollector. Empty input,
 * or input with nothing usable, returns one shared empty result.
 */
using Backend = VDIBackend;
using Models = VDIInteropServer.Models;

namespace VDIInteropServer.Middleware.Adapters.Converters;

internal static class NetworkAddressesExtensions
{
    private static readonly byte[] m_EmptyMAC = [];

    /// <summary>
    /// Sentinel that TryParse returns when neither address parses; EnumerateValid filters it out by
    /// comparing against it.
    /// </summary>
    private static readonly Models.NetworkAdapter m_EmptyNetworkAdapter = new()
    {
        IP = 0,
        MAC = []
    };

    // NetworkAddresses is a class which means the singleton must be initialized
    private static readonly Models.NetworkAddresses m_EmptyNetworkAddresses = new()
    {
        IPArray = [],
        MACArray = new byte[0, 0]
    };

    internal static Models.NetworkAddresses Parse(this IReadOnlyCollection<Backend.Models.NetworkAdapter> adapters)
    {
        if (adapters.Count == 0)
            return m_EmptyNetworkAddresses;

        var collector = CollectValid(adapters);
        if (collector.IsEmpty())
            return m_EmptyNetworkAddresses;

        return collector.BuildNetworkAddresses();
    }
    
    private static NetworkAddressesCollector CollectValid(IReadOnlyCollection<Backend.Models.NetworkAdapter> adapters)
    {
        var collector = new NetworkAddressesCollector();
        foreach (var adapter in EnumerateValid(adapters))
        {
            collector.Collect(adapter);
            // EnumerateValid is lazy, so breaking here also skips parsing the remaining records.
            if (collector.IsFull())
                break;
        }

        return collector;
    }

    private static IEnumerable<Models.NetworkAdapter> EnumerateValid(IEnumerable<Backend.Models.NetworkAdapter> backendAdapters)
    {
        foreach (var backendAdapter in backendAdapters)
        {
            var adapter = TryParse(backendAdapter);
            if (adapter != m_EmptyNetworkAdapter)
                yield return adapter;
        }
    }

    private static Models.NetworkAdapter TryParse(Backend.Models.NetworkAdapter adapter)
    {
        // A failed parse yields 0 for the IP or an empty MAC, so an adapter with one good address
        // is still kept.
        var ip = TryParseIP(adapter.IP);
        var mac = TryParseMAC(adapter.MAC);

        // A parsed IP of 0 cannot be told apart from a failed parse, so an adapter with IP 0 and
        // no MAC is discarded.
        if (ip == 0 && mac.Length == 0)
            return m_EmptyNetworkAdapter;

        return new()
        {
            IP = ip,
            MAC = mac
        };
    }

    private static uint TryParseIP(string ipString)
    {
        try
        {
            // Any exception from IntegerIPAddress.Parse is swallowed and reported as 0.
            return IntegerIPAddress.Parse(ipString);
        }
        catch (Exception)
        {
            return 0;
        }
    }

    private static byte[] TryParseMAC(string macString)
    {
        try
        {
            // Any exception from MACAddress.Parse is swallowed and reported as the shared empty
            // MAC.
            return MACAddress.Parse(macString);
        }
        catch (Exception)
        {
            return m_EmptyMAC;
        }
    }
}
