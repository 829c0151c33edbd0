/*
 * Finds the VPC that a given instance belongs to, using two EC2 calls. DescribeInstances on the id
 * reads the instance's VpcId, then DescribeVpcs fetches that VPC, whose id and Name tag are
 * returned as VpcInfo. Each step checks that it got exactly one match and throws VpcException
 * otherwise.
 */
using Amazon.EC2;
using Amazon.EC2.Model;

using VDIBackend.AWSEC2.Queries;
using VDIBackend.Exceptions;

namespace VDIBackend.AWSEC2.Queries
{
    using VDIBackend.Models;
    using VDIBackend.Queries;

    internal class VpcInfoQuery(IAmazonEC2 ec2Facade, CancellationToken cancellationToken) : IVpcInfoQuery
    {
        private readonly IAmazonEC2 m_EC2Facade = ec2Facade;

        private readonly CancellationToken m_CancellationToken = cancellationToken;

        async Task<VpcInfo> IVpcInfoQuery.SelectSpecific(string templateID)
        {
            var request = new DescribeInstancesRequest()
            {
                InstanceIds = [templateID]
            };

            var response = await m_EC2Facade.DescribeInstancesAsync(request, m_CancellationToken);

            // Exactly one reservation is required; a null response or null Reservations is
            // reported as a count of 0 in the message.
            if (response?.Reservations == null || response.Reservations.Count != 1)
            {
                throw new VpcException($"Query for clone \"{templateID}\"  returned {response?.Reservations?.Count ?? 0} reservations");
            }

            if (response.Reservations[0].Instances.Count != 1)
            {
                throw new VpcException($"Query for clone \"{templateID}\"  returned {response.Reservations[0].Instances.Count} instances");
            }

            string? instanceId = response.Reservations[0].Instances[0].InstanceId;

            // The single instance returned must be the one asked for; any other id is rejected.
            if (instanceId != templateID)
            {
                throw new VpcException($"Query for clone \"{templateID}\" returned an unexpected instance ({instanceId})");
            }

            string? vpcID = response.Reservations[0].Instances[0].VpcId;

            var vpcResponse = await m_EC2Facade.DescribeVpcsAsync(new DescribeVpcsRequest()
            {
                VpcIds = [vpcID]
            }, m_CancellationToken);

            var vpcs = vpcResponse.Vpcs;

            // Finding no VPC and finding more than one raise separate VpcExceptions, so the
            // message tells the two cases apart.
            if (vpcs == null || vpcs.Count == 0)
            {
                throw new VpcException($"Query for vpc \"{vpcID}\"  returned no vpcs");
            }

            if (vpcs.Count != 1)
            {
                throw new VpcException($"Query for vpc \"{vpcID}\"  returned {vpcResponse.Vpcs.Count} vpcs");
            }

            // After these checks the list holds exactly one VPC, so ConvertAll yields one VpcInfo
            // and index 0 is that entry.
            var targetList = vpcs.ConvertAll<VpcInfo>(x => new VpcInfo()
            {
                ID = x.VpcId,
                Name = ParseNameTag(x)
            });

            return targetList[0];
        }

        /// <summary>
        /// Same Name-tag lookup as the other queries: it returns an empty string when tags are
        /// missing or no Name key exists.
        /// </summary>
        private static string ParseNameTag(Vpc vpc)
        {
            if (vpc.Tags == null)
            {
                return string.Empty;
            }

            int index = vpc.Tags.FindIndex(x => x.Key == "Name");

            if (index < 0)
            {
                return string.Empty;
            }

            string name = vpc.Tags[index].Value;

            return name;
        }
   }
}
