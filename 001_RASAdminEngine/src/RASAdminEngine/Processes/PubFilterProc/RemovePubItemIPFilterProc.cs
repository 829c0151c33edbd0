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
    /// Class to remove published item IP filter
    /// </summary>
    public sealed class RemovePubItemIPFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Remove address returned from the get cmdlet
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string IP { get; set; }

        /// <summary>
        /// Remove an address from the pubilshed object IP filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Accepts the same "start-end" or single-address form as the add process.
            string[] splitIPRange = this.IP.Split('-');
            if (splitIPRange.Length < 1 || splitIPRange.Length > 2)
            {
                throw new RASOperationException("Invalid IP format.", RASErrorCategory.InvalidArgument);
            }

            IPAddress startIP;
            IPAddress endIP;

            // Parse throws FormatException for an unparsable part, before any list is searched.
            IPAddress parsedStartIp = IPAddress.Parse(splitIPRange[0]);
            if (splitIPRange.Length == 2)
            {
                // The start and end are matched as a pair against stored entries through Contains
                // and Remove.
                endIP = IPAddress.Parse(splitIPRange[1]);
            }
            else
            {
                // A single address is looked up as a range whose start and end are equal, the same
                // shape the add process stores.
                endIP = parsedStartIp;
            }

            startIP = parsedStartIp;

            // The start's family picks which list is searched.
            if (startIP.AddressFamily == AddressFamily.InterNetwork)
            {
                // IP4
                IP4Range removeIp = new IP4Range(startIP, endIP);

                // Look in the filter list for IP to remove
                if (!model.AllowedIP4s.Contains(removeIp))
                {
                    // Throw exception for entry not found
                    throw new RASOperationException("Entry not found in list", RASErrorCategory.ObjectNotFound);
                }

                // Remove from IP4 list
                model.AllowedIP4s.Remove(removeIp);
            }
            else if (startIP.AddressFamily == AddressFamily.InterNetworkV6)
            {
                // IP6
                IP6Range removeIp = new IP6Range(startIP, endIP);

                // Look in the filter list for IP to remove
                if (!model.AllowedIP6s.Contains(removeIp))
                {
                    // Throw exception for entry not found
                    throw new RASOperationException("Entry not found in list", RASErrorCategory.ObjectNotFound);
                }

                // Remove from allow list
                model.AllowedIP6s.Remove(removeIp);
            }
            else
            {
                // Don't worry we can't get to here since the parsing done in the beginning will catch invalid IPs
                throw new RASOperationException("Invalid address family.", RASErrorCategory.InvalidOperation);
            }

            // A missing entry has already thrown ObjectNotFound, so true means one range was
            // removed.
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
