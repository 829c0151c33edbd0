/*
 * Turns region system names into VDILocation records. Each name is resolved through the SDK's
 * RegionEndpoint to keep its id and display name, and any name that resolves to nothing is
 * dropped.
 */
using Amazon;
using Amazon.EC2.Model;

using VDIBackend.Models;

namespace VDIBackend.AWSEC2.Queries
{
    internal static class VDILocationList
    {
        internal static IReadOnlyCollection<VDILocation> Convert(IReadOnlyCollection<string> regionNames)
        {
            List<VDILocation> results = [];

            foreach (string regionName in regionNames)
            {
                VDILocation location = ConvertToVDILocation(regionName);

                // A failed lookup returns the shared empty location, so it is skipped here, as is
                // any resolved location with an empty id or name.
                if (location.ID != "" && location.Name != "")
                {
                    results.Add(location);
                }
            }

            return results;
        }

        private static readonly VDILocation m_EmptyVDILocation = new() {
            ID = string.Empty,
            Name = string.Empty
        };

        private static VDILocation ConvertToVDILocation(string regionName)
        {
            // When GetBySystemName yields null, the shared empty location is returned in place of
            // a record.
            RegionEndpoint? regionEndpoint = RegionEndpoint.GetBySystemName(regionName);
            if (regionEndpoint == null)
            {
                return m_EmptyVDILocation;
            }
            return new VDILocation()
            {
                ID = regionEndpoint.SystemName,
                Name = regionEndpoint.DisplayName
            };
        }
   }
}
