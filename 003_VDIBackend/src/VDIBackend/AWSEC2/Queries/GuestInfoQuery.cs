/*
 * Answers guest-information queries against EC2. Each query builds a DescribeInstancesRequest and
 * hands it, with a collector, to the shared GuestQuery, which pages through instances; the method
 * then returns what the collector gathered into a local list. Collectors parse each Instance into
 * GuestInfo through GuestParser, with the template tag name fixed at construction. Bounded queries
 * cap results at maxGuests. The filtered query also narrows results on the server with a Windows
 * platform filter and passes each instance through GuestFilter.IsFiltered in the collector.
 */
using VDIBackend.Models;
using VDIBackend.AWSEC2.GuestCollectors;

namespace VDIBackend.AWSEC2.Queries
{
    using VDIBackend.Queries;

    using Amazon.EC2.Model;

    internal class GuestInfoQuery : IGuestInfoQuery
    {
        private readonly GuestQuery m_GuestQuery;

        private readonly Func<GuestFilter, Instance, bool> m_FilterGuest; // non-AWS definition

        private readonly Func<Instance, GuestInfo> m_ParseGuest;


        /// <summary>
        /// Both delegates capture templateTagName, so the filter and the parser see the same tag
        /// without it being passed on each call.
        /// </summary>
        internal GuestInfoQuery(string templateTagName, GuestQuery guestQuery)
        {
            m_GuestQuery = guestQuery;

            m_FilterGuest = (
                GuestFilter filter,
                Instance guest
            ) => filter.IsFiltered(guest, templateTagName);

            m_ParseGuest = (
                Instance guest
            ) => GuestParser.Parse(guest, templateTagName);
        }


        async Task<IReadOnlyCollection<GuestInfo>> IGuestInfoQuery.SelectAll(uint maxGuests)
        {
            List<GuestInfo> guests = [];

            // Convert.ToInt32 throws OverflowException when maxGuests exceeds int.MaxValue. The
            // request takes its MaxResults page size from the collector.
            BoundedGuestCollector<GuestInfo> collector = new(guests, m_ParseGuest, Convert.ToInt32(maxGuests));

            DescribeInstancesRequest request = CreateUnfilteredRequest(collector.MaxResults());

            await m_GuestQuery.RetrieveInstancesResponse(request, collector);

            return guests;
        }

        async Task<IReadOnlyCollection<GuestInfo>> IGuestInfoQuery.SelectAllFiltered(GuestFilter filter, uint maxGuests)
        {
            List<GuestInfo> guests = [];

            BoundedGuestCollector<GuestInfo> boundedCollector = new (guests, m_ParseGuest, Convert.ToInt32(maxGuests));

            // The filtering collector wraps the bounded one, and GuestQuery stops paging when the
            // collector passed to it reports full.
            FilteredGuestCollector filteredCollector = new (boundedCollector, (guest) => m_FilterGuest(filter, guest));

            DescribeInstancesRequest request = CreateFilteredRequest(filter, boundedCollector.MaxResults());

            await m_GuestQuery.RetrieveInstancesResponse(request, filteredCollector);

            return guests;
       }

        async Task<IReadOnlyCollection<GuestInfo>> IGuestInfoQuery.SelectMultiple(IReadOnlyCollection<string> ids)
        {
            List<GuestInfo> guests = [];

            // An empty id list returns at once, because a request with no InstanceIds would
            // describe every instance instead.
            if (ids.Count == 0)
            {
                return guests;
            }

            MultipleGuestCollector<GuestInfo> collector = new(guests, m_ParseGuest, new ExpectedGuestCollector(ids));

            DescribeInstancesRequest request = new DescribeInstancesRequest()
            {
                InstanceIds = [.. ids]
            };

            await m_GuestQuery.RetrieveInstancesResponse(request, collector);

            return guests;
        }

        async Task<GuestInfo> IGuestInfoQuery.SelectSpecific(string id)
        {
            List<GuestInfo> guests = [];

            SpecificGuestCollector<GuestInfo> collector = new(guests, m_ParseGuest, id);

            DescribeInstancesRequest request = new()
            {
                InstanceIds = [ id ]
            };

            await m_GuestQuery.RetrieveInstancesResponse(request, collector);

            // If the collector gathered nothing, the id is reported as not found through a
            // GuestException.
            if (guests.Count == 0)
            {
                throw new Exceptions.GuestException($"Cannot select guest \"{id}\" information because it was not found");
            }

            return guests[0];
        }

        /// <summary>
        /// Shared server-side filter that keeps instances whose platform is windows.
        /// </summary>
        private static readonly Filter m_WindowsFilter = new("platform", ["windows"]);

        private static void AddRequestFilters(DescribeInstancesRequest request, GuestFilter filter)
        {
            // Only the Windows flag adds a filter; other OS flags leave the request without a
            // platform filter.
            if (filter.OSFlags.HasFlag(VDIBackend.Constants.GuestOSFlags.Windows))
            {
                request.Filters.Add(m_WindowsFilter);
            }
        }

        private static DescribeInstancesRequest CreateFilteredRequest(GuestFilter filter, int maxResults)
        {
            DescribeInstancesRequest request = CreateUnfilteredRequest(maxResults);

            AddRequestFilters(request, filter);

            return request;
        }

        private static DescribeInstancesRequest CreateUnfilteredRequest(int maxResults)
        {
            DescribeInstancesRequest request = new()
            {
                MaxResults = maxResults
            };
 
            return request;
        }
    }
}
