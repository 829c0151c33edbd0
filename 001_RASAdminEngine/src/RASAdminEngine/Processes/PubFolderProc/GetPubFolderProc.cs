/*
 * Get command for published folders. It writes Folder into the input model's PubType before
 * calling the base BeginProcess, so that the folder type is already set when the base starts.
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
    [SignalRCommand("Get", "PubFolder", typeof(GetPubFolderProc), typeof(PubItemGetProcModel), APIVersion.v5)]
    public sealed class GetPubFolderProc : BasePubItemGetUpdateProc<PubItemGetProcModel>
    {
        public GetPubFolderProc(Context context) : base(context, false)
        {
        }
        protected override object BeginProcess()
        {
            this.InputModel.PubType = RASPubObject.Folder;
            return base.BeginProcess();
        }
    }
}
