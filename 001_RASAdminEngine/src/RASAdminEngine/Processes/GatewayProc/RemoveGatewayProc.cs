/*
 * Defines the remove-gateway command. RemoveGatewayProcModel re-declares inherited selector
 * properties with the new modifier so each can carry its own PowerShell parameter sets, and
 * RemoveGatewayProc, registered for the Remove verb under GW and Gateway, passes RASObject.Gateway
 * to its generic base. A gateway is chosen by server name with an optional site, by Id, or by a
 * piped Gateway object. Each of these has a WithCreds variant in which Username and Password are
 * mandatory, and every property reads and writes the inherited backing fields.
 */
using System;
using RASAdminEngine.Core.Attributes;
using SRM = System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Parsing;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.GatewayProc
{
    public class RemoveGatewayProcModel : ListObjInputModel<Gateway>
    {
        [SRM.Parameter(ParameterSetName = "Server", Mandatory = true, Position = (int)PositionIdx.First)]
        [SRM.Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = (int)PositionIdx.First)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public new string Server
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        [SRM.Parameter(ParameterSetName = "Server", Mandatory = false, Position = (int)ListObjInputModel<Gateway>.PositionIdx.Second)]
        [SRM.Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = (int)ListObjInputModel<Gateway>.PositionIdx.Second)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new UInt32 SiteId
        {
            get
            {
                return m_SiteId;
            }
            set
            {
                m_SiteId = value;
            }
        }
        [SRM.Parameter(ParameterSetName = "Id", Mandatory = true, Position = (int)PositionIdx.First)]
        [SRM.Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = (int)PositionIdx.First)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new UInt32 Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        [SRM.Parameter(Mandatory = false, ParameterSetName = "Server")]
        [SRM.Parameter(Mandatory = false, ParameterSetName = "Id")]
        [SRM.Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public new SRM.SwitchParameter NoUninstall
        {
            get
            {
                return !m_Uninstall;
            }
            set
            {
                m_Uninstall = !value;
            }
        }
        [SRM.Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [SRM.Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [SRM.Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public new String Username
        {
            get
            {
                return m_Username;
            }
            set
            {
                m_Username = value;
            }
        }
        [SRM.Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [SRM.Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [SRM.Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public new SecureString Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
            }
        }
        [SRM.Parameter(ValueFromPipeline = true, ParameterSetName = "InputObject", Mandatory = true, Position = (int)PositionIdx.First)]
        [SRM.Parameter(ValueFromPipeline = true, ParameterSetName = "InputObjectWithCreds", Mandatory = true, Position = (int)PositionIdx.First)]
        [RASOptions(ObjectSelector = true)]
        public new RASAdminEngine.Core.OutputModels.Gateway InputObject
        {
            get
            {
                return (RASAdminEngine.Core.OutputModels.Gateway)m_InputObject;
            }
            set
            {
                m_InputObject = value;
            }
        }
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }
    [SignalRCommand(Verb.Remove, Noun.GW, typeof(RemoveGatewayProc), typeof(RemoveGatewayProcModel), APIVersion.v5)]
    [SignalRCommand(Verb.Remove, Noun.Gateway, typeof(RemoveGatewayProc), typeof(RemoveGatewayProcModel), APIVersion.v5)]
    public class RemoveGatewayProc : RemoveListObjProc<RemoveGatewayProcModel, RASAdminEngine.Core.OutputModels.Gateway>
    {
        public RemoveGatewayProc(Context context)
            : base(context, RASObject.Gateway)
        {
        }
    }
}
