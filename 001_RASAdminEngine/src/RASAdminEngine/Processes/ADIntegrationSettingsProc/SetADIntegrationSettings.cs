/*
 * Set-ADIntegrationSettings merges caller-supplied certificate authority, enrollment agent and NLA
 * values into a site's AD integration settings. The input model's UpdateObject copies only the
 * parameters that were given onto the settings object and leaves the rest unchanged. The process
 * resolves the site and passes the model, together with a new ADIntegrationSettings object, to
 * ListsProcessHelper.UpdateDefaultListObject under the model's APLock.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.OutputModels;
using System.Security;
using System.Management.Automation;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ADIntegrationSettingsProc
{
    /// <summary>
    /// Every parameter is optional. A null string or SecureString, or a nullable value with no
    /// value, keeps the stored setting.
    /// </summary>
    public class SetADIntegrationSettingsProcModel : BaseInputModel<ADIntegrationSettings>
    {
        /// <summary>
        /// 0 means the current site; BeginProcess replaces it before the update.
        /// </summary>
        [Parameter]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        #region CA Parameters
        [Parameter]
        public CAType? CAType { get; set; }

        [Parameter]
        [ValidateLength(0, 255)]
        public string CertificateAuthority { get; set; }

        [Parameter]
        [ValidateLength(0, 255)]
        public string Region { get; set; }

        /// <summary>
        /// Together with ProviderId, this decides where Invoke-ADIntegrationSettings takes the AWS
        /// access key from.
        /// </summary>
        [Parameter]
        public bool? UseSameAccessKeyAsProvider { get; set; }

        [Parameter]
        [ValidateRange(0, uint.MaxValue)]
        public uint? ProviderId { get; set; }

        [Parameter]
        [ValidateLength]
        public string AccessKeyId { get; set; }

        [Parameter]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString SecretAccessKey { get; set; }
        #endregion

        #region Enrollment Agent
        [Parameter]
        [ValidateLength]
        public string EnrollmentAgentUsername { get; set; }

        [Parameter]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString EnrollmentAgentPassword { get; set; }
        #endregion

        #region NLA Credentials
        [Parameter]
        [ValidateLength]
        public string NLAUsername { get; set; }

        [Parameter]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString NLAPassword { get; set; }
        #endregion

        /// <summary>
        /// Returns false for a null model and true otherwise. Any non-null string overwrites the
        /// stored one, so passing "" for Region clears it, while leaving Region out keeps it.
        /// </summary>
        public override bool UpdateObject(ADIntegrationSettings model)
        {
            if (model == null)
                return false;

            // The session is needed by SetPassword when storing each password.
            var session = ParentProcess.GetSession();

            #region CA Parameters
            // ?? keeps the stored value when the parameter was not given; for example, a null
            // CAType leaves CASettings.CAType as it was.
            model.CASettings.CAType = CAType ?? model.CASettings.CAType;
            if (CertificateAuthority != null)
                model.CASettings.CertificateAuthority = CertificateAuthority;
            if (Region != null)
                model.CASettings.Region = Region;
            model.CASettings.UseSameAccessKeyAsProvider = UseSameAccessKeyAsProvider ?? model.CASettings.UseSameAccessKeyAsProvider;
            model.CASettings.ProviderId = ProviderId ?? model.CASettings.ProviderId;
            if (AccessKeyId != null)
                model.CASettings.AccessKeyId = AccessKeyId;
            if (SecretAccessKey != null)
                model.CASettings.SecretAccessKey.SetPassword(session, SecretAccessKey);
            #endregion

            #region Enrollment Agent
            if (EnrollmentAgentUsername != null)
                model.EnrollmentAgentUsername = EnrollmentAgentUsername;
            if (EnrollmentAgentPassword != null)
                model.EnrollmentAgentPassword.SetPassword(session, EnrollmentAgentPassword);
            #endregion

            #region NLA Credentials
            if (NLAUsername != null)
                model.NLAUsername = NLAUsername;
            if (NLAPassword != null)
                model.NLAPassword.SetPassword(session, NLAPassword);
            #endregion

            return true;
        }
    }

    /// <summary>
    /// Set-ADIntegrationSettings process
    /// </summary>
    [SignalRCommand("Set", "ADIntegrationSettings", typeof(SetADIntegrationSettingsProc), typeof(SetADIntegrationSettingsProcModel), APIVersion.v5)]
    public class SetADIntegrationSettingsProc : BaseProcess<SetADIntegrationSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetADIntegrationSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0 is resolved to the session's current site before the update.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var newSettings = new ADIntegrationSettings();
            // The update is done by the helper using the input model and the site; the command
            // produces no output, so null is returned.
            ListsProcessHelper.UpdateDefaultListObject(InputModel, newSettings, InputModel.SiteId, InputModel.APLock);
            return null;
        }
    }
}
