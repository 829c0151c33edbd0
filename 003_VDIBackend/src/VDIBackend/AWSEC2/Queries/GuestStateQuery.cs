/*
 * Looks up the current state of a set of instances by id. It uses the shared GuestQuery paging and
 * a dictionary collector that records each instance's converted GuestState, keyed by string.
 */
using VDIBackend.AWSEC2.GuestCollectors;
using VDIBackend.Constants;

namespace VDIBackend.AWSEC2.Queries
{
    using Amazon.EC2.Model;

    using VDIBackend.Queries;

    internal class GuestStateQuery : IGuestStateQuery
    {
        private readonly GuestQuery m_GuestQuery;

        internal GuestStateQuery(
            GuestQuery guestQuery
        )
        {
            m_GuestQuery = guestQuery;
        }

        async Task<IReadOnlyDictionary<string, GuestState>> IGuestStateQuery.SelectMultiple(IReadOnlyCollection<string> ids)
        {
            Dictionary<string, GuestState> states = [];

            // An empty id list returns an empty map at once, because a request without InstanceIds
            // would describe every instance.
            if (ids.Count == 0)
            {
                return states;
            }

            GuestDictionaryCollector<GuestState> collector = new(states, ParseGuestState, new ExpectedGuestCollector(ids));

            var request = new DescribeInstancesRequest()
            {
                InstanceIds = [.. ids]
            };

            await m_GuestQuery.RetrieveInstancesResponse(request, collector);

            return states;
        }
        
        private static GuestState ParseGuestState(Instance guest) => guest.State.Convert();
   }
}
