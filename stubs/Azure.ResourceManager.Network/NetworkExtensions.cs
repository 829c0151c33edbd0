// Stand-in for Azure.ResourceManager.Network.NetworkExtensions (package not served): the network interfaces of a resource group.
using Azure.ResourceManager.Resources;

namespace Azure.ResourceManager.Network
{
    public static class NetworkExtensions
    {
        public static NetworkInterfaceCollection GetNetworkInterfaces(this ResourceGroupResource resourceGroupResource) =>
            resourceGroupResource.GetCachedClient(client => new NetworkInterfaceCollection(client, resourceGroupResource.Id));
    }
}
