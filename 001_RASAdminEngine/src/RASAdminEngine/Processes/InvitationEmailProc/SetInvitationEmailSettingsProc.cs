/*
 * Updates the invitation email settings from optional parameters. The process creates an empty
 * settings object and passes it, together with the input model, to the generic helper.
 * UpdateObject overwrites only the fields the caller supplied. It then checks the merged result: a
 * web-client target needs an SSL connection mode, and enabled SSO needs an SSO string.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.InvitationEmailProc
{
    public class SetInvitationEmailSettingsProcModel : BaseInputModel<InvitationEmailSettings>
    {
        [Parameter(Mandatory = false)]
        public string Email { get; set; }

        [JsonConverter(typeof(SwitchParameterConverter))]
        [Parameter(Mandatory = false)]
        public SwitchParameter DefaultEmailContent { get; set; }

        [Core.Attributes.ValidateLength(0, 255)]
        [Parameter(Mandatory = false)]
        public string PubGatewayIP { get; set; }

        [Core.Attributes.ValidateLength(0, 255)]
        [Parameter(Mandatory = false)]
        public string SSO { get; set; }

        [Parameter(Mandatory = false)]
        public InviteTargetDev[] TargetDevice { get; set; }
        [Parameter(Mandatory = false)]
        public bool? SSOEnabled { get; set; }
        [Parameter(Mandatory = false)]
        public InviteConnMode? ConnMode { get; set; }
        [Parameter(Mandatory = false)]
        public InviteAuthType? AuthType { get; set; }

        public override bool UpdateObject(InvitationEmailSettings model)
        {
            if (model == null)
                return false;
            // The switch wins over Email. When it is set, the built-in template with its
            // %RECIPIENT%, %SENDER%, %INSTRUCTIONS% and %MANUALINSTRUCTIONS% placeholders replaces
            // the text, and any Email value is ignored. The line breaks in that string are escaped
            // backslash sequences, not real newline characters.
            if ((bool)DefaultEmailContent)
                model.Email = "Dear %RECIPIENT%,\\r\\n\\r\\nYou have been invited by %SENDER% to connect to Contoso Remote Application Server.\\r\\n\\r\\n%INSTRUCTIONS%\\r\\n\\r\\n%MANUALINSTRUCTIONS%\\r\\n\\r\\nThanks,\\r\\nSystem Administrator";
            else if (!String.IsNullOrEmpty(Email))
                model.Email = Email;
            // The gateway string is split by IP version into an address, a port and an SSL port.
            // If any part comes back empty, the format is rejected. Otherwise the original string
            // is stored unchanged.
            if (!String.IsNullOrEmpty(PubGatewayIP))
            {
                IPVersion ipVer = Core.Process.ProcessHelpers.GetIPVersion(PubGatewayIP);
                String strIP = Core.Process.ProcessHelpers.GetGatewayIP(PubGatewayIP, ipVer);
                String strPort = Core.Process.ProcessHelpers.GetGatewayPort(PubGatewayIP, ipVer);
                String strSslPort = Core.Process.ProcessHelpers.GetGatewaySSLPort(PubGatewayIP);
                if (String.IsNullOrEmpty(strIP) || String.IsNullOrEmpty(strPort) || String.IsNullOrEmpty(strSslPort))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INVALID_PUBLIC_GATEWAY_IP_FORMAT);
                model.PubGatewayIP = PubGatewayIP;
            }
            if (ConnMode != null)
                model.ConnMode = ConnMode.GetValueOrDefault();
            if (SSOEnabled != null)
                model.SSOEnabled = SSOEnabled.GetValueOrDefault();
            if (AuthType != null)
                model.AuthType = AuthType.GetValueOrDefault();
            if (!String.IsNullOrEmpty(SSO))
                model.SSO = SSO;
            // A non-empty TargetDevice replaces the whole stored list. The list is kept as each
            // enum's integer value followed by a semicolon; for example, values 1 and 3 give
            // "1;3;". A null or empty array leaves the stored list as it was.
            if (TargetDevice != null && TargetDevice.Length > 0)
            {
                model.TargetDev = String.Empty;
                foreach (InviteTargetDev target in TargetDevice)
                {
                    model.TargetDev += ((int)target).ToString() + ";";
                }
            }

            // This check runs on the merged model. A stored web-client target therefore still
            // fails when only ConnMode is changed to a non-SSL mode. It looks for the web-client
            // number followed by a semicolon in the stored list.
            if (model.TargetDev.Contains(((uint)InviteTargetDev.WebClient).ToString() + ";") &&
                model.ConnMode != InviteConnMode.DirectSSL && model.ConnMode != InviteConnMode.GatewaySSL)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_WEBCLIENT_SET_CONNECTION);

            // This also uses merged values. Enabling SSO fails unless an SSO string was already
            // stored or is supplied in the same call.
            if (model.SSOEnabled && String.IsNullOrEmpty(model.SSO))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SSO_STRING_IS_REQUIRED);

            return true;
        }
    }

    [SignalRCommand("Set", "InvitationEmailSettings", typeof(SetInvitationEmailSettingsProc), typeof(SetInvitationEmailSettingsProcModel), APIVersion.v5)]
    public class SetInvitationEmailSettingsProc : BaseProcess<SetInvitationEmailSettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;
        public SetInvitationEmailSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            InvitationEmailSettings mObject = new InvitationEmailSettings();
            // mObject starts empty. The helper works on it using this input model, with 0 passed
            // in the same position as in the Get command.
            GenericProcessHelper.UpdateGenObjSettings(InputModel, mObject, typeof(InvitationEmailSettings), 0);
            CurrentSession.Log("Invitation email settings updated.", LogLevel.Verbose);
            return null;
        }
    }
}
