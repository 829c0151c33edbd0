/*
 * Holds the command parameters for changing one existing multi-factor authentication provider, and
 * copies the supplied values onto a loaded MFA model. The parameters fall into fifteen parameter
 * sets. Each set pairs one way of selecting the provider (Name with an optional SiteId, Id, or a
 * piped InputObject) with one provider switch: Deepnet, Radius, Safenet, TOTP or EmailOTP.
 * UpdateObject writes the fields common to every provider, then CheckCorrectType hands the model
 * to the single type-specific setter whose switch is present and whose model type matches. Each
 * setter overwrites a field only when its parameter was given, so anything left out keeps the
 * model's current value. ValidateInputModel adds one check on the prompt text before deferring to
 * the base class.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.MFAProc
{
    /// <summary>
    /// The selector properties read and write m_Name, m_SiteId, m_Id and m_InputObject, which are
    /// inherited from BaseSetMFAProcModel rather than declared here; the provider-specific
    /// parameters are plain auto-properties on this class.
    /// </summary>
    public class SetMFAProcModel : BaseSetMFAProcModel
    {
        #region Main parameters
        /// <summary>
        /// Mandatory at position 0 in each of the five Name-based sets, where the provider is
        /// picked by name and SiteId is the optional second positional argument.
        /// </summary>
        [Parameter(ParameterSetName = "Name-Deepnet", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Name-Radius", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Name-Safenet", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Name-TOTP", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Name-EmailOTP", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = nameof(NewName))]
        public string Name { get => m_Name; set => m_Name = value; }

        /// <summary>
        /// Accepted only in the Name-based sets; when it is omitted, whatever value m_SiteId
        /// already holds is used.
        /// </summary>
        [Parameter(ParameterSetName = "Name-Deepnet", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Name-Radius", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Name-Safenet", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Name-TOTP", Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "Name-EmailOTP", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        /// <summary>
        /// Selects the provider by numeric Id in the five Id-based sets. Name and SiteId are not
        /// members of those sets, so one call can't mix the two ways of selecting.
        /// </summary>
        [Parameter(ParameterSetName = "Id-Deepnet", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Id-Radius", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Id-Safenet", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Id-TOTP", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "Id-EmailOTP", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]

        public uint Id { get => m_Id; set => m_Id = value; }

        /// <summary>
        /// Takes an MFA object from the pipeline in the five InputObject-based sets, where the
        /// provider switch is optional. The getter uses a direct cast, so if the base holds a
        /// non-null object of another type, reading this property throws InvalidCastException.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject-Deepnet", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObject-Radius", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObject-Safenet", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObject-TOTP", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObject-EmailOTP", Mandatory = true, ValueFromPipeline = true, Position = 0)]

        [RASOptions(ObjectSelector = true)]
        public MFA InputObject { get => (MFA)base.m_InputObject; set => base.m_InputObject = value; }
        #endregion

        #region Common prameters
        /// <summary>
        /// The common parameters have no ParameterSetName, so they are accepted in all fifteen
        /// sets. UpdateObject applies NewName only when it is non-empty, so an empty string keeps
        /// the current name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        /// <summary>
        /// Unlike NewName, UpdateObject applies Description whenever it is not null, so passing an
        /// empty string clears the stored description.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// Nullable so that omitting it keeps the model's state. UpdateObject writes
        /// Enabled.GetValueOrDefault(model.Enabled): null with model.Enabled true stays true, while
        /// an explicit false writes false.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Uses the same nullable pattern as Enabled; null keeps the model's current
        /// InheritDefaultCriteriaSettings.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultCriteriaSettings { get; set; }
        #endregion

        #region Deepnet parameters
        /// <summary>
        /// Mandatory in the Name and Id Deepnet sets, so PowerShell can bind those sets only when
        /// the switch is given; in the InputObject set it is optional. CheckCorrectType enters the
        /// Deepnet branch only when this switch IsPresent and model.Type is MFAType.Deepnet.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [RASOptions(ObjectSelector = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Deepnet { get; set; }

        /// <summary>
        /// SetMFADeepnet copies this only when it has a value. The other Deepnet parameters follow
        /// the same rule, and their strings are copied only when non-empty.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateNotNullOrEmpty]
        public bool? ActivateEmail { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateNotNullOrEmpty]
        public bool? ActivateSMS { get; set; }

        /// <summary>
        /// Length is limited to 0–255 at binding. SetMFADeepnet skips empty strings, so this
        /// parameter can't clear an existing App value; AppID, DeepnetAgent and DefaultDomain
        /// behave the same way.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string App { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string AppID { get; set; }

        /// <summary>
        /// Copied to MFADeepnet.AuthMode. The Safenet mode is a separate parameter,
        /// SafenetAuthMode, with its own enum type.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        public DeepnetAuthMode? AuthMode { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string DeepnetAgent { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string DefaultDomain { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateNotNullOrEmpty]
        public bool? SSL { get; set; }

        /// <summary>
        /// SetMFADeepnet maps this to MFADeepnet.Server. The Radius sets use RadiusServer for the
        /// Server field on MFARadius.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateServer]
        public string DeepnetServer { get; set; }

        /// <summary>
        /// 0–65535 is the full TCP/UDP port range; copied to model.Port only when supplied.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        [ValidateRange(0, 65535)]
        [ValidateNotNullOrEmpty]
        public uint? DeepnetPort { get; set; }

        /// <summary>
        /// The property has the same name as its enum type. Inside this class, TokenType.HasValue
        /// resolves to the property, not the type.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Deepnet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Deepnet")]
        public TokenType? TokenType { get; set; }
        #endregion

        #region Radius parameters
        /// <summary>
        /// CheckCorrectType takes the Radius branch when model.Type, converted by number to
        /// RadiusType, is a defined RadiusType member. Any MFA type whose numeric value appears in
        /// RadiusType is therefore handled as an MFARadius.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [RASOptions(ObjectSelector = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Radius { get; set; }

        /// <summary>
        /// Checked by ValidateMFAServer, unlike DeepnetServer and BackupServer; written to
        /// model.Server only when non-empty.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [ValidateMFAServer]
        public string RadiusServer { get; set; }
        /// <summary>
        /// Bounded to 0–65535 like DeepnetPort, but written to the MFARadius model's Port.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [ValidateRange(0, 65535)]
        [ValidateNotNullOrEmpty]
        public uint? RadiusPort { get; set; }

        /// <summary>
        /// Property and enum share a name, as with TokenType; copied only when supplied.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        public PasswordEncoding? PasswordEncoding { get; set; }

        /// <summary>
        /// Retries and Timeout both accept 0–999, and each is copied only when given.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [ValidateRange(0, 999)]
        [ValidateNotNullOrEmpty]
        public uint? Retries { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [ValidateRange(0, 999)]
        [ValidateNotNullOrEmpty]
        public uint? Timeout { get; set; }

        /// <summary>
        /// Shared by the Radius, TOTP and EmailOTP sets; the Deepnet and Safenet sets don't accept
        /// it. SetMFARadius, SetTOTP and SetEmailOTP each write it only when it is non-empty.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [ValidateLength(0, 200)]
        [ValidateNotNullOrEmpty]
        public string DisplayName { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        public bool? UsernameOnly { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        public bool? ForwardFirstPwdToAD { get; set; }

        /// <summary>
        /// Checked for length 0–255 and by ValidateServer. It is applied only when non-empty, so an
        /// empty string can't remove a configured backup server.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [ValidateLength(0, 255)]
        [ValidateServer]
        public string BackupServer { get; set; }

        /// <summary>
        /// SetMFARadius writes HAMode.GetValueOrDefault(model.HAMode), so omitting it keeps the
        /// current mode.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        public HAMode? HAMode { get; set; }

        /// <summary>
        /// Held as a SecureString, with SecureStringConverter used when this model goes through
        /// Newtonsoft.Json. SetMFARadius does not store the value as given: it stores the hash
        /// returned by CommonProcessHelper.GetHashedPassword.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString SecretKey { get; set; }

        /// <summary>
        /// ValidateNotNull rejects null at binding, but an empty array is allowed. SetMFARadius
        /// turns an empty array into an empty list, which clears the stored entries, while
        /// @('a','b') becomes a two-item list.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [ValidateNotNull]
        public string[] IgnoreErrors { get; set; }

        /// <summary>
        /// Written to model.AutoConditions.Enabled, keeping the current value when omitted.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        public bool? AutoConditionsEnabled { get; set; }

        /// <summary>
        /// Same nullable pattern: null keeps model.EnforceMessageAuthenticator.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        public bool? EnforceMessageAuthenticator { get; set; }
        #endregion

        #region SafeNet parameters
        /// <summary>
        /// The Safenet branch in CheckCorrectType needs this switch and model.Type equal to
        /// MFAType.SafeNet.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Name-Safenet")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Safenet")]
        [RASOptions(ObjectSelector = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Safenet { get; set; }

        /// <summary>
        /// SetMFASafenet copies this onto MFASafenet.AuthMode.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Safenet")]
        public SafeNetAuthMode? SafenetAuthMode { get; set; }

        /// <summary>
        /// Uses the parameterless ValidateLength, while UserRepository and TMSWebApiURL go through
        /// ValidateServerURL. SetMFASafenet applies all three only when non-empty.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Safenet")]
        [ValidateLength]
        public string OTPServiceURL { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Safenet")]
        [ValidateServerURL]
        [ValidateNotNullOrEmpty]
        public string UserRepository { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Safenet")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Safenet")]
        [ValidateServerURL]
        [ValidateNotNullOrEmpty]
        public string TMSWebApiURL { get; set; }
        #endregion

        #region TOTP parameters
        /// <summary>
        /// Declared with new, which hides a base member of the same name. Code that reads TOTP
        /// through a BaseSetMFAProcModel reference gets the base member, not this switch.
        /// CheckCorrectType accepts any model whose Type, converted by number, is a defined
        /// TOTPType member.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        [RASOptions(ObjectSelector = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public new SwitchParameter TOTP { get; set; }

        /// <summary>
        /// Shared by the TOTP and EmailOTP sets. Both SetTOTP and SetEmailOTP write
        /// UserEnrollment.GetValueOrDefault(model.UserEnrollment), so leaving it out keeps the
        /// current setting.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        public UserEnrollment? UserEnrollment { get; set; }

        /// <summary>
        /// Shared by TOTP and EmailOTP with the same fall-back to the model's current value.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        public ShowInformationForUnenrolledUsers? ShowInformationForUnenrolledUsers { get; set; }

        /// <summary>
        /// Shared by TOTP and EmailOTP; when omitted, GetValueOrDefault returns the model's own
        /// UntilDateTime, so the value written back is unchanged.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        public DateTime? UntilDateTime { get; set; }

        /// <summary>
        /// TOTP only, limited to 0–120 at binding; SetEmailOTP never reads it.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        [ValidateRange(0, 120)]
        public uint? Tolerance { get; set; }

        /// <summary>
        /// SetTOTP writes this, falling back to model.AuthenticatorAccountName when omitted.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        public AuthenticatorAccountName? AuthenticatorAccountName { get; set; }
        #endregion

        #region EmailOTP parameters
        /// <summary>
        /// Also declared with new, hiding the base member. The EmailOTP branch needs this switch
        /// and model.Type equal to MFAType.EmailOTP.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = true, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [RASOptions(ObjectSelector = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public new SwitchParameter EmailOTP { get; set; }

        /// <summary>
        /// A lifespan in seconds, limited to 30–300; when omitted, the model's current lifespan is
        /// kept.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [ValidateRange(30, 300)]
        public uint? OTPLifespanSec { get; set; }

        /// <summary>
        /// SetEmailOTP falls back to model.ExternalEmailStorage when this is null.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        public ExternalEmailStorage? ExternalEmailStorage { get; set; }

        /// <summary>
        /// When present, SetEmailOTP writes a built-in message body and ignores EmailContent, even
        /// if that is also given.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter DefaultEmailContent { get; set; }

        /// <summary>
        /// ValidateLength(1, 2048) rejects empty strings at binding, and SetEmailOTP also skips
        /// null or empty values. The content can therefore be reset only through
        /// DefaultEmailContent.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [ValidateLength(1, 2048)]
        public string EmailContent { get; set; }

        /// <summary>
        /// When present, SetEmailOTP writes a built-in subject and ignores EmailSubject.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter DefaultEmailSubject { get; set; }

        /// <summary>
        /// Length 1–300. As with EmailContent, the only way to reset it is the matching Default
        /// switch.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [ValidateLength(1, 300)]
        public string EmailSubject { get; set; }

        /// <summary>
        /// Accepted in the Radius, TOTP and EmailOTP sets, and it wins over UserMessagePrompt in
        /// the same call. Its effect differs per setter: SetMFARadius writes an empty string, while
        /// SetTOTP and SetEmailOTP each write their own fixed text.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter DefaultUserMessagePrompt { get; set; }

        /// <summary>
        /// Applied whenever it is not null, and binding allows length 0. ValidateInputModel rejects
        /// an empty prompt only when the TOTP or EmailOTP switch is present, so in the Radius sets
        /// an empty string clears the stored prompt.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-Radius")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-TOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [ValidateLength(0, 300)]
        public string UserMessagePrompt { get; set; }

        /// <summary>
        /// Length 1–200; SetEmailOTP applies it only when non-empty.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [ValidateLength(1, 200)]
        public string ADCustomAttribute { get; set; }

        /// <summary>
        /// SetEmailOTP keeps model.AllowEnrollExternalEmail when this is null.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        public bool? AllowEnrollExternalEmail { get; set; }

        /// <summary>
        /// The OTP length is limited to 4–20 at binding; omitted means the model's current length
        /// is kept.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Name-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "Id-EmailOTP")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject-EmailOTP")]
        [ValidateRange(4, 20)]
        public uint? OTPLength { get; set; }
        #endregion
        /// <summary>
        /// Returns "Name", the prefix shared by the five Name-based parameter sets.
        /// </summary>
        public override string DefaultParameterSetName() => "Name";
        /// <summary>
        /// Returns false without touching anything when the model is null. Otherwise it writes the
        /// common fields first and then calls CheckCorrectType, which may throw. By that point
        /// Name, Description, Enabled and InheritDefaultCriteriaSettings are already set, so a
        /// caller that catches the exception holds a partly updated model.
        /// </summary>
        public override bool UpdateObject(MFA model)
        {
            if (model == null)
                return false;

            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;

            if (Description != null)
                model.Description = Description;

            model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
            model.InheritDefaultCriteriaSettings = InheritDefaultCriteriaSettings.GetValueOrDefault(model.InheritDefaultCriteriaSettings);

            // Dispatches to the provider setter; the boolean result is true only once dispatch has
            // returned without throwing.
            CheckCorrectType(model);
            return true;
        }

        /// <summary>
        /// Tries the five branches in a fixed order and runs the first whose switch IsPresent and
        /// whose model type matches. If no switch is present, or the present switch disagrees with
        /// the model (for example -Radius against a Deepnet model), it throws RASOperationException
        /// with AdminEngine_InvalidType. In the InputObject sets the switch is optional, and
        /// leaving it out leads to that exception.
        /// </summary>
        private void CheckCorrectType(MFA model)
        {
            if (Deepnet.IsPresent && model.Type == MFAType.Deepnet)
            {
                // The explicit cast to MFADeepnet throws InvalidCastException if an object typed
                // as MFAType.Deepnet is not actually an MFADeepnet.
                SetMFADeepnet((MFADeepnet)model);
            }
            else if (Safenet.IsPresent && model.Type == MFAType.SafeNet)
            {
                SetMFASafenet((MFASafenet)model);
            }
            else if (TOTP.IsPresent && Enum.IsDefined(typeof(TOTPType), (TOTPType)model.Type))
            {
                // Reached when (TOTPType)model.Type names a defined TOTPType member. The cast
                // reinterprets the MFAType number, so the check is by numeric value, and the
                // MFATOTP cast requires every such model to be an MFATOTP.
                SetTOTP((MFATOTP)model);
            }
            else if (Radius.IsPresent && Enum.IsDefined(typeof(RadiusType), (RadiusType)model.Type))
            {
                // Reached when the MFAType number is a defined RadiusType member. The model must
                // then be an MFARadius, or the cast throws.
                SetMFARadius((MFARadius)model);
            }
            else if (EmailOTP.IsPresent && model.Type == MFAType.EmailOTP)
            {
                // EmailOTP is matched against the single MFAType.EmailOTP value, not against a
                // separate enum.
                SetEmailOTP((MFAEmailOTP)model);
            }
            else
            {
                // Thrown for any mismatch, including a Deepnet, Safenet or EmailOTP switch given
                // for a model of a different Type.
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_WRONG_MFA_TYPE);
            }
        }
        /// <summary>
        /// Copies each supplied Radius parameter onto the model. Nullable values are written only
        /// when set, strings only when non-empty, and the GetValueOrDefault lines fall back to the
        /// model's own value.
        /// </summary>
        private void SetMFARadius(MFARadius model)
        {
            if (RadiusPort.HasValue)
                model.Port = RadiusPort.Value;

            if (!string.IsNullOrEmpty(RadiusServer))
                model.Server = RadiusServer;

            if (PasswordEncoding.HasValue)
                model.PasswordEncoding = PasswordEncoding.Value;

            if (Retries.HasValue)
                model.Retries = Retries.Value;

            // The hash comes from a CommonProcessHelper built on ParentProcess.GetSession(), so
            // ParentProcess must be set whenever SecretKey is given. Only the returned hash is
            // assigned to the model.
            if (SecretKey != null)
                model.SecretKey = new CommonProcessHelper(ParentProcess.GetSession()).GetHashedPassword(SecretKey, RASObject.MFA);

            if (Timeout.HasValue)
                model.Timeout = Timeout.Value;

            if (!string.IsNullOrEmpty(DisplayName))
                model.DisplayName = DisplayName;

            if (UsernameOnly.HasValue)
                model.UsernameOnly = UsernameOnly.Value;

            if (ForwardFirstPwdToAD.HasValue)
                model.ForwardFirstPwdToAD = ForwardFirstPwdToAD.Value;

            if (!string.IsNullOrEmpty(BackupServer))
                model.BackupServer = BackupServer;

            // Null leaves the list as it was; an empty array builds a new empty list that replaces
            // the existing entries.
            if (IgnoreErrors != null)
                model.IgnoreErrors = IgnoreErrors.Length == 0 ? new List<string>() : IgnoreErrors.ToList();

            model.EnforceMessageAuthenticator = EnforceMessageAuthenticator.GetValueOrDefault(model.EnforceMessageAuthenticator);
            // model.AutoConditions is dereferenced without a null check, so the MFARadius model
            // must already carry an AutoConditions object.
            model.AutoConditions.Enabled = AutoConditionsEnabled.GetValueOrDefault(model.AutoConditions.Enabled);
            model.HAMode = HAMode.GetValueOrDefault(model.HAMode);

            // Checked before UserMessagePrompt, so the Default switch overrides a prompt given in
            // the same call; for Radius the default is the empty string.
            if (DefaultUserMessagePrompt)
                model.UserMessagePrompt = string.Empty;
            else if (UserMessagePrompt != null)
                model.UserMessagePrompt = UserMessagePrompt;
        }
        /// <summary>
        /// Copies only the Deepnet parameters that were supplied. Empty strings are skipped, so
        /// none of the string fields can be cleared through this setter.
        /// </summary>
        private void SetMFADeepnet(MFADeepnet model)
        {
            if (ActivateEmail.HasValue)
                model.ActivateEmail = ActivateEmail.Value;

            if (ActivateSMS.HasValue)
                model.ActivateSMS = ActivateSMS.Value;

            if (!string.IsNullOrEmpty(App))
                model.App = App;

            if (!string.IsNullOrEmpty(AppID))
                model.AppID = AppID;

            if (AuthMode.HasValue)
                model.AuthMode = AuthMode.GetValueOrDefault(model.AuthMode);

            if (!string.IsNullOrEmpty(DeepnetAgent))
                model.DeepnetAgent = DeepnetAgent;

            if (!string.IsNullOrEmpty(DefaultDomain))
                model.DefaultDomain = DefaultDomain;

            if (SSL.HasValue)
                model.SSL = SSL.Value;

            // DeepnetServer and DeepnetPort feed the Server and Port fields of MFADeepnet.
            if (!string.IsNullOrEmpty(DeepnetServer))
                model.Server = DeepnetServer;

            if (DeepnetPort.HasValue)
                model.Port = DeepnetPort.Value;

            if (TokenType.HasValue)
                model.TokenType = TokenType.Value;
        }

        /// <summary>
        /// SafenetAuthMode is written only when it has a value, and the three URL-like strings only
        /// when non-empty.
        /// </summary>
        private void SetMFASafenet(MFASafenet model)
        {
            if (SafenetAuthMode.HasValue)
                model.AuthMode = SafenetAuthMode.GetValueOrDefault(model.AuthMode);

            if (!string.IsNullOrEmpty(OTPServiceURL))
                model.OTPServiceURL = OTPServiceURL;

            if (!string.IsNullOrEmpty(UserRepository))
                model.UserRepository = UserRepository;

            if (!string.IsNullOrEmpty(TMSWebApiURL))
                model.TMSWebApiURL = TMSWebApiURL;
        }
        /// <summary>
        /// Handles DisplayName and the prompt the same way as SetMFARadius, except that the default
        /// prompt is a fixed text rather than an empty string. The remaining fields use
        /// GetValueOrDefault, so omitted values keep the model's own.
        /// </summary>
        private void SetTOTP(MFATOTP model)
        {
            if (!string.IsNullOrEmpty(DisplayName))
                model.DisplayName = DisplayName;

            // The Default switch takes precedence. An explicit prompt reaching this point is
            // non-empty, because ValidateInputModel rejects an empty one whenever TOTP is present.
            if (DefaultUserMessagePrompt)
                model.UserMessagePrompt = "Check your Authenticator application for your password";
            else if (UserMessagePrompt != null)
                model.UserMessagePrompt = UserMessagePrompt;

            model.UserEnrollment = UserEnrollment.GetValueOrDefault(model.UserEnrollment);
            model.ShowInformationForUnenrolledUsers = ShowInformationForUnenrolledUsers.GetValueOrDefault(model.ShowInformationForUnenrolledUsers);
            model.UntilDateTime = UntilDateTime.GetValueOrDefault(model.UntilDateTime);
            // Binding limits Tolerance to 0–120, so the model either gets a value in that range or
            // keeps its own.
            model.Tolerance = Tolerance.GetValueOrDefault(model.Tolerance);
            model.AuthenticatorAccountName = AuthenticatorAccountName.GetValueOrDefault(model.AuthenticatorAccountName);
        }
        /// <summary>
        /// Writes the nullable EmailOTP fields through GetValueOrDefault first, then resolves
        /// content, subject and prompt, where each Default switch beats its explicit value, and
        /// finally the optional strings.
        /// </summary>
        private void SetEmailOTP(MFAEmailOTP model)
        {
            model.UserEnrollment = UserEnrollment.GetValueOrDefault(model.UserEnrollment);
            model.ShowInformationForUnenrolledUsers = ShowInformationForUnenrolledUsers.GetValueOrDefault(model.ShowInformationForUnenrolledUsers);
            model.UntilDateTime = UntilDateTime.GetValueOrDefault(model.UntilDateTime);
            model.OTPLifespanSec = OTPLifespanSec.GetValueOrDefault(model.OTPLifespanSec);
            model.ExternalEmailStorage = ExternalEmailStorage.GetValueOrDefault(model.ExternalEmailStorage);
            model.AllowEnrollExternalEmail = AllowEnrollExternalEmail.GetValueOrDefault(model.AllowEnrollExternalEmail);
            model.OTPLength = OTPLength.GetValueOrDefault(model.OTPLength);

            // The default content is a verbatim string literal, so \r\n stays as four literal
            // characters rather than a line break. The %OTP% and %DURATION% tokens are stored
            // exactly as written.
            if (DefaultEmailContent)
                model.EmailContent = @"User verification code %OTP% for Fabrikam client authentication.\r\nThis OTP is valid for %DURATION% seconds.";
            else if (!string.IsNullOrEmpty(EmailContent))
                model.EmailContent = EmailContent;

            // Same precedence as the content: the Default switch writes a fixed subject; otherwise
            // only a non-empty EmailSubject is applied.
            if (DefaultEmailSubject)
                model.EmailSubject = "Verification code for Fabrikam client authentication";
            else if (!string.IsNullOrEmpty(EmailSubject))
                model.EmailSubject = EmailSubject;

            // Unlike content and subject, the explicit prompt is applied whenever it is not null.
            // An empty one has already been rejected by ValidateInputModel when EmailOTP is
            // present.
            if (DefaultUserMessagePrompt)
                model.UserMessagePrompt = "Check you email for your verification code";
            else if (UserMessagePrompt != null)
                model.UserMessagePrompt = UserMessagePrompt;

            // ADCustomAttribute and DisplayName are applied only when non-empty, so neither can be
            // cleared here.
            if (!string.IsNullOrEmpty(ADCustomAttribute))
                model.ADCustomAttribute = ADCustomAttribute;

            if (!string.IsNullOrEmpty(DisplayName))
                model.DisplayName = DisplayName;
        }
        /// <summary>
        /// Rejects an empty UserMessagePrompt when the TOTP or EmailOTP switch is present, throwing
        /// RASOperationException with AdminEngine_InvalidData; a null prompt passes. Radius calls
        /// are not checked here, so they may submit an empty prompt. The base validation runs only
        /// after this check passes, and its result is returned.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // TOTP and EmailOTP here are this class's own switches, not the base members they
            // hide.
            if ((TOTP.IsPresent || EmailOTP.IsPresent) && UserMessagePrompt != null && UserMessagePrompt.Length == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_USERMSGPROMPT_EMPTY);

            return base.ValidateInputModel();
        }
    }
}
