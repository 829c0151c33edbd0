/*
 * Defines the input model and process that add a single RDS server to a site. NewRDSProcModel
 * holds the cmdlet parameters in two parameter sets, Server and ServerWithCreds, and its
 * UpdateObject only marks the new object as enabled. NewRDSProc turns the switches and the secure
 * password into plain arguments. It passes them with the model to ListsProcessHelper.AddListObj
 * and returns whatever that call returns.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using System;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.RDSProc
{
    using RASAdminEngine.Core.Attributes;

    [Proc(ProcActions.New, RASObjects.RDS, Summary = "The New-RASDSRDS cmdlet New an RDS and returns an HashTable object that represents the New RDS.",
        Description = "The New-RASDSRDS cmdlet New an RDS and returns an HashTable object that represents the New RDS.",
        Notes ="Tnp:\r\n" +
        "For _default_ and _ad_ authentication, Username and Password are used"+
            " _only_ in case RAS agent is installed only (the -NoInstall switch is not set)\r\n" +
        " will made for the user under which the RAS system is currently running\r\n" +
        "Use -Username and -Password to specify other user")]
    public class NewRDSProcModel : BaseInputModel<RDS>
    {

        /// <summary>
        /// Server is mandatory in both parameter sets, so it is the one positional argument every
        /// call must supply, at 1 to 255 characters.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        /// <summary>
        /// NoInstall exists only in the Server set. Under ServerWithCreds it stays unset, so the
        /// install flag that BeginProcess passes to AddListObj is true there.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoInstall { get; set; }

        /// <summary>
        /// Username and Password belong only to ServerWithCreds and are both mandatory there, so
        /// giving either one selects that set and makes the other required.
        /// </summary>
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        public string Username { get; set; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        [HiddenInREST]
        public SecureString Password { get; set; }

        [Parameter(Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoRestart { get; set; }
        
        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        /// <summary>
        /// Only Enabled is set here. The server name, site, credentials and flags reach the engine
        /// through the AddListObj arguments in BeginProcess instead.
        /// </summary>
        public override bool UpdateObject(RDS model)
        {
            model.Enabled = true;
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    [ProcComponent(ProcActions.New, RASObjects.RDS)]
    public class NewRDSProc : BaseProcess<NewRDSProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;


        public NewRDSProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The password stays null when none was given or it has zero length, so AddListObj
            // then gets null rather than an empty string.
            string password = null;
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                password = ProcessHelpers.SecureStringToString(InputModel.Password);

            // Both switches are inverted: leaving out -NoInstall passes true to install the agent,
            // and leaving out -NoRestart passes true to restart. SiteId is 0 when the caller
            // leaves it out, because its range check only applies to supplied values.
            var item = ListsProcessHelper.AddListObj(InputModel, RASObjects.RDS, InputModel.SiteId, InputModel.Server, RASAgentOSType.Win32, !InputModel.NoInstall, InputModel.Username, password, !InputModel.NoRestart);


            return item;


        }
    }
}
