/*
 * Updates a site's authentication settings from optional parameters. UpdateObject overlays the
 * supplied values onto a RASAuthSettings, then checks the merged result so that a domain is
 * present whenever AllTrustedDomains is false. ValidateInputModel rejects an explicit AuthType of
 * 0 before running the base checks. The process resolves the site and hands the model, a new
 * RASAuthSettings and the APLock flag to ListsProcessHelper.UpdateDefaultListObject. It then logs
 * and returns nothing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionProc
{
    /// <summary>
    /// Input Model for SetAuthSettings Command
    /// </summary>
    public class SetAuthSettingsProcModel : BaseInputModel<RASAuthSettings>
    {
        /// <summary>
        /// Position 0 lets the value be given on the command line without the parameter name.
        /// </summary>
        [Parameter(Mandatory = false, Position = 0)]
        public AuthenticationTypes? AuthType { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllTrustedDomains { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// When given, the value must be 1 to 64 characters long.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 64)]
        public string Domain { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseClientDomain { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ForceNetBIOSCreds { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseChangePasswordURL { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateURL]
        public string ChangePasswordURL { get; set; }

        public override bool UpdateObject(RASAuthSettings model)
        {
            if (model == null) { return false; }

            if (AllTrustedDomains.HasValue)
            {
                model.AllTrustedDomains = AllTrustedDomains.Value;
            }

            if (UseClientDomain.HasValue)
            {
                model.UseClientDomain = UseClientDomain.Value;
            }

            if (ForceNetBIOSCreds.HasValue)
            {
                model.ForceNetBIOSCreds = ForceNetBIOSCreds.Value;
            }

            if (ReplicateSettings.HasValue)
            {
                model.ReplicateSettings = ReplicateSettings.Value;
            }

            if (AuthType.HasValue)
            {
                model.AuthType = AuthType.Value;
            }

            if (UseChangePasswordURL.HasValue)
            {
                model.UseChangePasswordURL = UseChangePasswordURL.Value;
            }

            // Strings are copied only when non-empty, so this command cannot clear an existing
            // Domain or ChangePasswordURL.
            if (!string.IsNullOrEmpty(ChangePasswordURL))
            {
                model.ChangePasswordURL = ChangePasswordURL;
            }

            if (!string.IsNullOrEmpty(Domain))
            {
                model.Domain = Domain;
            }


            // Runs after the merge, so it sees stored values too. Example: AllTrustedDomains =
            // false with no Domain passes if the model already had a domain, and throws if it did
            // not.
            if (!model.AllTrustedDomains && string.IsNullOrEmpty(model.Domain))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_DOMAIN_STRING_IS_REQUIRED_WHEN_USING_ALL_TRUSTED_DOMAINS);
            }

            return true;
        }

        public override bool ValidateInputModel()
        {
            // This is a lifted comparison: an omitted AuthType (null) is not equal to 0 and
            // passes, so only an explicit 0 throws.
            if (AuthType == (AuthenticationTypes)0)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_AUTH_TYPE_CANNOT_BE_SET_TO_0);
            }

            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// SetAuthSettings Command Class
    /// </summary>
    [SignalRCommand("Set", "AuthSettings", typeof(SetAuthSettingsProc), typeof(SetAuthSettingsProcModel), APIVersion.v5)]
    public class SetAuthSettingsProc : BaseProcess<SetAuthSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetAuthSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
            {
                // A SiteId of 0, the default when omitted, selects the session's current site.
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            }

            var initialAuthSettings = new RASAuthSettings();

            ListsProcessHelper.UpdateDefaultListObject(InputModel, initialAuthSettings, InputModel.SiteId, InputModel.APLock);

            CurrentSession.Log("[Connection Setting] Authentication settings updated", LogLevel.Verbose);

            return null;
        }
    }
}
