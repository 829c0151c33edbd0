/*
 * Lists the EC2 regions selected by VDILocationFlags. The flags become an opt-in-status filter on
 * DescribeRegions, the returned region names are sorted, and VDILocationList turns them into
 * locations. Discovered selects opted-in regions, and WellKnown selects regions where opting in is
 * not required; setting both sends both values in one filter.
 */
using Amazon.EC2;
using Amazon.EC2.Model;

using VDIBackend.Constants;
using VDIBackend.Models;

namespace VDIBackend.AWSEC2.Queries
{
    using VDIBackend.Exceptions;
    using VDIBackend.Queries;

    internal class VDILocationQuery(IAmazonEC2 ec2Facade, CancellationToken cancellationToken) : IVDILocationQuery
    {
        private readonly IAmazonEC2 m_EC2Facade = ec2Facade;

        private readonly CancellationToken m_CancellationToken = cancellationToken;

        async Task<IReadOnlyCollection<VDILocation>> IVDILocationQuery.SelectAllFiltered(VDILocationFlags flags)
        {
            var request = BuildRequest(flags);

            var reponse = await m_EC2Facade.DescribeRegionsAsync(request, m_CancellationToken);

            var regions = reponse.Regions;

            var regionNames = ConvertToRegionNames(regions);

            var locations = VDILocationList.Convert(regionNames);

            return locations;
        }

        private static DescribeRegionsRequest BuildRequest(VDILocationFlags flags)
        {
            List<string> names = [];

            if (flags.HasFlag(VDILocationFlags.Discovered))
            {
                names.Add("opted-in");
            }
            if (flags.HasFlag(VDILocationFlags.WellKnown))
            {
                names.Add("opt-in-not-required");
            }

            // With neither flag set there is no filter value, so the call fails with
            // VDIBackendException; for example, flags 0 produces a message containing 0x00000000.
            if (names.Count == 0)
            {
                throw new VDIBackendException($"No regions can be selected with query flags 0x{(uint)flags:X8}");
            }

            DescribeRegionsRequest request = new()
            {
                Filters = [new Filter("opt-in-status", names)]
            };

            return request;
  }

        private static IReadOnlyCollection<string> ConvertToRegionNames(IReadOnlyCollection<Region> regions)
        {
            List<string> regionNames = [];

            foreach (Region region in regions) {
                regionNames.Add(region.RegionName);
            }

            // Sorting by system name gives callers a stable order, for example eu-west-1 before
            // us-east-1, and VDILocationList keeps that order.
            regionNames.Sort();

            return regionNames;
        }
    }
}
