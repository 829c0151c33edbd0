// Stand-in for Azure.ResourceManager.Network.NetworkInterfaceResource (package not served): a NIC known by its resource id.
using Azure.Core;

namespace Azure.ResourceManager.Network
{
    public class NetworkInterfaceResource
    {
        internal NetworkInterfaceResource(ResourceIdentifier id)
        {
            Id = id;
        }

        public ResourceIdentifier Id { get; }
    }
}
