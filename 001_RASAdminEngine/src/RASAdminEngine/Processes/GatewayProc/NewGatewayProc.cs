/*
 * Registers the New verb under both the GW and Gateway nouns for API v5, each mapped to
 * NewGatewayProc with NewGatewayProcModel as input; the class adds no logic and only hands the
 * context and RASObject.Gateway to its generic base.
 */
using RASAdminEngine.Core.Attributes;
using SRM = System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.GatewayProc
{
    [SignalRCommand(Verb.New, Noun.GW, typeof(NewGatewayProc), typeof(NewGatewayProcModel), APIVersion.v5)]
    [SignalRCommand(Verb.New, Noun.Gateway, typeof(NewGatewayProc), typeof(NewGatewayProcModel), APIVersion.v5)]
    public class NewGatewayProc : NewListObjProc<NewGatewayProcModel, Gateway>
    {
        public NewGatewayProc(Context context)
            : base(context, RASObject.Gateway)
        {
        }
    }
}
