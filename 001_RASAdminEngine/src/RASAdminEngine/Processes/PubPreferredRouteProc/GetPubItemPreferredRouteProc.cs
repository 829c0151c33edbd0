/*
 * Reads the preferred routes of a published item. The model reuses the set model but turns bLock
 * off. The proc keeps a route list that SubProcess replaces with the item's own list, and
 * BeginProcess runs the base step and then returns whatever list the field holds.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using System;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.PubPreferredRouteProc {
    public class GetPubItemPreferredRouteProcModel : BaseSetPubItemPreferredRouteProcModel {
        public GetPubItemPreferredRouteProcModel() {
            bLock = false;
        }
    }

    [SignalRCommand("Get", "PubItemPreferredRoute", typeof(GetPubItemPreferredRouteProc), typeof(GetPubItemPreferredRouteProcModel), APIVersion.v5)]
    public class GetPubItemPreferredRouteProc : BasePubItemGetUpdateProc<GetPubItemPreferredRouteProcModel> {
        public const string ParameterSetName_Id = "Id";
        private List<PubPreferredRoute> preferredRoutes;

        public GetPubItemPreferredRouteProc(Context context) : base(context, false) { 
            // Starts empty, so if SubProcess never assigns a list, an empty list is returned
            // rather than null.
            preferredRoutes = new List<PubPreferredRoute>();
        }

        protected override object BeginProcess() {
            base.BeginProcess();

            return preferredRoutes;
        }

        protected override void SubProcess(PubItem model, bool APLock) {
            // A null model is ignored and leaves the field as it was.
            if (model != null) {
                switch (model.Type) {
                    case RASPubObject.AVDApp:
                    case RASPubObject.AVDDesktop:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_PREFERRED_ROUTING_NOT_SUPPORTED);
                    default:
                        // A later call replaces the field instead of adding to it.
                        preferredRoutes = model.PreferredRoutes;
                        break;
                }
            }
        }
    }
}
