/*
 * Deletes one scheduled message, chosen by MessageId, from the auto-upgrade settings, after the
 * base settings update has succeeded. The process class only binds this model to the shared
 * auto-upgrade set process.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.HostPool;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AutoUpgradeProc.MessagesProc
{
    public class RemoveAutoUpgradeMessageProcModel : BaseSetAutoUpgradeProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange()]
        public uint MessageId { get; set; }

        public override bool UpdateObject(AutoUpgradeSettings model)
        {
            if (model == null) return false;

            // If the base update reports false, nothing is removed.
            if (!base.UpdateObject(model)) return false;

            // An unknown id raises ObjectNotFound with that id and leaves the list unchanged.
            var sm = model.Messages.Where(Sm => Sm.Id == MessageId).FirstOrDefault();
            if (sm == null) throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_CANNOT_FIND_MESSAGE_WITH_ID, MessageId);

            // The Ids of the remaining messages are not renumbered. After removing Id 2 from Ids
            // 1, 2 and 3, the next add still gets 4.
            model.Messages.Remove(sm);
            return true;
        }
    }

    [SignalRCommand("Remove", "AutoUpgradeMessage", typeof(RemoveAutoUpgradeMessageProc), typeof(RemoveAutoUpgradeMessageProcModel), Core.Interfaces.APIVersion.v5)]
    public class RemoveAutoUpgradeMessageProc : BaseSetAutoUpgradeProc<RemoveAutoUpgradeMessageProcModel>
    {
        public RemoveAutoUpgradeMessageProc(Core.Context context) : base(context) { }
    }
}
