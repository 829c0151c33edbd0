/*
 * Lists the subnets of one VPC by calling DescribeSubnets with a vpc-id filter. Each subnet is
 * mapped to a VDISubnet holding its id, Name tag, availability zone and IPv4 CIDR block.
 */
using Amazon.EC2;
using Amazon.EC2.Model;

using VDIBackend.Models;

namespace VDIBackend.AWSEC2.Queries
{
    using VDIBackend.Queries;

    internal class VDISubnetQuery(IAmazonEC2 ec2Facade, CancellationToken cancellationToken) : IVDISubnetQuery
    {
        private readonly IAmazonEC2 m_EC2Facade = ec2Facade;

        private readonly CancellationToken m_CancellationToken = cancellationToken;

        async Task<IReadOnlyCollection<VDISubnet>> IVDISubnetQuery.SelectAll(string vpcID)
        {
            var response = await m_EC2Facade.DescribeSubnetsAsync(new DescribeSubnetsRequest()
            {
                Filters = [ new Filter() { Name = "vpc-id", Values = [ vpcID ] } ]
            }, m_CancellationToken);

            // ConvertAll keeps the response order and yields one VDISubnet per subnet, so an empty
            // response gives an empty list.
            var targetList = response.Subnets.ConvertAll<VDISubnet>(x => new VDISubnet()
            {
                ID = x.SubnetId,
                Name = ParseNameTag(x),
                AvailabilityZone = x.AvailabilityZone,
                IPv4CidrBlock = x.CidrBlock
            });

            return targetList;
        }

        /// <summary>
        /// Returns the value of the first tag keyed Name, or an empty string when the subnet has no
        /// tags or no such tag.
        /// </summary>
        private static string ParseNameTag(Subnet subnet)
        {
            if (subnet.Tags == null)
            {
                return string.Empty;
            }

            int index = subnet.Tags.FindIndex(x => x.Key == "Name");
            
            if (index < 0)
            {
                return string.Empty;
            }

            string name = subnet.Tags[index].Value;
            
            return name;
        }
   }
}
