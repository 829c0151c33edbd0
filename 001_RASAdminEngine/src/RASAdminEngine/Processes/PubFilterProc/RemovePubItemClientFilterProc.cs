namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.Process;

    using System.Linq;
    using System.Management.Automation;

    /// <summary>
    /// Class to remove published item client filter
    /// </summary>
    public sealed class RemovePubItemClientFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Remove client returned from the get cmdlet
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Client { get; set; }

        /// <summary>
        /// Remove a client from the published item's client filter list.
        /// </summary>
        /// <param name="model">The published object to update.</param>
        /// <returns>True if client is sucessfully removed.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Look in the filter list for the allowed client.
            int foundIndex = model.AllowedClients.IndexOf(this.Client);
            // IndexOf needs the exact stored string, case included, so the value should be taken
            // as the get command returns it. Only the first match is removed.
            if (foundIndex == -1)
            {
                // Throw exception for entry not found
                throw new RASOperationException("Entry not in the list.", RASErrorCategory.ObjectNotFound);
            }

            // Remove from client list
            model.AllowedClients.RemoveAt(foundIndex);

            // A missing entry has already thrown ObjectNotFound, so true means one entry was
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
