namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;

    using System.Linq;
    using System.Management.Automation;
    using System.Net;
    using System.Net.Sockets;

    /// <summary>
    /// Add allowed ip to published item
    /// </summary>
    public sealed class AddPubItemIPFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Update ip if its in given family
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 255)]
        public string IP { get; set; }

        /// <summary>
        /// Add an address to the published item's IP filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            string[] splitIPRange = this.IP.Split('-');
            // A value with more than one '-', such as "a-b-c", gives three parts and is rejected.
            if (splitIPRange.Length < 1 || splitIPRange.Length > 2)
            {
                throw new RASOperationException("Invalid IP format.", RASErrorCategory.InvalidArgument);
            }

            IPAddress startIP;
            IPAddress endIP;

            // Parse throws FormatException for an unparsable part, so a bad start or end aborts
            // before any list is changed.
            IPAddress parsedStartIp = IPAddress.Parse(splitIPRange[0]);
            if (splitIPRange.Length == 2)
            {
                endIP = IPAddress.Parse(splitIPRange[1]);
                // Both ends of a range must be the same family; IPv4 and IPv6 cannot be mixed.
                if ((parsedStartIp.AddressFamily != endIP.AddressFamily))
                {
                    throw new RASOperationException("Invalid IP address range.", RASErrorCategory.InvalidArgument);
                }

                // Verify that the two IP's are ascending, comparing the address bytes in network order.
                byte[] startBytes = parsedStartIp.GetAddressBytes();
                byte[] endBytes = endIP.GetAddressBytes();
                int compare = 0;
                for (int i = 0; i < startBytes.Length && i < endBytes.Length && compare == 0; i++)
                {
                    compare = startBytes[i].CompareTo(endBytes[i]);
                }

                // Only a start above the end is rejected; equal ends are accepted as a one-address
                // range.
                if (compare > 0)
                {
                    throw new RASOperationException("Invalid IP address range.", RASErrorCategory.InvalidArgument);
                }

                startIP = parsedStartIp;
            }
            else
            {
                // A single address is stored as a range whose start and end are the same.
                startIP = parsedStartIp;
                endIP = startIP;
            }

            // The start's family picks the list; in a range both ends share it after the check
            // above.
            if (startIP.AddressFamily == AddressFamily.InterNetwork)
            {
                // IP4
                IP4Range newIP = new IP4Range(startIP, endIP);

                // Look in the filter list for duplicate IP
                if (model.AllowedIP4s.Contains(newIP))
                {
                    // Throw exception for duplicate
                    throw new RASOperationException("Entry already available in list", RASErrorCategory.ResourceExists);
                }

                // Add to IP4 list
                model.AllowedIP4s.Add(newIP);
            }
            else if (startIP.AddressFamily == AddressFamily.InterNetworkV6)
            {
                // IP6
                IP6Range newIP = new IP6Range(startIP, endIP);

                // Look in the filter list for duplicate IP
                if (model.AllowedIP6s.Contains(newIP))
                {
                    // Throw exception for duplicate
                    throw new RASOperationException("Entry already in list", RASErrorCategory.InvalidOperation);
                }

                // Add to IP6 list
                model.AllowedIP6s.Add(newIP);
            }
            else
            {
                // Don't worry we can't get to here since the parsing done in the beginning will catch invalid IPs
                throw new RASOperationException("Invalid address family.", RASErrorCategory.InvalidOperation);
            }

            return true;
        }

        /// <summary>
        /// Validation
        /// Nothing has to be done here.
        /// </summary>
        /// <returns>Always returns true</returns>
        public override bool Validate()
        {
            // Nothing to validate
            return true;
        }
    }
}
