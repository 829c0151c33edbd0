/*
 * Removal commands for published AVD, RDS and VDI applications, each registered as a SignalR
 * command for API v5. All three share BasePubItemRemoveProc and PubItemRemoveProcModel. Their only
 * difference is the PubType that PreProcess writes onto the shared input model, which tells the
 * common removal logic which kind of item to act on.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.PublishingProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    [SignalRCommand("Remove", "PubAVDApp", typeof(RemovePubAVDAppProc), typeof(PubItemRemoveProcModel), APIVersion.v5)]
    public sealed class RemovePubAVDAppProc : BasePubItemRemoveProc
    {
        public RemovePubAVDAppProc(Context context) : base(context)
        {
        }

        /// <summary>
        /// Writes the type onto the input model so the same model class serves all three
        /// application kinds.
        /// </summary>
        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.AVDApp;
        }
    }

    [SignalRCommand("Remove", "PubRDSApp", typeof(RemovePubRDSAppProc), typeof(PubItemRemoveProcModel), APIVersion.v5)]
    public sealed class RemovePubRDSAppProc : BasePubItemRemoveProc
    {
        public RemovePubRDSAppProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.RDSApp;
        }
    }

    [SignalRCommand("Remove", "PubVDIApp", typeof(RemovePubVDIAppProc), typeof(PubItemRemoveProcModel), APIVersion.v5)]
    public sealed class RemovePubVDIAppProc : BasePubItemRemoveProc
    {
        public RemovePubVDIAppProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.VDIApp;
        }
    }
}
