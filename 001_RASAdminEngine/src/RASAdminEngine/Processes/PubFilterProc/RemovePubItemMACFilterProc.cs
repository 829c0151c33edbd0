namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.Process;

    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Class to remove published item MAC filter
    /// </summary>
    public sealed class RemovePubItemMACFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Remove mac returned from the get cmdlet
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string MAC { get; set; }

        /// <summary>
        /// Remove a MAC address from the published item's MAC filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Look in the filter list for the MAC to remove
            int foundIndex = model.AllowedMACs.IndexOf(this.MAC);
            // IndexOf needs the exact stored string, case and separators included, so the value
            // should be taken as the get command returns it.
            if (foundIndex == -1)
            {
                // Throw exception for entry not found
                throw new RASOperationException("Entry not found in list", RASErrorCategory.ObjectNotFound);
            }

            // Only the first match is removed.
            model.AllowedMACs.RemoveAt(foundIndex);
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
