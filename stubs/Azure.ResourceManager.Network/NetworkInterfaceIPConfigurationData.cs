// Stand-in for Azure.ResourceManager.Network.NetworkInterfaceIPConfigurationData (package not served).
using Azure.ResourceManager.Network.Models;

namespace Azure.ResourceManager.Network
{
    public class NetworkInterfaceIPConfigurationData
    {
        public string Name { get; set; }

        public SubnetData Subnet { get; set; }

        public NetworkIPAllocationMethod? PrivateIPAllocationMethod { get; set; }
    }
}
