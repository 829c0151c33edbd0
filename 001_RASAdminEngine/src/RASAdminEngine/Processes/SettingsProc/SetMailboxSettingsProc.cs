/*
 * Updates the mailbox settings. The process creates an empty RASMailboxSettings and passes it to
 * the list helper together with the input model and its APLock value. UpdateObject applies each
 * supplied input to a settings object and then checks that the combined result is consistent.
 * There is no SiteId input, and 0 is passed as the site argument.
 */
using System.Security;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Processes.SettingsProc
{
    /// <summary>
    /// The class starts with the Auto Generated Param Class.
    /// </summary>

    public class SetMailboxSettingsProcModel : BaseInputModel<RASMailboxSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateLength(0,255)]
        public string SMTPServer { get; set; } = null;

        [Parameter(Mandatory = false)]
        [ValidateEmail(0)]
        public string SenderAddress { get; set; } = null;

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Username { get; set; } = null;

        /// <summary>
        /// Null leaves the stored password, and an empty SecureString clears it (see UpdateObject).
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [JsonConverterAttribute(typeof(SecureStringConverter))]
        public SecureString Password { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? RequireAuth { get; set; } = null;

        [Parameter(Mandatory = false)]
        public MailboxTLS? UseTLS { get; set; } = null;

        /// <summary>
        /// Override method to update object properties with custom
        /// code. This method will be called by default object serializer.
        /// \return The method must return false if any of the object
        /// properties is failed to overwrite with input value or if any
        /// error occurred while updating the properties.
        /// </summary>
        public override bool UpdateObject(RASMailboxSettings model)
        {
            // Fields are copied only when their input is non-null, so an empty string for
            // SMTPServer, SenderAddress or Username is stored as empty.
            if (model == null) return false;

            if (SMTPServer != null)
                model.SMTPServer = SMTPServer;
            if (SenderAddress != null)
                model.SenderAddress = SenderAddress;
            if (UseTLS != null)
                model.UseTLS = UseTLS.GetValueOrDefault();
            if (RequireAuth != null)
                model.RequireAuth = RequireAuth.GetValueOrDefault();
            if (Username !=  null)
                model.Username = Username;
            if (Password != null)
            {
                // A non-empty password is stored through SetPassword using the parent process's
                // session; a zero-length one sets the password object to null.
                if (Password.Length > 0)
                    model.Password.SetPassword(ParentProcess.GetSession(), Password);
                else
                    model.Password = null;
            }
            
            // Runs after all inputs are applied, so it checks the merged result. Turning on
            // RequireAuth in the same call that supplies Username and Password passes, while
            // clearing the password with an empty SecureString while RequireAuth stays true
            // throws.
            if (model.RequireAuth && (string.IsNullOrEmpty(model.Username) || model.Password?.Password == null || model.Password.Password.Length == 0))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_USERNAME_AND_PASSWORD_ARE_REQUIRED);
            }
            return true; 
        }
    }

    [SignalRCommand("Set", "MailboxSettings", typeof(SetMailboxSettingsProc), typeof(SetMailboxSettingsProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetMailboxSettingsProc : BaseProcess<SetMailboxSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetMailboxSettingsProc(Context context)
            : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>
        protected override object BeginProcess()
        {
            var newModel = new RASMailboxSettings();

            // Passes 0 as the site argument along with the caller's APLock value.
            ListsProcessHelper.UpdateDefaultListObject(InputModel, newModel, 0, InputModel.APLock);
            CurrentSession.Log("RAS Mailbox Settings updated.", Core.LogLevel.Verbose);
            return null;
        }
    }
}
