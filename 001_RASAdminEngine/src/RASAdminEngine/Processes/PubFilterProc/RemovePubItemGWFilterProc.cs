namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;

    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Class to remove published item gw filter
    /// </summary>
    public sealed class RemovePubItemGWFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Remove gw returned from the get cmdlet
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string IP { get; set; }

        /// <summary>
        /// Remove an GW IP from the published item's IP filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Look in the filter list for IP to remove
            int foundIndex = model.AllowedGWs.IndexOf(this.IP);
            // The IP is looked up as typed, without parsing, so it must equal the stored text,
            // e.g. as the get command returns it.
            if (foundIndex == -1)
            {
                // Throw exception for entry not found
                throw new RASOperationException("Entry not found in list", RASErrorCategory.ObjectNotFound);
            }

            // Only the first match is removed.
            model.AllowedGWs.RemoveAt(foundIndex);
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
