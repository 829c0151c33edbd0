// Stand-in for Azure.ResourceManager.Network.Models.NetworkIPAllocationMethod (package not served).
namespace Azure.ResourceManager.Network.Models
{
    public enum NetworkIPAllocationMethod
    {
        Static,
        Dynamic,
    }
}
