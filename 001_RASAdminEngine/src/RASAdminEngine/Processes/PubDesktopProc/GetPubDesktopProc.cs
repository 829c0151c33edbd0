/*
 * Three Get commands for published desktops, one for each desktop kind. They share the generic
 * logic of BasePubItemGetUpdateProc and the same PubItemGetProcModel input. Each class differs
 * only in the PubType that its PreProcess writes onto that input model.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubDesktopProc
{
    /// <summary>
    /// The attribute pairs the Get verb and the PubAVDDesktop noun with this class and its input
    /// model type for API v5.
    /// </summary>
    [SignalRCommand("Get", "PubAVDDesktop", typeof(GetPubAVDDesktopProc), typeof(PubItemGetProcModel), APIVersion.v5)]
    public sealed class GetPubAVDDesktopProc : BasePubItemGetUpdateProc<PubItemGetProcModel>
    {
        public GetPubAVDDesktopProc(Context context) : base(context, false)
        {
        }

        /// <summary>
        /// PubType is the only per-kind setting, so a Get command for another desktop kind needs
        /// just this override and its own attribute.
        /// </summary>
        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.AVDDesktop;
        }
    }

    [SignalRCommand("Get", "PubRDSDesktop", typeof(GetPubRDSDesktopProc), typeof(PubItemGetProcModel), APIVersion.v5)]
    public sealed class GetPubRDSDesktopProc : BasePubItemGetUpdateProc<PubItemGetProcModel>
    {
        public GetPubRDSDesktopProc(Context context) : base(context, false)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.RDSDesktop;
        }
    }

    [SignalRCommand("Get", "PubVDIDesktop", typeof(GetPubVDIDesktopProc), typeof(PubItemGetProcModel), APIVersion.v5)]
    public sealed class GetPubVDIDesktopProc : BasePubItemGetUpdateProc<PubItemGetProcModel>
    {
        public GetPubVDIDesktopProc(Context context) : base(context, false)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.VDIDesktop;
        }
    }
}
