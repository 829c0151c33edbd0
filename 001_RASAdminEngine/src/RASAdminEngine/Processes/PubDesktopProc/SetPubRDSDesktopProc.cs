/*
 * Handles the Set-PubRDSDesktop command. PreProcess limits the lookup to RDS desktops; SubProcess
 * applies the input model's changes to the matched item and then saves it under the lock flag
 * passed in.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubDesktopProc
{
    /// <summary>
    ///  Updates the properties of an existing RdsDesktop.
    /// </summary>
    [SignalRCommand("Set", "PubRDSDesktop", typeof(SetPubRDSDesktopProc), typeof(SetPubRDSDesktopProcModel),
        APIVersion.v5)]
    public sealed class SetPubRDSDesktopProc : BasePubItemUpdateProc<SetPubRDSDesktopProcModel>
    {
        public SetPubRDSDesktopProc(Context context) : base(context, true) { }

        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.RDSDesktop;

        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            // The update must come before SetPubObj so that the saved item holds the new values.
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }
}
