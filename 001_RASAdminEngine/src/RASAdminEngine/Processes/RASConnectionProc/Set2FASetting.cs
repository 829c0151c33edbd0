/*
 * Applies a partial update to one site's two-factor authentication settings from optional cmdlet
 * or REST parameters. Set2FASettingProc fetches the site's TwoFactorAuthSetting, passes it to the
 * model's UpdateObject, and saves it. On any error it calls UnlockTable on the fetched object and
 * rethrows a wrapped RASOperationException. UpdateObject copies each supplied general value and
 * decides which provider to edit. It loads that provider's sub-settings into a field, lets the
 * matching Update method overwrite supplied values and check required ones, then stores the
 * sub-settings back in the model. The subclasses change only the default parameter set name and
 * which general parameters are hidden from REST.
 */
using System;
using Parameter = System.Management.Automation.ParameterAttribute;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    /// <summary>
    /// A null parameter, or an empty one for strings, means "leave the stored value unchanged".
    /// Validate throws when none of its listed parameters is given.
    /// </summary>
    public class Set2FASettingProcModel : BaseInputModel<TwoFactorAuthSetting>
    {
        /// <summary>
        /// These are the working provider sub-settings. UpdateObject assigns one from the model
        /// right before calling the Update method that reads and edits it, so each must be set
        /// before its Update method runs.
        /// </summary>
        internal DeepnetSettings dnSettings;
        internal SafeNetSettings snSettings;
        internal RadiusSettings radSettings;
        /// <summary>
        /// BeginProcess fills this with the fetched settings object. UpdateObject then edits it,
        /// and the same object is saved or unlocked afterwards.
        /// </summary>
        internal TwoFactorAuthSetting authSettings;
        internal TOTPSettings totpSettings;

        [Parameter(Mandatory = false)]
        public virtual ProviderType? Provider { get; set; }

        /// <summary>
        /// Names the provider whose sub-settings UpdateObject edits. It is the Provider parameter
        /// when given, otherwise the model's current provider. A value already present before
        /// UpdateObject runs is kept when Provider is absent.
        /// </summary>
        internal ProviderType? ProviderToUpdate { get; set; } = null;

        /// <summary>
        /// Zero is the unset default, and BeginProcess replaces it with the session's current site.
        /// The range check stops callers from passing zero themselves.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public virtual bool? ExcludeClientIPs { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public virtual bool? ExcludeClientMAC { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public virtual bool? ExcludeClientGWIPs { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public virtual bool? ExcludeUserGroup { get; set; }

        #region Deepnet Proivder

        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [ValidateNotNullOrEmpty]
        public bool? ActivateEmail { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [ValidateNotNullOrEmpty]
        public bool? ActivateSMS { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string App { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string AppID { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        public DeepnetAuthMode? DeepnetAuthMode { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Safenet")]
        public SafeNetAuthMode? SafeNetAuthMode { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string DeepnetAgent { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        public DeepnetType? DeepnetType { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string DefaultDomain { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [ValidateNotNullOrEmpty]
        public bool? EnableSSL { get; set; }   

        #endregion

        #region Deepnet, Radius & RadiusAzure Proivder

        /// <summary>
        /// Server is shared by the Deepnet update and every Radius-family update. Whichever
        /// provider ProviderToUpdate selects receives it.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string Server { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Safenet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string OTPServiceURL { get; set; }  

        #endregion

        #region Deepnet & Radius Provider

        /// <summary>
        /// The range is limited to 0 through 65535, the TCP/UDP port range. Both the Deepnet update
        /// and the Radius-family updates use it.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        [ValidateRange(0, 0xFFFF)]
        [ValidateNotNullOrEmpty]
        public UInt32? Port { get; set; }

        #endregion

        /// <summary>
        /// Only UpdatDeepnetSettings reads this.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
        public TokenType? TokenType { get; set; }

        #region SafeNet Provider

        [Parameter(Mandatory = false, ParameterSetName = "Safenet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string UserRepository { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Safenet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string TMSWebApiURL { get; set; }

        #endregion

        #region Radius Provider

        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        public PasswordEncoding? PasswordEncoding { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        [ValidateRange(0, 999)]
        [ValidateNotNullOrEmpty]
        public UInt32? Retries { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        [ValidateLength(0, 200)]
        [ValidateNotNullOrEmpty]
        public string SecretKey { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        [ValidateRange(0, 999)]
        [ValidateNotNullOrEmpty]
        public UInt32? Timeout { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        [ValidateLength(0, 200)]
        [ValidateNotNullOrEmpty]
        public string TypeName { get; set; } 
        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        [ValidateNotNullOrEmpty]
        public bool? UsernameOnly { get; set; }
        [Parameter(Mandatory = false, ParameterSetName = "Radius")]
        [ValidateNotNullOrEmpty]
        public bool? ForwardFirstPwdToAD { get; set; } 

        #endregion

        #region TOTP Provider

        /// <summary>
        /// Only a non-empty value is written, and UpdateTOTPSettings throws if the resulting type
        /// is still empty.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "TOTP")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string TOTPType { get; set; }

        #endregion

        /// <summary>
        /// Used only by the TOTP update, where null keeps the stored enrollment value.
        /// </summary>
        [Parameter(Mandatory = false)]
        public UserEnrollment? UserEnrollment { get; set; }
        [Parameter(Mandatory = false)]
        public DateTime? UntilDateTime { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public virtual bool? ReplicateSettings { get; set; } 

        /// <summary>
        /// Returns true once everything is applied, and rule violations surface as a
        /// RASOperationException from the chosen provider's Update method. Provider is written to
        /// the model before the switch, so changing the provider and its settings happens in one
        /// call.
        /// </summary>
        public override bool UpdateObject(TwoFactorAuthSetting model)
        {
            if (ReplicateSettings.HasValue)
                model.ReplicateSettings = ReplicateSettings.Value;
            // Example: the stored provider is Radius and Provider=Deepnet is passed, so the model
            // switches to Deepnet and the Deepnet settings are edited. If Provider is absent
            // instead, the Radius settings are edited.
            if (Provider.HasValue)
            {
                model.Provider = Provider.Value;
                ProviderToUpdate = Provider.Value;
            }
            else if (!ProviderToUpdate.HasValue)
                ProviderToUpdate = model.Provider;

            if (ExcludeClientIPs.HasValue)
                model.ExcludeClientIPs = ExcludeClientIPs.Value;
            if (ExcludeClientMAC.HasValue)
                model.ExcludeClientMAC = ExcludeClientMAC.Value;
            if (ExcludeClientGWIPs.HasValue)
                model.ExcludeClientGWIPs = ExcludeClientGWIPs.Value;

            // This works like the HasValue checks above: a null parameter keeps the model's
            // current value.
            model.ExcludeUserGroup = ExcludeUserGroup.GetValueOrDefault(model.ExcludeUserGroup);

            // This check reads model.Provider after any change above, so it warns whether None was
            // already stored or was just set. ExcludeUserGroup is not part of the check. The code
            // only logs a warning and the update goes on.
            if (model.Provider == ProviderType.None && (ExcludeClientIPs.HasValue ||ExcludeClientMAC.HasValue || ExcludeClientGWIPs.HasValue))
            {
                IRemoteSettings remSession = null;
                ParentProcess.GetContext().GetSession(out remSession);
                remSession.Log("Setting the Exclude Client properties will not be effective while the Provider is set to none!", LogLevel.Warning);
            }
            
            // Any provider value without a case, such as None, leaves every provider sub-settings
            // object untouched, and only the general fields above change.
            switch (ProviderToUpdate)
            {
                case ProviderType.Deepnet:
                    dnSettings = model.DeepnetSettings;
                    UpdatDeepnetSettings();
                    model.SetDeepnet(dnSettings);
                    break;
                case ProviderType.SafeNet:
                    snSettings = model.SafeNetSettings;
                    UpdateSafenetSettings();
                    model.SetSafenet(snSettings);
                    break;
                // Radius, AzureRadius, DuoRadius, FortiRadius and TekRadius all use
                // UpdateRadiusSettings. The same Server, Port, SecretKey and related parameters
                // therefore apply to whichever of them is selected.
                case ProviderType.Radius:
                    radSettings = model.RadiusSettings;
                    UpdateRadiusSettings();
                    model.SetRadius(radSettings);
                    break;
                case ProviderType.AzureRadius:
                    radSettings = model.AzureRadiusSettings;
                    UpdateRadiusSettings();
                    model.SetAzureRadius(radSettings);
                    break;
                case ProviderType.DuoRadius:
                    radSettings = model.DuoRadiusSettings;
                    UpdateRadiusSettings();
                    model.SetDuoRadius(model.DuoRadiusSettings);
                    break;
                case ProviderType.FortiRadius:
                    radSettings = model.FortiRadiusSettings;
                    UpdateRadiusSettings();
                    model.SetFortiRadius(model.FortiRadiusSettings);
                    break;
                case ProviderType.TekRadius:
                    radSettings = model.TekRadiusSettings;
                    UpdateRadiusSettings();
                    model.SetTekRadius(model.TekRadiusSettings);
                    break;
                case ProviderType.GAuthTOTP:
                    totpSettings = model.GAuthTOTPSettings;
                    UpdateTOTPSettings();
                    model.SetGAuthTOTP(model.GAuthTOTPSettings);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Overwrites only the supplied values in radSettings, then requires a non-empty Server and
        /// SecretKey in the merged result. A stored value satisfies the check. Example: switching
        /// to a Radius provider whose stored Server is empty, without passing Server, throws.
        /// </summary>
        internal void UpdateRadiusSettings()
        {   
            if (Port.HasValue)
                radSettings.Port = Port.Value;
            if (!string.IsNullOrEmpty(Server))
                radSettings.Server = Server;

            if (PasswordEncoding.HasValue)
                radSettings.PasswordEncoding = PasswordEncoding.Value;
            if (Retries.HasValue)
                radSettings.Retries = Retries.Value;
            if (!string.IsNullOrEmpty(SecretKey))
                radSettings.SecretKey = SecretKey;
            if (Timeout.HasValue)
                radSettings.Timeout = Timeout.Value;
            if (!string.IsNullOrEmpty(TypeName))
                radSettings.TypeName = TypeName;
            if (UsernameOnly.HasValue)
                radSettings.UsernameOnly = UsernameOnly.Value;
            if (ForwardFirstPwdToAD.HasValue)
                radSettings.ForwardFirstPwdToAD = ForwardFirstPwdToAD.Value;

            if (string.IsNullOrEmpty(radSettings.Server) || string.IsNullOrEmpty(radSettings.SecretKey))
                throw new RASOperationException("Please revise Radius settings.", RASErrorCategory.InvalidOperation);
        }

        /// <summary>
        /// Overwrites only the supplied values in dnSettings, with EnableSSL going to SSL and
        /// DeepnetAuthMode going to AuthMode. It then requires a non-empty Server and App in the
        /// merged result.
        /// </summary>
        internal void UpdatDeepnetSettings()
        {
            if (ActivateEmail.HasValue)
                dnSettings.ActivateEmail = ActivateEmail.Value;
            if (ActivateSMS.HasValue)
                dnSettings.ActivateSMS = ActivateSMS.Value;
            if (!string.IsNullOrEmpty(App))
                dnSettings.App = App;
            if (!string.IsNullOrEmpty(AppID))
                dnSettings.AppID = AppID;
            if (DeepnetAuthMode.HasValue)
                dnSettings.AuthMode = DeepnetAuthMode.Value;
            if (!string.IsNullOrEmpty(DeepnetAgent))
                dnSettings.DeepnetAgent = DeepnetAgent;
            if (DeepnetType.HasValue)
                dnSettings.DeepnetType = DeepnetType.Value;
            if (!string.IsNullOrEmpty(DefaultDomain))
                dnSettings.DefaultDomain = DefaultDomain;
            if (EnableSSL.HasValue)
                dnSettings.SSL = EnableSSL.Value;
            if (!string.IsNullOrEmpty(Server))
                dnSettings.Server = Server;
            if (Port.HasValue)
                dnSettings.Port = Port.Value;
            if (TokenType.HasValue)
                dnSettings.TokenType = TokenType.Value;

            if (string.IsNullOrEmpty(dnSettings.Server) || string.IsNullOrEmpty(dnSettings.App))
                throw new RASOperationException("Please revise Deepnet settings.", RASErrorCategory.InvalidOperation);
        }

        /// <summary>
        /// Overwrites only the supplied values in snSettings and then requires the merged
        /// OTPServiceURL to be non-empty. An empty string never clears a stored value.
        /// </summary>
        internal void UpdateSafenetSettings()
        {
            if (SafeNetAuthMode.HasValue)
                snSettings.AuthMode = SafeNetAuthMode.Value;
            if (!string.IsNullOrEmpty(OTPServiceURL))
                snSettings.OTPServiceURL = OTPServiceURL;
            if (!string.IsNullOrEmpty(UserRepository))
                snSettings.UserRepository = UserRepository;
            if (!string.IsNullOrEmpty(TMSWebApiURL))
                snSettings.TMSWebApiURL = TMSWebApiURL;

            if (string.IsNullOrEmpty(snSettings.OTPServiceURL))
                throw new RASOperationException("Please revise SafeNet settings.", RASErrorCategory.InvalidOperation);
        }

        /// <summary>
        /// The type is overwritten only when non-empty. UserEnrollment and UntilDateTime fall back
        /// to the stored values when null, and the merged type must end up non-empty.
        /// </summary>
        internal void UpdateTOTPSettings()
        {
            if (!string.IsNullOrEmpty(TOTPType))
                totpSettings.Type = TOTPType;
            totpSettings.UserEnrollment = UserEnrollment.GetValueOrDefault(totpSettings.UserEnrollment);
            totpSettings.UntilDateTime = UntilDateTime.GetValueOrDefault(totpSettings.UntilDateTime);

            if (string.IsNullOrEmpty(totpSettings.Type))
                throw new RASOperationException("Please revise TOTP settings.", RASErrorCategory.InvalidOperation);
        }

        /// <summary>
        /// Deepnet is the parameter set used when the caller's parameters do not pick one.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Deepnet";
        }

        /// <summary>
        /// Passes when at least one listed parameter is present and otherwise throws. SiteId is not
        /// counted, so naming only a site is rejected.
        /// </summary>
        public override bool Validate()
        {
            if (!ExcludeClientIPs.HasValue && !ExcludeClientGWIPs.HasValue
                && !ExcludeClientMAC.HasValue
                && !ExcludeUserGroup.HasValue
                && !Provider.HasValue
                && !ActivateEmail.HasValue
                && !ActivateSMS.HasValue && string.IsNullOrEmpty(App) && string.IsNullOrEmpty(AppID)
                && !DeepnetAuthMode.HasValue && !SafeNetAuthMode.HasValue && string.IsNullOrEmpty(DeepnetAgent)
                && !DeepnetType.HasValue && string.IsNullOrEmpty(DefaultDomain)
                && !EnableSSL.HasValue && string.IsNullOrEmpty(Server) && !Port.HasValue
                && !TokenType.HasValue && string.IsNullOrEmpty(UserRepository) && string.IsNullOrEmpty(TMSWebApiURL)
                && !PasswordEncoding.HasValue
                && !Retries.HasValue && string.IsNullOrEmpty(SecretKey)
                && !Timeout.HasValue && string.IsNullOrEmpty(TypeName)
                && !UsernameOnly.HasValue
                && !ForwardFirstPwdToAD.HasValue
                && !ReplicateSettings.HasValue && string.IsNullOrEmpty(OTPServiceURL) && string.IsNullOrEmpty(TOTPType))
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }
            return true;
        }
    }

    /// <summary>
    /// Marks Provider, the three client-exclusion flags and ReplicateSettings with HiddenInREST.
    /// The accessors only forward to the base, so UpdateObject behaves exactly as in the base
    /// class.
    /// </summary>
    public class Set2FABaseSettProcModel : Set2FASettingProcModel
    {
        [HiddenInREST]
        public override ProviderType? Provider
        {
            get { return base.Provider; }
            set { base.Provider = value; }
        }

        [HiddenInREST]
        public override bool? ExcludeClientIPs
        {
            get { return base.ExcludeClientIPs; }
            set { base.ExcludeClientIPs = value; }
        }
        [HiddenInREST]
        public override bool? ExcludeClientMAC
        {
            get { return base.ExcludeClientMAC; }
            set { base.ExcludeClientMAC = value; }
        }
        [HiddenInREST]
        public override bool? ExcludeClientGWIPs
        {
            get { return base.ExcludeClientGWIPs; }
            set { base.ExcludeClientGWIPs = value; }
        }
        [HiddenInREST]
        public override bool? ReplicateSettings
        {
            get { return base.ReplicateSettings; }
            set { base.ReplicateSettings = value; }
        }

    }

    /// <summary>
    /// This class and the Radius, SafeNet and TOTP variants differ from their base only in the name
    /// DefaultParameterSetName returns.
    /// </summary>
    public class Set2FADeepnetSettProcModel : Set2FABaseSettProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Deepnet";
        }
    }

    public class Set2FARadiusSettProcModel : Set2FABaseSettProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Radius";
        }
    }

    public class Set2FASafenetSettProcModel : Set2FABaseSettProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Safenet";
        }
    }

    public class Set2FATOTPSettProcModel : Set2FABaseSettProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "TOTP";
        }
    }

    /// <summary>
    /// Keeps every general parameter visible and reports AllParameterSets as its default.
    /// </summary>
    public class Set2FASettProcModel : Set2FASettingProcModel
    {
        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }
    }

    public class Set2FASettingProc : BaseProcess<Set2FASettingProcModel>
    {
        GenericProcessHelper GenericProcessHelper;
        public Set2FASettingProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // A null result throws ObjectNotFound before the try block, so UnlockTable is not
            // called in that case.
            InputModel.authSettings = (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId, true);
            if (InputModel.authSettings == null)
                throw new RASOperationException("RAS Second Level Authentication settings not found", RASErrorCategory.ObjectNotFound);

            // An exception from UpdateObject or the save calls UnlockTable on the fetched object
            // before rethrowing. A RASOperationException keeps its category, any other exception
            // becomes InvalidOperation, and the original is kept as the inner exception.
            try
            {
                InputModel.UpdateObject(InputModel.authSettings);

                GenericProcessHelper.SetGenObjSettings(InputModel.authSettings, InputModel.SiteId);
                CurrentSession.Log("[Connection Setting] Second Level Authentication settings updated", LogLevel.Verbose);
            }
            catch (RASOperationException ex)
            {
                GenericProcessHelper.UnlockTable(InputModel.authSettings);
                throw new RASOperationException("Error occurred", ex.ErrorCategory, ex);
            }
            catch (Exception ex)
            {
                GenericProcessHelper.UnlockTable(InputModel.authSettings);
                throw new RASOperationException("Error occurred", RASErrorCategory.InvalidOperation, ex);
            }

            // No output object is produced; success is reported only through the verbose log
            // entry.
            return null;
        }
    }
}
