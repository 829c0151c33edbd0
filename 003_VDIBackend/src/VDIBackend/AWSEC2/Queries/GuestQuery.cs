/*
 * Runs a DescribeInstances request through the SDK paginator and feeds each returned instance,
 * reservation by reservation, to a collector. It stops as soon as the collector says it is full.
 * The cancellation token given at construction applies to every page fetch.
 */
using Amazon.EC2;
using Amazon.EC2.Model;

using VDIBackend.AWSEC2.GuestCollectors;

namespace VDIBackend.AWSEC2.Queries
{
    internal class GuestQuery(IAmazonEC2 ec2Facade, CancellationToken cancellationToken)
    {
        private readonly IAmazonEC2 m_EC2Facade = ec2Facade;

        private readonly CancellationToken m_CancellationToken = cancellationToken;

        internal async Task RetrieveInstancesResponse(DescribeInstancesRequest request, IGuestCollector collector)
        {
            IDescribeInstancesPaginator paginator = m_EC2Facade.Paginators.DescribeInstances(request);

            await foreach (var response in paginator.Responses.WithCancellation(m_CancellationToken))
            {
                foreach (Reservation reservation in response.Reservations)
                {
                    foreach (Instance instance in reservation.Instances)
                    {
                        collector.Collect(instance);

                        // Because the check runs after each instance, no further instances or
                        // pages are read once the limit is reached.
                        if (collector.IsFull())
                        {
                            return;
                        }
                    }
                }
            }
        }
    }
}
