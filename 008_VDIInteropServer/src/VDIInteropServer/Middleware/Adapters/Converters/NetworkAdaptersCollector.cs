/*
 * Gathers parsed network adapters into three queues by whether each has an IP, a MAC or both, then
 * builds at most three IPs and three MAC rows from them. In each output array, adapters with both
 * addresses come first, followed by IP-only or MAC-only ones in arrival order. Collect is called
 * once per adapter and BuildNetworkAddresses afterwards. Collecting stops once three adapters with
 * both addresses are held.
 */
namespace VDIInteropServer.Middleware.Adapters.Converters;

internal class NetworkAddressesCollector
{
    /// <summary>
    /// Each queue keeps arrival order, and that order becomes the order of the output arrays.
    /// </summary>
    private readonly Queue<Models.NetworkAdapter> m_AdaptersWithIPAndMAC = [];
    private readonly Queue<Models.NetworkAdapter> m_AdaptersWithIPOnly = [];
    private readonly Queue<Models.NetworkAdapter> m_AdaptersWithMACOnly = [];

    /// <summary>
    /// Shared empty results, returned whenever an array would have no entries.
    /// </summary>
    private static readonly uint[] m_EmptyIPArray = [];
    private static readonly byte[,] m_EmptyMACArray = new byte[0, 0];

    internal void Collect(Models.NetworkAdapter adapter)
    {
        // Once three complete adapters are held, later adapters could never reach either array, so
        // they are dropped.
        if (IsFull())
            return;

        if (adapter.HasIP() && adapter.HasMAC())
            m_AdaptersWithIPAndMAC.Enqueue(adapter);
        else
        {
            // The else branch sees at most one address, so an adapter with neither address enters
            // no queue.
            if (adapter.HasIP())
                AddAdapterWithIPOnly(adapter);

            if (adapter.HasMAC())
                AddAdapterWithMACOnly(adapter);
        }
    }

    internal Models.NetworkAddresses BuildNetworkAddresses()
    {
        return new()
        {
            IPArray = BuildIPArray(),
            MACArray = BuildMACArray()
        };
    }

    internal bool IsEmpty()
    {
        if (m_AdaptersWithIPAndMAC.Count == 0 && m_AdaptersWithIPOnly.Count == 0 &&
            m_AdaptersWithMACOnly.Count == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only complete adapters count toward being full, because three of them fill both arrays.
    /// </summary>
    internal bool IsFull()
    {
        return m_AdaptersWithIPAndMAC.Count >= Constants.Limits.c_MaxAdapterCount;
    }

    private void AddAdapterWithIPOnly(Models.NetworkAdapter adapter)
    {
        // An IP-only adapter is kept only while it could still fit among the first three IPs,
        // counting the complete adapters ahead of it. For example, with 2 complete adapters and 1
        // IP-only adapter, a second IP-only adapter is dropped.
        var hasCapacity = m_AdaptersWithIPOnly.Count + m_AdaptersWithIPAndMAC.Count < Constants.Limits.c_MaxAdapterCount;
        if (hasCapacity)
            m_AdaptersWithIPOnly.Enqueue(adapter);
    }

    private void AddAdapterWithMACOnly(Models.NetworkAdapter adapter)
    {
        // The same rule as for IP-only adapters, applied to the MAC-only queue against the
        // complete adapters.
        var hasCapacity = m_AdaptersWithMACOnly.Count + m_AdaptersWithIPAndMAC.Count <
            Constants.Limits.c_MaxAdapterCount;
        if (hasCapacity)
            m_AdaptersWithMACOnly.Enqueue(adapter);
    }

    private uint[] BuildIPArray()
    {
        var totalIPCount = m_AdaptersWithIPAndMAC.Count + m_AdaptersWithIPOnly.Count;
        // Complete adapters that arrive later can push the total past three, so the count is
        // capped. For example, 1 IP-only adapter followed by 3 complete ones gives 4, capped to 3.
        // The IP-only adapter is then left out, because complete adapters are enumerated first.
        var ipCount = Math.Min(totalIPCount, Constants.Limits.c_MaxAdapterCount);
        if (ipCount == 0)
            return m_EmptyIPArray;

        var ipArray = new uint[ipCount];
        FillIPArray(ipArray);
        return ipArray;
    }

    private byte[,] BuildMACArray()
    {
        var totalMACCount = m_AdaptersWithIPAndMAC.Count + m_AdaptersWithMACOnly.Count;
        var macCount = Math.Min(totalMACCount, Constants.Limits.c_MaxAdapterCount);
        if (macCount == 0)
            return m_EmptyMACArray;

        // Each row holds one 6-byte MAC.
        var macArray = new byte[macCount, Constants.Limits.c_MACOctetCount];
        FillMACArray(macArray);
        return macArray;
    }

    private IEnumerable<Models.NetworkAdapter> EnumerateAdaptersIP()
    {
        foreach (var adapter in m_AdaptersWithIPAndMAC)
        {
            yield return adapter;
        }

        foreach (var adapter in m_AdaptersWithIPOnly)
        {
            yield return adapter;
        }
    }

    private IEnumerable<Models.NetworkAdapter> EnumerateAdaptersMAC()
    {
        foreach (var adapter in m_AdaptersWithIPAndMAC)
        {
            yield return adapter;
        }

        foreach (var adapter in m_AdaptersWithMACOnly)
        {
            yield return adapter;
        }
    }

    private void FillIPArray(uint[] ipArray)
    {
        var index = 0;
        foreach (var adapter in EnumerateAdaptersIP())
        {
            // Stops after three entries, which matches the array length already capped by the
            // caller.
            if (index >= Constants.Limits.c_MaxAdapterCount)
                break;

            ipArray[index] = adapter.IP;
            index++;
        }
    }

    private void FillMACArray(byte[,] macArray)
    {
        var index = 0;
        foreach (var adapter in EnumerateAdaptersMAC())
        {
            if (index >= Constants.Limits.c_MaxAdapterCount)
                break;

            // Buffer.BlockCopy treats the 2-D array as flat row-major bytes, so row i starts at
            // byte 6 * i; for example, the third MAC lands at offset 12. adapter.MAC must hold at
            // least six bytes, or BlockCopy throws.
            var rowOffset = Constants.Limits.c_MACOctetCount * index;
            Buffer.BlockCopy(adapter.MAC, 0, macArray, rowOffset, Constants.Limits.c_MACOctetCount);
            index++;
        }
    }
}
