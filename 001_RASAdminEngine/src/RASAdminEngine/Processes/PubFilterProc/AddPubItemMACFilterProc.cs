namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.Process;

    using System.Management.Automation;

    /// <summary>
    /// Add allowed mac address to published item
    /// </summary>
    public sealed class AddPubItemMACFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Update proper mac
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 255)]
        public string MAC { get; set; }

        /// <summary>
        /// Add a MAC to the published item's MAC filter list.
        /// </summary>
        /// <param name="model">The published object.</param>
        /// <returns>True if client is sucessfully added.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // Look in the filter list for duplicate MAC
            if (model.AllowedMACs.IndexOf(this.MAC) != -1)
            {
                // Throw exception for duplicate
                throw new RASOperationException("Entry already in list", RASErrorCategory.ResourceExists);
            }

            // Add to MAC list
            model.AllowedMACs.Add(MAC);
            // The MAC is stored and compared exactly as typed, so values that differ only in case
            // or separators count as different entries. A repeat throws ResourceExists before the
            // list changes.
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
