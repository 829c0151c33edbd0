/*
 * Removes an enrollment server through the shared list-object removal process, with PowerShell
 * parameters that pick the target in one of three ways: by server name with an optional site, by
 * numeric id, or by an object piped in. Each way has a twin parameter set that also requires a
 * username and password. The model's properties keep their values in inherited fields. The process
 * class only hands its context and object kind to its base.
 */
using Newtonsoft.Json;
using System.Management.Automation;
using System.Security;

using RASAdminEngine;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.DevicesInfoProc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.EnrollmentServerProc
{
    public class RemoveEnrollmentServerProcModel : ListObjInputModel<EnrollmentServer>
    {
        [Parameter(Mandatory = true, ParameterSetName = "Server", Position = 0)]
        [Parameter(Mandatory = true, ParameterSetName = "ServerWithCreds", Position = 0)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// Optional: a site id is accepted only alongside a server name, never with Id or
        /// InputObject.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Server", Position = 1)]
        [Parameter(Mandatory = false, ParameterSetName = "ServerWithCreds", Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [Parameter(Mandatory = true, ParameterSetName = "IdWithCreds", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// The switch is offered only in the three sets without credentials.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Server")]
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoUninstall
        {
            get
            {
                // The value is stored inverted, so an m_Uninstall of true reads back as a switch
                // that is not present.
                return (SwitchParameter)!(m_Uninstall);
            }
            set
            {
                // Passing -NoUninstall stores false in m_Uninstall. Omitting the switch leaves
                // whatever m_Uninstall already held.
                m_Uninstall = !(bool)value;
            }
        }

        [Parameter(Mandatory = true, ParameterSetName = "ServerWithCreds")]
        [Parameter(Mandatory = true, ParameterSetName = "IdWithCreds")]
        [Parameter(Mandatory = true, ParameterSetName = "InputObjectWithCreds")]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username { get { return m_Username; } set { m_Username = value; } }

        /// <summary>
        /// Required together with Username in every credential set. The converter lets the secure
        /// string pass through JSON.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ServerWithCreds")]
        [Parameter(Mandatory = true, ParameterSetName = "IdWithCreds")]
        [Parameter(Mandatory = true, ParameterSetName = "InputObjectWithCreds")]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password { get { return m_Password; } set { m_Password = value; } }

        /// <summary>
        /// Hides the base InputObject and casts the inherited field on read, so that field is
        /// expected to hold an EnrollmentServer.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObjectWithCreds")]
        [RASOptions(ObjectSelector = true)]
        public new EnrollmentServer InputObject { get { return (EnrollmentServer)m_InputObject; } set { m_InputObject = value; } }

        /// <summary>
        /// Names Id as the default set, which needs nothing but the Id value.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }
    /// <summary>
    /// Pairs this process with its model under the verb Remove and the noun EnrollmentServer for
    /// APIVersion.v5.
    /// </summary>
    [SignalRCommand("Remove", "EnrollmentServer", typeof(RemoveEnrollmentServerProc), typeof(RemoveEnrollmentServerProcModel), APIVersion.v5)]
    public class RemoveEnrollmentServerProc : RemoveListObjProc<RemoveEnrollmentServerProcModel, EnrollmentServer>
    {
        public RemoveEnrollmentServerProc(Context context) : base(context, RASAdminEngine.Core.RASObject.EnrollmentServer)
        {
        }
    }
}
