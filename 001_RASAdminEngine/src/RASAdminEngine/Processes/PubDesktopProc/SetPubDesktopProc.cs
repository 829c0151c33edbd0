/*
 * Update command for AVD published desktops. PreProcess fixes the item kind. SubProcess writes the
 * model's changes into the item it receives, then passes that item and APLock to
 * PubProcessHelper.SetPubObj.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubDesktopProc
{
    [SignalRCommand("Set", "PubAVDDesktop", typeof(SetPubAVDDesktopProc), typeof(SetPubAVDDesktopProcModel), APIVersion.v5)]
    public sealed class SetPubAVDDesktopProc : BasePubItemUpdateProc<SetPubAVDDesktopProcModel>
    {
        public SetPubAVDDesktopProc(Context context) : base(context, true)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.AVDDesktop;
        }

        /// <summary>
        /// The order matters: the changes must be in the item before SetPubObj receives it.
        /// </summary>
        protected override void SubProcess(PubItem model, bool APLock)
        {
            this.InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }

    public class SetPubAVDDesktopProcModel : BaseSetPubDesktopProcModel
    {
        [Parameter(Mandatory = true)]
        public uint? AVDHostPoolID { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);
            if (!status)
                return false;

            var desktop = (PubAVDDesktop)model;
            // A null AVDHostPoolID keeps the item's current pool id.
            desktop.AVDHostPoolID = this.AVDHostPoolID.GetValueOrDefault(desktop.AVDHostPoolID);

            return true;
        }
    }
}
