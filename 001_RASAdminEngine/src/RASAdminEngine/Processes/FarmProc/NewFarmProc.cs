/*
 * Creates a new farm on a given server. The model takes the Server, optionally with Username and
 * Password in the ServerCreds set, and a Restart switch. The process registers its PE context with
 * ContextManager before running and removes it afterwards. In between, it converts the password to
 * plain text and passes everything, with the context's auth token, to
 * CommonProcessHelper.CreateNewFarm.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using System.Security;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FarmProc
{
    public class NewFarmProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = ParameterSet.Server, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.ServerCreds, Mandatory = true)]
        [ValidateServer]
        public string Server { get; set; } = string.Empty;

        [Parameter(Mandatory = false)]
        internal SwitchParameter Restart { get; set; }

        [Parameter(ParameterSetName = ParameterSet.ServerCreds, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string Username { get; set; } = string.Empty;

        [Parameter(ParameterSetName = ParameterSet.ServerCreds, Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Server;
        }
    }

    [SignalRCommand(SignalRCommand.New, SignalRCommand.Farm, typeof(NewFarmProc), typeof(NewFarmProcModel), APIVersion.v5)]
    public class NewFarmProc : BaseProcess<NewFarmProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;

        public NewFarmProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Returns true, marking this command as one the base process allows to run offline.
        /// </summary>
        internal override bool AllowOffline()
        {
            return true;
        }

        protected override void PreProcess()
        {
            // The context is added here and removed in PostProcess, so it stays registered only
            // while this command runs.
            ContextManager.AddContext(PEContext);
        }

        protected override object BeginProcess()
        {
            string password = string.Empty;

            // In the Server set no password is bound, so an empty string is passed, along with the
            // default empty Username.
            if (InputModel.Password != null && InputModel.Password.Length > 0)
            {
                password = ProcessHelpers.SecureStringToString(InputModel.Password);
            }

            // A SwitchParameter converts to bool, which is false when the switch is not present.
            CommonProcessHelper.CreateNewFarm(InputModel.Server, (bool)InputModel.Restart, InputModel.Username, password, PEContext.GetAuthToken());

            return null;
        }

        protected override void PostProcess()
        {
            ContextManager.RemoveContext(PEContext);
        }
    }
}
