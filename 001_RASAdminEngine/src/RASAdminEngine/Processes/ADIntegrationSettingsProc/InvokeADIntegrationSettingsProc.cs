/*
 * Runs the Invoke-ADIntegrationSettings validation and waits for its result. Before validating, it
 * fills any credentials the caller left empty from the site's stored AD integration settings, and
 * picks an enrollment server if none was given. It then sends the request through
 * ListsProcessHelper.ValidateADSettings. The result does not come back from that call: it arrives
 * as a ValidateADSettingsNotif on the event bus. The constructor's subscription feeds each
 * notification into a blocking queue, and Validate waits up to three minutes to take one. Validate
 * then turns the notification's XML into an AWS or Microsoft result object. Dispose releases the
 * queue.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using System;
using System.Linq;
using System.Management.Automation;
using System.Security;
using System.Xml;
using System.Collections.Concurrent;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ADIntegrationSettingsProc
{
    /// <summary>
    /// Invoke-ADIntegrationSettings process
    /// </summary>
    [SignalRCommand("Invoke", "ADIntegrationSettings", typeof(InvokeADIntegrationSettingsProc), typeof(InvokeADIntegrationSettingsProcModel), APIVersion.v5)]
    public class InvokeADIntegrationSettingsProc : BaseProcess<InvokeADIntegrationSettingsProcModel>, IDisposable
    {
        /// <summary>
        /// Hand-off between the event-bus callback, which adds items, and Validate, which takes one
        /// item with a timeout.
        /// </summary>
        private readonly BlockingCollection<ValidateADSettingsNotif> notifications;
        private readonly ListsProcessHelper ListsProcessHelper;

        public InvokeADIntegrationSettingsProc(Context context) : base(context)
        {
            // The subscription is made once per process instance, so notifications start queuing
            // as soon as the process is constructed.
            PEContext.GetEventBus().Subscribe<ValidateADSettingsNotif>(OnVerifyADSettings);
            notifications = new BlockingCollection<ValidateADSettingsNotif>();
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        private void OnVerifyADSettings(ValidateADSettingsNotif notification)
        {
            // The collection has no capacity bound, so TryAdd does not wait; its return value is
            // discarded.
            _ = notifications.TryAdd(notification);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0 means no site was given; the session's current site is used for every
            // later lookup.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // Only the two validation switches lead to any work; ValidateAWS also decides which
            // result type Validate builds.
            if (InputModel.Validate || InputModel.ValidateAWS)
                return Validate();

            // Reached when neither Validate nor ValidateAWS is set.
            throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
        }

        private object Validate()
        {
            // This must run before ValidateADSettings so that the request carries the stored
            // credentials for every field the caller omitted.
            FillInputModelADParametersFromRemote();

            // An EnrollmentServerId of 0 falls back to the first enrollment server listed for the
            // site, and throws if the site has none.
            if (InputModel.EnrollmentServerId == 0)
                GetFirstAvailableEnrolmentServer();

            // Starts the validation; its outcome is delivered asynchronously through
            // OnVerifyADSettings.
            ListsProcessHelper.ValidateADSettings(InputModel);

            // Wait until got CoreService result or timeout (3 Minutes)
            TimeSpan timeout = TimeSpan.FromMilliseconds(180000);
            // 180000 ms is 3 minutes; TryTake returns false when nothing is queued by then, which
            // leads to the timeout exception below.
            if (notifications.TryTake(out var notification, timeout))
            {
                // The cast to the base type gives the conditional expression a common type for its
                // two branches.
                ValidateADSettings result = InputModel.ValidateAWS ? (ValidateADSettings)new ValidateAWSADSettings() : new ValidateMicrosoftADSettings();

                var resultXml = new XmlDocument();
                resultXml.LoadXml(notification.XML);
                // The notification XML is expected to have a RootXML element, which is passed to
                // the result's Serialize before the result is returned.
                XmlNode rootNode = resultXml.SelectSingleNode("RootXML");
                result.Serialize(true, ref rootNode);
                return result;
            }

            // to avoid getting stuck if notification called before we even subscribed, or mishandled
            throw new RASOperationException(ErrorCode.AdminEngine_OperationTimeout, ResourceName.IDS_FAILED_TO_VALIDATE_AD_SETTINGS);
        }

        /// <summary>
        /// Fills InputModel CA and EA parameters with their values from the remote ORC Settings
        /// </summary>
        private void FillInputModelADParametersFromRemote()
        {
            // Loads the stored AD integration settings for the site. Each step below copies a
            // stored value only into an input field the caller left unset: strings count as unset
            // when null or empty, SecureStrings only when null.
            ADIntegrationSettings remoteSettings = (ADIntegrationSettings)ListsProcessHelper.GetDefaultSettings(InputModel.SiteId, false, new ADIntegrationSettings());

            if (string.IsNullOrEmpty(InputModel.CertificateAuthority))
                InputModel.CertificateAuthority = remoteSettings.CASettings.CertificateAuthority;

            if (string.IsNullOrEmpty(InputModel.EnrollmentAgentUsername))
                InputModel.EnrollmentAgentUsername = remoteSettings.EnrollmentAgentUsername;

            // A caller-supplied empty SecureString is not null, so it is kept instead of being
            // replaced by the stored password.
            if (InputModel.EnrollmentAgentPassword == null)
                InputModel.EnrollmentAgentPassword = GetPasswordAsSecureString(remoteSettings.EnrollmentAgentPassword);

            if (string.IsNullOrEmpty(InputModel.NLAUsername))
                InputModel.NLAUsername = remoteSettings.NLAUsername;

            if (InputModel.NLAPassword == null)
                InputModel.NLAPassword = GetPasswordAsSecureString(remoteSettings.NLAPassword);

            // The access key and region are needed only for AWS validation.
            if (InputModel.ValidateAWS.IsPresent)
            {
                // With this flag set, the key pair comes from the provider named by the stored
                // ProviderId: its username becomes AccessKeyId and its password becomes
                // SecretAccessKey.
                if (remoteSettings.CASettings.UseSameAccessKeyAsProvider)
                {
                    // Get from Provider list
                    uint providerId = remoteSettings.CASettings.ProviderId;
                    Provider provider = (Provider)ListsProcessHelper.GetListObjByID(RASObject.Provider, providerId, false, false, 0, false);
                    // A stored ProviderId with no matching provider fails with object-not-found,
                    // and the id is included in the message.
                    if (provider == null)
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_PROVIDER_WAS_NOT_FOUND, new object[] { providerId });

                    if (string.IsNullOrEmpty(InputModel.AccessKeyId))
                        InputModel.AccessKeyId = provider.ProviderUsername;

                    if (InputModel.SecretAccessKey == null)
                        InputModel.SecretAccessKey = GetPasswordAsSecureString(provider.ProviderPassword);
                }
                else
                {
                    if (string.IsNullOrEmpty(InputModel.AccessKeyId))
                        InputModel.AccessKeyId = remoteSettings.CASettings.AccessKeyId;

                    if (InputModel.SecretAccessKey == null)
                        InputModel.SecretAccessKey = GetPasswordAsSecureString(remoteSettings.CASettings.SecretAccessKey);
                }

                // Region always comes from the CA settings, whichever source supplied the keys.
                if (string.IsNullOrEmpty(InputModel.Region))
                    InputModel.Region = remoteSettings.CASettings.Region;
            }
        }

        /// <summary>
        /// Writes the chosen server's Id into the input model so that ValidateADSettings uses it.
        /// </summary>
        private void GetFirstAvailableEnrolmentServer()
        {
            EnrollmentServer enrollmentServer = GetFirstAvailableES();
            InputModel.EnrollmentServerId = enrollmentServer.Id;
        }

        private EnrollmentServer GetFirstAvailableES()
        {
            // Takes the first element of the site's enrollment server list. An empty list yields
            // null, which the check below turns into an object-not-found error.
            var availableES = (EnrollmentServer)ListsProcessHelper.GetListOfListObj(RASObject.EnrollmentServer, InputModel.SiteId).FirstOrDefault();
            if (availableES == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_VALIDATE_AD_INTEGRATION_SETTINGS);

            return availableES;
        }

        private SecureString GetPasswordAsSecureString(SecurePasswordKey securePasswordKey)
        {
            // Reads the stored password through the current session, then converts it to the
            // SecureString type that the input model holds.
            string password = securePasswordKey.GetPasswordReturnNull(CurrentSession);
            return ProcessHelpers.StringToSecureString(password);
        }

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SuppressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed queue is released, and only when called from Dispose; the finalizer
        /// path has nothing to free.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                notifications?.Dispose();
            }

        }
        #endregion
    }
}
