/*
 * Adds one secondary connection to a client policy's session settings. The model builds a
 * connection from the Mode, Server and ServerPort parameters and copies the port into the
 * temporary gateway port field that matches the mode. It rejects the connection when an equal
 * entry is already listed, otherwise appends it, and then lets the base model raise the policy
 * version. The command class adds no behaviour of its own and runs through the set-policy process
 * it inherits.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using ClientRulesPolicy = RASAdminEngine.Core.OutputModels.ClientRulesPolicy;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class AddClientPolicyConnectionProcModel : BaseClientPolicyConnectionProcModel
    {
        public override bool UpdateObject(ClientRules model)
        {
            if (model == null)
                return false;

            var newConnection = new ClientRulesPolicy.Session.SecondaryConnection
            {
                Mode = Mode,
                Server = Server,
                ServerPort = ServerPort
            };
            // Plain modes fill only TmpGatewayPort and SSL modes fill only TmpGatewaySSLPort, so
            // GatewaySSLMode with ServerPort 443 sets TmpGatewaySSLPort to 443 and leaves
            // TmpGatewayPort unset; any other mode throws before the list is changed.
            switch (Mode)
            {   // update temp ports to match server ports
                case ClientRulesPolicy.Session.Mode.DirectMode:
                case ClientRulesPolicy.Session.Mode.GatewayMode:
                    newConnection.TmpGatewayPort = ServerPort;
                    break;
                case ClientRulesPolicy.Session.Mode.DirectSSLMode:
                case ClientRulesPolicy.Session.Mode.GatewaySSLMode:
                    newConnection.TmpGatewaySSLPort = ServerPort;
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_MODE_CONNECTION_PASSED);
            }

            // Duplicates are found with CompareTo against every existing entry before Add runs, so
            // a rejected connection leaves the list unmodified.
            foreach (var connection in model.ClientPolicy.Session.SecondaryConnections.ConnectionList)
            {
                if (connection.CompareTo(newConnection) == 0)
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_SECONDARY_CONNECTION_ALREADY_IN_LIST);
                }
            }

            model.ClientPolicy.Session.SecondaryConnections.ConnectionList.Add(newConnection);

            return base.UpdateObject(model);
        }
    }

    [SignalRCommand("Add", "ClientPolicyConnection", typeof(AddClientPolicyConnectionProc), typeof(AddClientPolicyConnectionProcModel), APIVersion.v5)]
    public class AddClientPolicyConnectionProc : SetClientPolicyProc
    {
        public AddClientPolicyConnectionProc(Context context) : base(context)
        {
        }
    }
}
