/*
 * Shared base for the preferred-route commands that change a published item. Its model blocks AVD
 * apps and desktops. Its proc's SubProcess lets the input model edit the fetched item, then writes
 * the item back through PubProcessHelper.SetPubObj with the lock flag it was given.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubPreferredRouteProc {
    public abstract class BaseSetPubItemPreferredRouteProcModel : BasePubItemUpdateProcModel {
        public BaseSetPubItemPreferredRouteProcModel() {
            // Set models default to true; the Get model overrides it with false.
            bLock = true;
        }

        public override string DefaultParameterSetName() {
            return "Id";
        }

        public override bool UpdateObject(PubItem model) {
            if (model == null) { return false; }

            switch(model.Type) {
                case RASPubObject.AVDApp:
                case RASPubObject.AVDDesktop:
                    // Throwing, rather than returning false, aborts the whole command for AVD
                    // items.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_PREFERRED_ROUTING_NOT_SUPPORTED);
            }

            return true;
        }
    }

    public class BaseSetPubItemPreferredRouteProc : BasePubItemUpdateProc<BaseSetPubItemPreferredRouteProcModel> {
        public BaseSetPubItemPreferredRouteProc(Context context) : base(context, true) { }

        protected override void SubProcess(PubItem model, bool APLock) {
            if (model == null) { throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE); }

            // The edit must come before SetPubObj, or the unchanged item would be saved.
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }
}
