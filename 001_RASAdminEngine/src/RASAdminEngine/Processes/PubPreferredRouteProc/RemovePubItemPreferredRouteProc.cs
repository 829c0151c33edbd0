/*
 * Removes one preferred route, chosen by Id, from a published item and closes the gap it leaves in
 * the priority order. UpdateObject runs the base AVD check and throws IDS_ENTRY_NOT_IN_LIST when
 * no route has that Id. Otherwise it removes the match and moves up every route ranked below it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubPreferredRouteProc {
    public class RemovePubItemPreferredRouteProcModel : BaseSetPubItemPreferredRouteProcModel {
        [Parameter(Mandatory = true)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint PreferredRouteId { get; set; }

        public override bool UpdateObject(PubItem model) {
            if(model == null) { return false; }
            if(!base.UpdateObject(model)) { return false; }

            // Find returns the first route with a matching Id, or null when none matches.
            PubPreferredRoute preferredRouteToRemoved = model.PreferredRoutes.Find( ( tmpPreferredRoute ) => tmpPreferredRoute.Id == PreferredRouteId);
            if( preferredRouteToRemoved == null) { throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST); }
            
            model.PreferredRoutes.Remove(preferredRouteToRemoved);
            // Priorities above the removed one drop by one: removing priority 1 from 0, 1, 2
            // leaves 0 and 1. Ids are not renumbered, so Add's max-plus-one rule can hand a
            // removed highest Id out again.
            foreach(var tmp in model.PreferredRoutes) {
                if(tmp.Priority > preferredRouteToRemoved.Priority) { tmp.Priority--; }
            }

            return true;
        }
    }

    [SignalRCommand("Remove", "PubItemPreferredRoute", typeof(RemovePubItemPreferredRouteProc), typeof(RemovePubItemPreferredRouteProcModel), APIVersion.v5)]
    public class RemovePubItemPreferredRouteProc : BaseSetPubItemPreferredRouteProc {
        public const string ParameterSet_Id = "Id";
        public RemovePubItemPreferredRouteProc(Context context) : base(context) {
        }
    }
}
