// Stand-in for Azure.ResourceManager.Network.NetworkInterfaceCollection (package not served):
// creates and reads Microsoft.Network/networkInterfaces through the served client's generic resources.
using System;
using System.Linq;
using Azure.Core;
using Azure.ResourceManager.Resources;

namespace Azure.ResourceManager.Network
{
    public class NetworkInterfaceCollection : ArmCollection
    {
        private static readonly ResourceType s_ResourceType = "Microsoft.Network/networkInterfaces";

        internal NetworkInterfaceCollection(ArmClient client, ResourceIdentifier resourceGroupId) : base(client, resourceGroupId)
        {
        }

        public virtual ArmOperation<NetworkInterfaceResource> CreateOrUpdate(WaitUntil waitUntil, string networkInterfaceName, NetworkInterfaceData data)
        {
            var id = NetworkInterfaceId(networkInterfaceName);
            // Only location and each IP configuration's name, subnet id and allocation method are
            // sent; the Azure SDK sends all set fields of NetworkInterfaceData.
            var genericData = new GenericResourceData(data.Location ?? default)
            {
                Properties = BinaryData.FromObjectAsJson(new
                {
                    ipConfigurations = data.IPConfigurations.Select(ipConfiguration => new
                    {
                        name = ipConfiguration.Name,
                        properties = new
                        {
                            subnet = new { id = ipConfiguration.Subnet?.Id?.ToString() },
                            privateIPAllocationMethod = ipConfiguration.PrivateIPAllocationMethod?.ToString()
                        }
                    }).ToArray()
                })
            };
            var operation = Client.GetGenericResources().CreateOrUpdate(waitUntil, id, genericData);
            return new NetworkInterfaceOperation(operation, new NetworkInterfaceResource(id));
        }

        public virtual Response<NetworkInterfaceResource> Get(string networkInterfaceName)
        {
            // Only the id is kept, so the resource carries no data, unlike the Azure SDK's Get,
            // which returns the read NetworkInterfaceData with it.
            var response = Client.GetGenericResource(NetworkInterfaceId(networkInterfaceName)).Get();
            return Response.FromValue(new NetworkInterfaceResource(response.Value.Id), response.GetRawResponse());
        }

        private ResourceIdentifier NetworkInterfaceId(string networkInterfaceName) =>
            Id.AppendProviderResource(s_ResourceType.Namespace, s_ResourceType.GetLastType(), networkInterfaceName);

        private class NetworkInterfaceOperation(ArmOperation<GenericResource> operation, NetworkInterfaceResource value) : ArmOperation<NetworkInterfaceResource>
        {
            public override string Id => operation.Id;
            public override NetworkInterfaceResource Value => value;
            public override bool HasValue => operation.HasValue;
            public override bool HasCompleted => operation.HasCompleted;
            public override Response GetRawResponse() => operation.GetRawResponse();
            public override Response UpdateStatus(System.Threading.CancellationToken cancellationToken = default) => operation.UpdateStatus(cancellationToken);
            public override System.Threading.Tasks.ValueTask<Response> UpdateStatusAsync(System.Threading.CancellationToken cancellationToken = default) => operation.UpdateStatusAsync(cancellationToken);
        }
    }
}
