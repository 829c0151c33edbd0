/*
 * Registers the Set command under both the GW and Gateway nouns for API v5. Both map to one
 * process that updates a Gateway list object, with RASObject.Gateway passed to its SetListObjProc
 * base.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;

namespace RASAdminEngine.Processes.GatewayProc
{
    [SignalRCommand("Set", "GW", typeof(SetGatewayProc), typeof(SetGatewayProcModel), APIVersion.v5)]
    [SignalRCommand("Set", "Gateway", typeof(SetGatewayProc), typeof(SetGatewayProcModel), APIVersion.v5)]
    public class SetGatewayProc : SetListObjProc<SetGatewayProcModel, Core.OutputModels.Gateway>
    {
        public SetGatewayProc(Context context) : base(context, RASObject.Gateway) {}
    }

}
