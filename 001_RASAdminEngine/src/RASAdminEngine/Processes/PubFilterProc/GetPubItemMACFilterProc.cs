namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.Process;
    using RASAdminEngine.Processes.PublishingProc;
    using System.Collections.Generic;
    using System.Management.Automation;

    /// <summary>
    /// Get mac filter for published item
    /// </summary>
    public class GetPubItemMACFilterProcModel : SetPubItemFilterProcModel
    {
        /// <summary>
        /// Set the default param set name
        /// </summary>
        /// <returns>The param set name</returns>
        public override string DefaultParameterSetName()
        {
            // Overrides the "Id" default of the base model so no single parameter set is
            // preferred.
            return AllParameterSets;
        }

        /// <summary>
        /// Update the given object as needed.
        /// An implementation is needed to satisfy base class implementationrequirements
        /// We do not update the object in this process.
        /// </summary>
        /// <param name="model">The publish item</param>
        /// <returns>Always returns true.</returns>
        public override bool UpdateObject(PubItem model)
        {
            // This process only reads, so the item is left unchanged.
            return true;
        }

        /// <summary>
        /// Validation
        /// Nothing has to be done here.
        /// </summary>
        /// <returns>Always returns true</returns>
        public override bool Validate()
        {
            return true;
        }
    }

    /// <summary>
    /// Get pub item MAC filter list
    /// </summary>
    public class GetPubItemMACFilterProc : BasePubItemGetUpdateProc<GetPubItemMACFilterProcModel>
    {
        List<string> allowedMACs;

        /// <summary>
        /// Initializes a new instance of the GetPubItemMACFilter process
        /// </summary>
        /// <param name="context">The process context</param>
        public GetPubItemMACFilterProc(Context context)
            : base(context)
        {
            // Starts empty so that, when no item is supplied to SubProcess, the result is an empty
            // list rather than null.
            this.allowedMACs = new List<string>();
        }

        /// <summary>
        /// Begin the process. Call the base class implementation and 
        /// return the MAC filter list.
        /// </summary>
        /// <returns>The MAC filter list or an empty list</returns>
        protected override object BeginProcess()
        {
            base.BeginProcess();

            // Returned after the base call; the field keeps its empty initial list unless
            // SubProcess replaced it.
            return this.allowedMACs;
        }

        /// <summary>
        /// Sub process for getting MAC filters.
        /// </summary>
        /// <param name="model">The publish item to get MAC filters for</param>
        protected override void SubProcess(PubItem model)
        {
            if (model != null)
            {
                // A null item leaves the empty list in place.
                this.allowedMACs = model.AllowedMACs;
            }
        }
    }
}
