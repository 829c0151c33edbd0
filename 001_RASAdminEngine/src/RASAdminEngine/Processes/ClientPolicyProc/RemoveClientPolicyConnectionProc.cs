/*
 * Removes one secondary connection from a client policy's session settings. The model builds a
 * connection from Server, ServerPort and Mode and finds the first list entry that compares equal
 * to it. It removes that entry and then lets the base model apply its own updates. If no entry
 * matches, it throws instead of returning.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class RemoveClientPolicyConnectionProcModel : BaseClientPolicyConnectionProcModel
    {
        public RemoveClientPolicyConnectionProcModel()
        {

        }

        public override bool UpdateObject(ClientRules model)
        {
            if (model == null)
                return false;

            SecondaryConnection conn = new SecondaryConnection()
            {
                Server = this.Server,
                ServerPort = this.ServerPort,
                Mode = this.Mode,
            };

            foreach (SecondaryConnection sc in model.ClientPolicy.Session.SecondaryConnections.ConnectionList)
            {
                if (sc.CompareTo(conn) == 0)
                {
                    // Returning right after Remove stops the foreach from advancing over the list
                    // it just changed, and it means only the first matching entry is removed.
                    model.ClientPolicy.Session.SecondaryConnections.ConnectionList.Remove(sc);
                    return base.UpdateObject(model);
                }
            }

            // The loop returns on any match, so this line is reached only when no secondary
            // connection matched.
            throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_ResourceExists, Core.ResourceName.IDS_SECONDARY_CONNECTION_DOES_NOTEXIST);
        }
    }

    [SignalRCommand("Remove", "ClientPolicyConnection", typeof(RemoveClientPolicyConnectionProc), typeof(RemoveClientPolicyConnectionProcModel), APIVersion.v5)]
    public class RemoveClientPolicyConnectionProc : SetClientPolicyProc
    {
        public RemoveClientPolicyConnectionProc(Core.Context context) : base(context)
        {
        }
    }
}
