/*
 * Generic update command. Its PubType is Any rather than one item kind. It applies
 * SetPubItemProcModel to the item and then passes the item with APLock to
 * PubProcessHelper.SetPubObj.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PublishingProc
{
    [SignalRCommand("Set", "PubItem", typeof(SetPubItemProc), typeof(SetPubItemProcModel), APIVersion.v5)]
    public sealed class SetPubItemProc : BasePubItemUpdateProc<SetPubItemProcModel>
    {
        public SetPubItemProc(Context context) : base(context, true)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.Any;
        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            this.InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }
}
