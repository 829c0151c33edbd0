/*
 * Three Remove commands for AVD, RDS and VDI published desktops. They share BasePubItemRemoveProc
 * and the PubItemRemoveProcModel input. Each differs only in the PubType it writes onto the input
 * model in PreProcess.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubDesktopProc
{
    /// <summary>
    /// The attribute pairs the Remove verb and the PubAVDDesktop noun with this class and the
    /// shared removal model for API v5.
    /// </summary>
    [SignalRCommand("Remove", "PubAVDDesktop", typeof(RemovePubAVDDesktopProc), typeof(PubItemRemoveProcModel), APIVersion.v5)]
    public sealed class RemovePubAVDDesktopProc : BasePubItemRemoveProc
    {
        public RemovePubAVDDesktopProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.AVDDesktop;
        }
    }

    [SignalRCommand("Remove", "PubRDSDesktop", typeof(RemovePubRDSDesktopProc), typeof(PubItemRemoveProcModel), APIVersion.v5)]
    public sealed class RemovePubRDSDesktopProc : BasePubItemRemoveProc
    {
        public RemovePubRDSDesktopProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.RDSDesktop;
        }
    }

    [SignalRCommand("Remove", "PubVDIDesktop", typeof(RemovePubVDIDesktopProc), typeof(PubItemRemoveProcModel), APIVersion.v5)]
    public sealed class RemovePubVDIDesktopProc : BasePubItemRemoveProc
    {
        public RemovePubVDIDesktopProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            this.InputModel.PubType = RASPubObject.VDIDesktop;
        }
    }
}
