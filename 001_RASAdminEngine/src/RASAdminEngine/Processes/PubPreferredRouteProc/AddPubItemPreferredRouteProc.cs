/*
 * Adds one preferred route to a published item's route list. The model's ValidateInputModel
 * rejects any routing type other than Gateway, HALB or Custom, and its UpdateObject, run through
 * the shared base proc, first applies the base AVD check and then builds the new route and appends
 * it. The proc class only binds the command to this model, so all of the work lives in the model.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubPreferredRouteProc {
    public class AddPubItemPreferredRouteProcModel : BaseSetPubItemPreferredRouteProcModel {

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Name {
            set; get;
        }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description {
            set; get;
        }

        [Parameter(Mandatory = true)]
        public RoutingType ReferenceType {
            set; get;
        }

        [Parameter(Mandatory = true)]
        [ValidateRange]
        public uint ReferenceId {
            set; get;
        }

        [Parameter(Mandatory = false)]
        public bool Enabled {
            // Defaults to true, so a route added without this parameter starts enabled.
            set; get;
        } = true;

        public override bool ValidateInputModel() {
            // The empty branch is the accepted path; every other RoutingType value throws before
            // base validation runs.
            if( (ReferenceType == RoutingType.Gateway) || (ReferenceType == RoutingType.HALB) || (ReferenceType == RoutingType.Custom) ) { 
                // Only Gateway, HALB and Custom are valid now. 
            } else {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INVALID_ROUTING_TYPE);
            }
            return base.ValidateInputModel();
        }

        public override bool UpdateObject(PubItem model) {
            if (model == null) { return false; }
            if (!base.UpdateObject(model)) { return false; }

            // The new Id is one above the largest existing Id, not the count: Ids 1, 4 and 2 give
            // Id 5, and an empty list gives Id 1.
            uint maxId = 0;
            foreach(var tmp in model.PreferredRoutes) {
                if(tmp.Id > maxId) {
                    maxId = tmp.Id;
                }
            }

            // Priority equals the count before the add, so with three routes at priorities 0, 1
            // and 2 the new one gets 3 and sorts last.
            var newPreferredRoute = new PubPreferredRoute() { 
                Id = ++maxId, 
                Name = Name, 
                Description = Description, 
                Enabled = Enabled, 
                ReferenceType = ReferenceType, 
                ReferenceId = ReferenceId, 
                Priority = (uint) model.PreferredRoutes.Count
            };
            model.PreferredRoutes.Add(newPreferredRoute);
            return true;
        }
    }

    [SignalRCommand("Add", "PubItemPreferredRoute", typeof(AddPubItemPreferredRouteProc), typeof(AddPubItemPreferredRouteProcModel), APIVersion.v5)]
    public sealed class AddPubItemPreferredRouteProc : BaseSetPubItemPreferredRouteProc {
        public const string ParameterSet_Id = "Id";
        public AddPubItemPreferredRouteProc(Context context) : base(context) { }
    }
}
