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
    /// Get user filters for a published item
    /// </summary>
    public class GetPubItemUserFilterProcModel : SetPubItemFilterProcModel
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
    /// Get pub item user filter list
    /// </summary>
    public class GetPubItemUserFilterProc : BasePubItemGetUpdateProc<GetPubItemUserFilterProcModel>
    {
        List<UserFilter> allowedUsers;

        /// <summary>
        /// Initializes a new instance of the GetPubItemUserFilter process
        /// </summary>
        /// <param name="context">The process context</param>
        public GetPubItemUserFilterProc(Context context)
            : base(context)
        {
            // Starts empty so that, when no item is supplied to SubProcess, the result is an empty
            // list rather than null.
            this.allowedUsers = new List<UserFilter>();
        }

        /// <summary>
        /// Begin the process. Call the base class implementation and 
        /// return the user filter list.
        /// </summary>
        /// <returns>The user filter list or an empty list</returns>
        protected override object BeginProcess()
        {
            base.BeginProcess();

            // Returned after the base call; the field keeps its empty initial list unless
            // SubProcess replaced it.
            return this.allowedUsers;
        }

        /// <summary>
        /// Sub process for getting user filters.
        /// </summary>
        /// <param name="model">The publish item to get user filters for</param>
        protected override void SubProcess(PubItem model)
        {
            if (model != null)
            {
                // A null item leaves the empty list in place.
                this.allowedUsers = model.AllowedUsers;
            }
        }
    }
}
