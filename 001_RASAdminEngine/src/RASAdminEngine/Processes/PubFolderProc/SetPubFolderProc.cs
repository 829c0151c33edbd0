/*
 * Update command for published folders. The command fixes PubType to Folder. In SubProcess it lets
 * SetPubFolderProcModel write its changes into the item, then hands the item and APLock to
 * PubProcessHelper.SetPubObj.
 */
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubFolderProc
{
    public class SetPubFolderProcModel : BasePubItemSetProcModel
    {
        [Parameter(Mandatory = false)]
        public bool? AdminOnly { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);

            if (status)
            {
                var pubFolder = (PubFolder)model;
                // Null leaves the flag unchanged. Unlike the switch on the create model, passing
                // false here clears it.
                if (this.AdminOnly.HasValue)
                    pubFolder.AdminOnly = this.AdminOnly.Value;
            }

            return status;
        }
    }

    [SignalRCommand("Set", "PubFolder", typeof(SetPubFolderProc), typeof(SetPubFolderProcModel), APIVersion.v5)]
    public sealed class SetPubFolderProc : BasePubItemUpdateProc<SetPubFolderProcModel>
    {
        public SetPubFolderProc(Context context) : base(context, true)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.Folder;
        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            this.InputModel.UpdateObject(model);
            // This runs after UpdateObject, so the item passed on already holds the new AdminOnly
            // value.
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }
}
