/*
 * Maps an EC2 Instance to the backend's GuestInfo: id, availability zone, mode, display name,
 * network adapters, OS and state. A guest counts as a template when it carries a tag whose key
 * equals templateTagName, whatever the tag's value; otherwise it is an instance. The name comes
 * from the Name tag and falls back to the private DNS name when that tag is absent or empty.
 * Missing tag lists or network-interface lists are treated as empty rather than causing a failure.
 */
using Amazon.EC2;
using Amazon.EC2.Model;

using VDIBackend.AWSEC2.Models;
using VDIBackend.Constants;
using VDIBackend.Models;

namespace VDIBackend.AWSEC2.Queries
{
    internal static class GuestParser
    {
        internal static GuestInfo Parse(Instance guest, string templateTagName)
        {
            return new GuestInfo()
            {
                ID = ParseID(guest),
                Mode = ParseMode(guest, templateTagName),
                Name = ParseName(guest),
                NetworkAdapters = ParseNetworkAdapters(guest.NetworkInterfaces),
                OS = ParseOS(guest.Platform),
                State = guest.State.Convert(),
                AvailabilityZone = ParseAvailabilityZone(guest)
            };
        }

        private static string ParseID(Instance guest)
        {
            return guest.InstanceId;
        }

        private static string ParseAvailabilityZone(Instance guest)
        {
            return guest.Placement.AvailabilityZone;
        }

        private static GuestMode ParseMode(Instance guest, string templateTagName)
        {
            if (guest.Tags == null)
            {
                return GuestMode.Instance;
            }

            // Only the key is compared, so a tag with the template key and any value, even an
            // empty one, marks a template.
            int index = guest.Tags.FindIndex(x => x.Key == templateTagName);

            if (index < 0)
            {
                return GuestMode.Instance;
            }

            return GuestMode.Template;
        }

        private static string ParseName(Instance guest)
        {
            string name = ParseNameTag(guest);

            // An absent Name tag and one with an empty value both fall back to PrivateDnsName.
            if (name != "")
            {
                return name;
            }

            return guest.PrivateDnsName;
        }

        private static string ParseNameTag(Instance guest)
        {
            if (guest.Tags == null)
            {
                return string.Empty;
            }

            int index = guest.Tags.FindIndex(x => x.Key == "Name");

            if (index < 0)
            {
                return string.Empty;
            }

            string name = guest.Tags[index].Value;

            return name;
        }

        private static IReadOnlyList<NetworkAdapter> ParseNetworkAdapters(IReadOnlyList<InstanceNetworkInterface> adapters)
        {
            List<NetworkAdapter> networkAdapters = [];

            if (adapters == null)
            {
                return networkAdapters;
            }

            // Each interface yields one adapter holding its private IP and MAC, kept in the order
            // EC2 listed them.
            foreach (InstanceNetworkInterface adapter in adapters)
            {
                NetworkAdapter networkAdapter = new()
                {
                    IP = adapter.PrivateIpAddress,
                    MAC = adapter.MacAddress
                };

                networkAdapters.Add(networkAdapter);
            }

            return networkAdapters;
        }

        /// <summary>
        /// Only Windows is recognised; any other platform value, including none, maps to
        /// GuestOS.Unknown.
        /// </summary>
        private static GuestOS ParseOS(PlatformValues platform)
        {
            if (platform == PlatformValues.Windows)
            {
                return GuestOS.Windows;
            }

            return GuestOS.Unknown;
        }
    }
}
