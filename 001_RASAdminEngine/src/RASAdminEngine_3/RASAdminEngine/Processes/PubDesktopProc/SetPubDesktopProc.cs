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
            desktop.AVDHostPoolID = this.AVDHostPoolID.GetValueOrDefault(desktop.AVDHostPoolID);

            return true;
        }
    }

    [SignalRCommand("Set", "PubVDIDesktop", typeof(SetPubVDIDesktopProc), typeof(SetPubVDIDesktopProcModel), APIVersion.v5)]
    public sealed class SetPubVDIDesktopProc : BasePubItemUpdateProc<SetPubVDIDesktopProcModel>
    {
        public SetPubVDIDesktopProc(Context context) : base(context, true)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.VDIDesktop;
        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            this.InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }

    public class SetPubVDIDesktopProcModel : BaseSetPubDesktopProcModel
    {
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter? EnableStaticAssignmentToHost { get; set; }

        [Parameter(Mandatory = false)]
        public uint? VDIHostPoolId { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public VDIHostPool VDIHostPool { get; set; }

        [Parameter(Mandatory = false)]
        public uint? VDITemplateId { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public Template VDITemplate { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);
            if (!status)
                return false;

            var helper = new ListsProcessHelper(ParentProcess.GetSession());
            var desktop = (PubVDIDesktop)model;
            desktop.EnableStaticAssignmentToHost = this.EnableStaticAssignmentToHost.GetValueOrDefault(desktop.EnableStaticAssignmentToHost);

            if (VDIHostPool != null)
                VDIHostPoolId = VDIHostPool.Id;
            if (VDIHostPoolId.HasValue)
                desktop.VDIHostPoolId = VDIHostPoolId.GetValueOrDefault();
            return true;
        }
    }
}
