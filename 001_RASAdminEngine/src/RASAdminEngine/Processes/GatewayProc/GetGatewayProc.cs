/*
 * Exposes the gateway list query. The model maps its Server, SiteId and Id parameters onto the
 * base model's name, site and id fields, and GetGatewayProc only passes RASObject.Gateway to the
 * generic list process, which handles the rest.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.GatewayProc
{
    public class GetGatewayProcModel : ListObjInputModel<Gateway>
    {
        [Parameter(Position = 0, ParameterSetName = "Server", Mandatory = false)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server
        {
            // Server is stored in the base name field, so a gateway is picked by its server name.
            get => m_Name;
            set => m_Name = value;
        }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get => m_Id;
            set => m_Id = value;
        }

        public override string DefaultParameterSetName() => "Server";
    }

    [SignalRCommand("Get", "GW", typeof(GetGatewayProc), typeof(GetGatewayProcModel), APIVersion.v5)]
    [SignalRCommand("Get", "Gateway", typeof(GetGatewayProc), typeof(GetGatewayProcModel), APIVersion.v5)]
    public class GetGatewayProc : GetListObjProc<GetGatewayProcModel, Gateway>
    {
        public GetGatewayProc(Context context) : base(context, RASObject.Gateway)
        {
        }
    }
}
