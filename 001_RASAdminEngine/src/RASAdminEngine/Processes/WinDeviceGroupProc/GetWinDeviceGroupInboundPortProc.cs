/*
 * Lists the inbound port rules of one Windows device group. The generic get process finds the
 * group, using Name as the default parameter set, and only the group's port list is returned.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using System.Management.Automation;

namespace RASAdminEngine.Processes.WinDeviceGroupProc
{
    public class GetWinDeviceGroupInboundPortProcModel : BaseWinDeviceGroupInboundPortProc
    {
        public override string DefaultParameterSetName()
        {
            return ParameterSetNames.Name;
        }
    }

    [SignalRCommand("Get", "WinDeviceGroupInboundPort", typeof(GetWinDeviceGroupInboundPortProc), typeof(GetWinDeviceGroupInboundPortProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetWinDeviceGroupInboundPortProc : GetListObjProc<GetWinDeviceGroupInboundPortProcModel, WinDeviceGroup>
    {
        public GetWinDeviceGroupInboundPortProc(Core.Interfaces.IContext context) : base(context, RASObject.WinDeviceGroup)
        {
        }

        protected override object BeginProcess()
        {
            // The base result is cast to a single WinDeviceGroup, and the port collection itself,
            // not the group, goes back to the caller.
            var item = (WinDeviceGroup)base.BeginProcess();
            return item.InboundPorts;
        }
    }

}
