/*
 * Declares the input and the process for creating an enrollment server, registered as the New
 * command for API v5. The caller names a Server and an optional SiteId, and may add credentials
 * through the ServerWithCreds set, an Enabled flag (default true) and a Description. Creation runs
 * in the NewListObjProc base. This model's part is UpdateObject, which copies Server, Description
 * and Enabled onto the new EnrollmentServer; Server, SiteId, Username, Password and the two
 * switches write inherited fields instead.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using System.Security;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.EnrollmentServerProc
{
    public class NewEnrollmentServerProcModel : ListObjInputModel<EnrollmentServer>
    {
        public NewEnrollmentServerProcModel()
        {
        }

        [Parameter(ParameterSetName = ParameterSet.Server, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = ParameterSet.ServerWithCreds, Mandatory = true, Position = 0)]
        [ValidateServer]
        public string Server { get { return m_Name; } set { m_Name = value; } }
        [Parameter(ParameterSetName = ParameterSet.Server, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = ParameterSet.ServerWithCreds, Mandatory = false, Position = 1)]
        [ValidateRange]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }
        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// Username and Password are mandatory only in ServerWithCreds, so a plain Server call
        /// carries no credentials.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.ServerWithCreds, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username { get { return m_Username; } set { m_Username = value; } }
        [Parameter(ParameterSetName = ParameterSet.ServerWithCreds, Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password { get { return m_Password; } set { m_Password = value; } }

        /// <summary>
        /// The switch is stored inverted: passing -NoInstall sets m_Install to false, and reading
        /// it back returns true. It exists only in the Server set, so it cannot be combined with
        /// credentials.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Server, Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoInstall
        {
            get { return !m_Install; }
            set { m_Install = !(bool)value; }
        }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoFireWallRules
        {
            get { return !m_AddFireWallRules; }
            set { m_AddFireWallRules = !(bool)value; }
        }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Server;
        }

        /// <summary>
        /// Returns false for a null model. Description is copied even when it was not given, so the
        /// new server then gets null.
        /// </summary>
        public override bool UpdateObject(EnrollmentServer model)
        {
            if (model == null)
                return false;
            model.Server = Server;
            model.Description = Description;
            model.Enabled = Enabled;

            return true;
        }
    }

    [SignalRCommand(SignalRCommand.New, SignalRCommand.EnrollmentServer, typeof(NewEnrollmentServerProc), typeof(NewEnrollmentServerProcModel), APIVersion.v5)]
    public class NewEnrollmentServerProc : NewListObjProc<NewEnrollmentServerProcModel, EnrollmentServer>
    {
        public NewEnrollmentServerProc(Context context) : base(context, RASObject.EnrollmentServer)
        {
        }
    }
}
