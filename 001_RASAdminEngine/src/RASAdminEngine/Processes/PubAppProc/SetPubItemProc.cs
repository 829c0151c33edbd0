/*
 * Shared process for set commands whose input model derives from BaseSetPubItemProcModel. In this
 * document it backs the RDS server-attribute set and remove commands.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubAppProc
{
    public class BaseSetPubItemProc : BasePubItemUpdateProc<BaseSetPubItemProcModel>
    {
        public BaseSetPubItemProc(Context context) : base(context, true)
        {
        }
        protected override void SubProcess(PubItem model, bool APLock)
        {
            // A null item raises an error here instead of reaching UpdateObject, which would only
            // return false.
            if (model == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }
            // Dispatches to the concrete model's UpdateObject, then saves the item with the lock
            // flag.
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }
}
