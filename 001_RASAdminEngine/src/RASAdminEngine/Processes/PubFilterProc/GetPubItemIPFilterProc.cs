namespace RASAdminEngine.Processes.PubFilterProc
{
    using RASAdminEngine.Core;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.Process;
    using RASAdminEngine.Processes.PublishingProc;
    using System.Management.Automation;

    /// <summary>
    /// Get ip filter for published item
    /// </summary>
    public class GetPubItemIPFilterProcModel : SetPubItemFilterProcModel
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
    /// Get pub item IP filter list
    /// </summary>
    public class GetPubItemIPFilterProc : BasePubItemGetUpdateProc<GetPubItemIPFilterProcModel>
    {
        AllowedIPs allowedIPs;

        /// <summary>
        /// Initializes a new instance of the GetPubItemIPFilter process
        /// </summary>
        /// <param name="context">The process context</param>
        public GetPubItemIPFilterProc(Context context)
            : base(context)
        {
            // Created up front so a result object is always returned, even when no item reaches
            // SubProcess.
            this.allowedIPs = new AllowedIPs();
        }

        /// <summary>
        /// Begin the process. Call the base class implementation and 
        /// return the AllowedIP object.
        /// </summary>
        /// <returns>The AllowedIP object with the ip4 and ip6 lists</returns>
        protected override object BeginProcess()
        {
            base.BeginProcess();

            // Returned after the base call; it holds the IPv4 and IPv6 lists only if SubProcess
            // filled them.
            return this.allowedIPs;
        }

        /// <summary>
        /// Sub process for getting IP filters.
        /// </summary>
        /// <param name="model">The publish item to get IP filters for</param>
        protected override void SubProcess(PubItem model)
        {
            if (model != null)
            {
                // A null item leaves both lists as the new AllowedIPs object set them.
                this.allowedIPs.AllowedIP4s = model.AllowedIP4s;
                this.allowedIPs.AllowedIP6s = model.AllowedIP6s;
            }
        }
    }
}
