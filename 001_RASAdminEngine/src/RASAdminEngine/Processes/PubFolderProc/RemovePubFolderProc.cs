/*
 * Remove command for published folders. PreProcess writes Folder into the input model's PubType,
 * and all other behaviour comes from BasePubItemRemoveProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubFolderProc
{
    [SignalRCommand("Remove", "PubFolder", typeof(RemovePubFolderProc), typeof(PubItemRemoveProcModel), APIVersion.v5)]
    public sealed class RemovePubFolderProc : BasePubItemRemoveProc
    {
        public RemovePubFolderProc(Context context) : base(context)
        {
        }
        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.Folder;
        }
    }
}
