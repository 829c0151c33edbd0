// Stand-in for Azure.ResourceManager.Network.SubnetData (package not served): a subnet named by its resource id.
using Azure.Core;

namespace Azure.ResourceManager.Network
{
    public class SubnetData
    {
        public ResourceIdentifier Id { get; set; }
    }
}
