// Stand-in for Azure.ResourceManager.Network.NetworkInterfaceData (package not served): the fields VDIBackend sets on a new NIC.
using System.Collections.Generic;
using Azure.Core;

namespace Azure.ResourceManager.Network
{
    public class NetworkInterfaceData
    {
        public AzureLocation? Location { get; set; }

        public IList<NetworkInterfaceIPConfigurationData> IPConfigurations { get; } = new List<NetworkInterfaceIPConfigurationData>();
    }
}
