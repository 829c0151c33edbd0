namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;

    using System.Management.Automation;
    using System.Net;

    /// <summary>
    /// Add allowed gateway to published item
    /// </summary>
    public sealed class AddPubItemGWFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Update ip if its in given family
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 255)]
        public string IP { get; set; }

        /// <summary>
        /// Add a gateway IP to the published item's IP filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Validate ip
            IPAddress newIp = IPAddress.Parse(this.IP);

            // Look in the filter list for duplicate IP
            if (model.AllowedGWs.IndexOf(newIp.ToString()) != -1)
            {
                // Throw exception for duplicate
                throw new RASOperationException("Entry already in list", RASErrorCategory.ResourceExists);
            }

            // Add to GW list
            model.AllowedGWs.Add(newIp.ToString());

            // Parse throws FormatException for text that is not an address, before the list
            // changes. The entry stored is the IPAddress.ToString() form, not the typed text, so
            // duplicate checks compare the normalized address.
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
