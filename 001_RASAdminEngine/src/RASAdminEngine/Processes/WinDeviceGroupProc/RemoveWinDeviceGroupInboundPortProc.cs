/*
 * Removes one inbound port rule from a Windows device group, the mirror of the add command.
 * UpdateObject builds an entry from Port, Protocol and Profile and removes the equal entry from
 * the group's port list. A null group returns false.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using System.Management.Automation;

namespace RASAdminEngine.Processes.WinDeviceGroupProc
{
    public class RemoveWinDeviceGroupInboundPortProcModel : BaseWinDeviceGroupInboundPortProc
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
            if (model == null) return false;

            var item = new WinDeviceGroupInboundPort(Port, Protocol, Profile);
            // A rule that is not in the list fails with ObjectNotFound instead of succeeding
            // silently, so the caller learns that the port, protocol and profile matched nothing.
            if (!model.InboundPorts.Contains(item))
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);

            model.InboundPorts.Remove(item);
            return true;
        }
    }

    [SignalRCommand("Remove", "WinDeviceGroupInboundPort", typeof(RemoveWinDeviceGroupInboundPortProc), typeof(RemoveWinDeviceGroupInboundPortProcModel), Core.Interfaces.APIVersion.v5)]
    public class RemoveWinDeviceGroupInboundPortProc : SetListObjProc<RemoveWinDeviceGroupInboundPortProcModel, WinDeviceGroup>
    {
        public RemoveWinDeviceGroupInboundPortProc(Core.Context context) : base(context, RASObject.WinDeviceGroup)
        {
        }
    }
}
