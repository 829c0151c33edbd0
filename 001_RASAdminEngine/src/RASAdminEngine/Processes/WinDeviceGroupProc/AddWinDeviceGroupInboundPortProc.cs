/*
 * Adds one inbound port rule to a Windows device group. The input model picks the group through
 * the inherited Name, Id or pipeline parameters. UpdateObject then builds the port entry from
 * Port, Protocol and Profile and appends it to the group it is handed.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using System.Management.Automation;

namespace RASAdminEngine.Processes.WinDeviceGroupProc
{
    public class AddWinDeviceGroupInboundPortProcModel : BaseWinDeviceGroupInboundPortProc
    {
        [Parameter(Mandatory = true)]
        [ValidateRange(1, 65535)]
        public uint Port { get; set; }

        [Parameter(Mandatory = true)]
        public Protocol Protocol { get; set; }

        [Parameter(Mandatory = true)]
        public Profile Profile { get; set; }

        public override bool UpdateObject(WinDeviceGroup model)
        {
            // A null group gives false and changes nothing.
            if (model == null) return false;

            var item = new WinDeviceGroupInboundPort(Port, Protocol, Profile);
            // An equal entry already in the list fails with ResourceExists, so the same rule is
            // never added twice.
            if (model.InboundPorts.Contains(item))
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_WINDEVICEGROUP_INBOUNDPORT_ALREADY_EXISTS);

            model.InboundPorts.Add(item);
            return true;
        }
    }

    [SignalRCommand("Add", "WinDeviceGroupInboundPort", typeof(AddWinDeviceGroupInboundPortProc), typeof(AddWinDeviceGroupInboundPortProcModel), Core.Interfaces.APIVersion.v5)]
    public class AddWinDeviceGroupInboundPortProc : SetListObjProc<AddWinDeviceGroupInboundPortProcModel, WinDeviceGroup>
    {
        public AddWinDeviceGroupInboundPortProc(Core.Interfaces.IContext context) : base(context, RASObject.WinDeviceGroup)
        {
        }
    }
}
