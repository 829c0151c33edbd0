/*
 * Address pair for one guest network adapter, set only at initialization.
 */
namespace VDIBackend.Models;

public class NetworkAdapter
{
    public string IP { get; init; }
    public string MAC { get; init; }
}
