/*
 * Promotes a non-master PA to master after a chain of checks. BeginProcess first takes an optional
 * Email and Password pair, then resolves the target PA by server name or by Id. It rejects a PA
 * whose Priority is already 0, which the messages treat as master, and one marked for deletion. It
 * then reads the PA's PASysInfo status and calls PromotePA only when AgentState is OK. The
 * WithCreds sets differ from the plain ones only by requiring Email and Password, while PAUsername
 * and PAPassword are optional in every set.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using System.Net.Mail;
using System.Security;

namespace RASAdminEngine.Processes.PAProc
{
    public class InvokePAPromoteProcModel : BaseInputModel
    {
        /// <summary>
        /// Parameter Set "Server" and "ServerWithCredential" are same except mandatory password and username.
        /// There is no coding support for intersecting parameter sets, hence doubling the parameter set in definition implementation.
        /// https://msdn.microsoft.com/en-us/library/dd878348(v=vs.85).aspx
        /// </summary>

        [Parameter(Position = 0, ParameterSetName = "Server", Mandatory = true)]
        [Parameter(Position = 0, ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 0)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public PA InputObject { get; set; }


        /// <summary>
        /// Email, Password and Key are bound only in the WithCreds sets, where Email and Password
        /// are both mandatory; in the other sets they stay null.
        /// </summary>
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string Email { get; set; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = false)]
        public string Key { get; set; }

        /// <summary>
        /// With no ParameterSetName, PAUsername and PAPassword can be supplied with any set; they
        /// go straight to PromotePA, with PAPassword decoded to plain text first.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string PAUsername { get; set; }

        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidateNotNullOrEmpty]
        public SecureString PAPassword { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
        public override bool Validate()
        {
            return true;
        }
    }

    public class InvokePAPromoteProc : BaseProcess<InvokePAPromoteProcModel>
    {
        StatusProcessHelper StatusProcessHelper;
        public InvokePAPromoteProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            string plainPassword = "";
            bool emailOperation = false;
            // Email mode is entered only when both an Email and a non-empty Password are present;
            // otherwise plainPassword stays the empty string and emailOperation stays false, and
            // both are still passed to PromotePA.
            if (!string.IsNullOrEmpty(InputModel.Email) && InputModel.Password != null && InputModel.Password.Length > 0)
            {
                plainPassword = ProcessHelpers.SecureStringToString(InputModel.Password);
                MailAddress eMailAddr = new MailAddress(InputModel.Email);
                if (eMailAddr.Address != InputModel.Email)
                    throw new RASOperationException("Failed: Invalid Email address", RASErrorCategory.InvalidData);
                emailOperation = true;
            }

            PA selectedPA;
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                case "ServerWithCreds":
                    selectedPA = (PA)StatusProcessHelper.GetListObjByName(RASObjects.PA, InputModel.SiteId, InputModel.Server, false);
                    break;
                case "Id":
                case "IdWithCreds":
                case "InputObject":
                case "InputObjectWithCreds":
                // __AllParameterSets is routed here too, so a call resolved to no specific set is
                // treated as an Id lookup.
                case "__AllParameterSets":
                    // A piped InputObject takes precedence over Id; with neither given, Id is the
                    // uint default 0.
                    var id = InputModel.InputObject == null ? InputModel.Id : InputModel.InputObject.Id;
                    selectedPA = (PA)StatusProcessHelper.GetListObjByID(RASObjects.PA, id, false);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            // Priority 0 is the master, as this message states, so such a PA cannot be promoted.
            if (selectedPA.Priority == 0)
                throw new RASOperationException("Cannot promote RAS Publishing Agent - The selected PA is already set as master.", RASErrorCategory.InvalidOperation);
            if (selectedPA.MarkedForDeletion)
                throw new RASOperationException("Cannot promote RAS Publishing Agent '" + selectedPA.Server + "' - It is 'MarkedForDeletion'." , RASErrorCategory.InvalidOperation);

            // Live status is checked only after the checks on the stored record; any AgentState
            // other than OK aborts with the state in the message, and PromotePA is never reached.
            PASysInfo info = (PASysInfo)StatusProcessHelper.GetObjStatusByID(typeof(PASysInfo), selectedPA.Id);
            if(info.AgentState == AgentState.OK)
            {
                // Stays null, not empty, when PAPassword is absent or has length 0, unlike
                // plainPassword above.
                string PAPassword = null;
                if (InputModel.PAPassword != null && InputModel.PAPassword.Length > 0)
                    PAPassword = ProcessHelpers.SecureStringToString(InputModel.PAPassword);
                StatusProcessHelper.PromotePA(selectedPA.Id, emailOperation, InputModel.Email, plainPassword, InputModel.Key, InputModel.PAUsername, PAPassword);
            }
            else
            {
                throw new RASOperationException("Cannot promote backup Publishing Agent to master - Agent state is: " + info.AgentState + ".", RASErrorCategory.InvalidOperation);
            }
            // Success produces no output object; failures surface only as exceptions.
            return null;
        }
    }
}
