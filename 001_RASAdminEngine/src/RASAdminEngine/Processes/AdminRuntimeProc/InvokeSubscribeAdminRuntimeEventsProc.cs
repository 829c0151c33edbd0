/*
 * Serves an Invoke command that subscribes a caller's channel to admin runtime events. The model's
 * channel name, site id, event group and agent types go to
 * AdminRuntimeProcessHelpers.SubscribeToEventGroups, and the command returns null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AdminRuntimeProc
{
    [SignalRCommand("Invoke", "SubscribeAdminRuntimeEvents", typeof(InvokeSubscribeAdminRuntimeEventsProc), typeof(SubscribeAdminRuntimeEventsProcModel), APIVersion.v5)]
    public class InvokeSubscribeAdminRuntimeEventsProc : BaseProcess<SubscribeAdminRuntimeEventsProcModel>
    {
        private readonly AdminRuntimeProcessHelpers adminRuntimeProcessHelpers;

        public InvokeSubscribeAdminRuntimeEventsProc(Context context) : base(context) { adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(CurrentSession); }

        protected override object BeginProcess()
        {
            // The channel name comes from GetChannelName on the model rather than a plain
            // property, so the subscription is keyed by whatever channel that method reports.
            adminRuntimeProcessHelpers.SubscribeToEventGroups(InputModel.GetChannelName(), InputModel.SiteID, InputModel.EventGroup, InputModel.AgentTypes);
            return null;
        }
    }
}
