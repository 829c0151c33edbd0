namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;

    using System.Management.Automation;

    /// <summary>
    /// Add client filter to published item
    /// </summary>
    public sealed class AddPubItemClientFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Client address
        /// The IP kept as string
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 255)]
        public string Client { get; set; }

        /// <summary>
        /// Add a client to the published item's client filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Look in the filter list for the allowed client.
            if (model.AllowedClients.FindIndex(x => x.Equals(this.Client)) != -1)
            {
                // Throw exception for duplicate
                throw new RASOperationException("Entry already in the list.", RASErrorCategory.ResourceExists);
            }

            // Add to client list
            model.AllowedClients.Add(this.Client);

            // Reached only when the client was not already listed; a repeat throws ResourceExists
            // before the list is touched. Matching uses string Equals, so it is exact and
            // case-sensitive, and each client string is kept at most once.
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
