/*
 * Defines the PowerShell-style input models and processes that create and remove multi-factor
 * authentication (MFA) entries and remove a RADIUS attribute from one. NewMFAProcModel holds the
 * parameters of every MFA variant, grouped into one parameter set per variant. A switch named
 * after each variant picks which group applies. NewMFAProc.BeginProcess turns that switch into an
 * MFAType before the base create flow runs. UpdateObject then writes the common fields and hands
 * the model to one variant-specific setter, which copies only the values that were supplied. The
 * removal classes select an existing entry by name, id or piped object, or strip one RADIUS
 * attribute from a RADIUS-type entry.
 */
using System;
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.MFAProc;

/// <summary>
/// Input model for creating an MFA entry; one class serves all five variants, and the subclasses
/// below differ only in their default parameter set.
/// </summary>
public class NewMFAProcModel : ListObjInputModel<MFA>
{
    /// <summary>
    /// Name is mandatory in every variant's set and is stored in the inherited m_Name field rather
    /// than in its own field.
    /// </summary>
    [Parameter(ParameterSetName = "Deepnet", Mandatory = true, Position = 0)]
    [Parameter(ParameterSetName = "Radius", Mandatory = true, Position = 0)]
    [Parameter(ParameterSetName = "Safenet", Mandatory = true, Position = 0)]
    [Parameter(ParameterSetName = "TOTP", Mandatory = true, Position = 0)]
    [Parameter(ParameterSetName = "EmailOTP", Mandatory = true, Position = 0)]
    [ValidateLength]
    public string Name
    {
        get => m_Name;
        set => m_Name = value;
    }

    /// <summary>
    /// Optional in all sets; it is held in the inherited m_SiteId field.
    /// </summary>
    [Parameter(ParameterSetName = "Deepnet", Mandatory = false, Position = 1)]
    [Parameter(ParameterSetName = "Radius", Mandatory = false, Position = 1)]
    [Parameter(ParameterSetName = "Safenet", Mandatory = false, Position = 1)]
    [Parameter(ParameterSetName = "TOTP", Mandatory = false, Position = 1)]
    [Parameter(ParameterSetName = "EmailOTP", Mandatory = false, Position = 1)]
    [ValidateRange]
    public uint SiteId
    {
        get => m_SiteId;
        set => m_SiteId = value;
    }

    [Parameter(Mandatory = false)]
    [ValidateDescription]
    public string Description { get; set; }

    /// <summary>
    /// Plain bool, so UpdateObject always writes it: omitting it stores false on the new entry.
    /// </summary>
    [Parameter(Mandatory = false)] public bool Enabled { get; set; }

    #region Deepnet

    /// <summary>
    /// Selector switch for the Deepnet variant; UpdateObject and BeginProcess both test IsPresent
    /// on it to choose the variant.
    /// </summary>
    [Parameter(Mandatory = true, ParameterSetName = "Deepnet")]
    [RASOptions(ObjectSelector = true)]
    [JsonConverter(typeof(SwitchParameterConverter))]
    public SwitchParameter Deepnet { get; set; }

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
    public DeepnetAuthMode? AuthMode { get; set; }

    [Parameter(Mandatory = true, ParameterSetName = "Deepnet")]
    [ValidateLength(0, 255)]
    [ValidateNotNullOrEmpty]
    public string DeepnetAgent { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
    [ValidateLength(0, 255)]
    [ValidateNotNullOrEmpty]
    public string DefaultDomain { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
    [ValidateNotNullOrEmpty]
    public bool? SSL { get; set; }

    [Parameter(Mandatory = true, ParameterSetName = "Deepnet")]
    [ValidateServer]
    public string DeepnetServer { get; set; }

    /// <summary>
    /// Nullable so that SetMFADeepnet can tell "not given" (null) from an explicit port; the range
    /// check keeps it within 0–65535.
    /// </summary>
    [Parameter(Mandatory = true, ParameterSetName = "Deepnet")]
    [ValidateRange(0, 65535)]
    [ValidateNotNullOrEmpty]
    public uint? DeepnetPort { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Deepnet")]
    public TokenType? TokenType { get; set; }

    #endregion Deepnet

    #region Radius

    /// <summary>
    /// Selector switch for the RADIUS variant; the actual MFAType comes from RadiusType in
    /// BeginProcess.
    /// </summary>
    [Parameter(Mandatory = true, ParameterSetName = "Radius")]
    [RASOptions(ObjectSelector = true)]
    [JsonConverter(typeof(SwitchParameterConverter))]
    public SwitchParameter Radius { get; set; }

    [Parameter(Mandatory = true, ParameterSetName = "Radius")]
    [ValidateMFAServer]
    public string RadiusServer { get; set; }

    [Parameter(Mandatory = true, ParameterSetName = "Radius")]
    [ValidateRange(0, 65535)]
    [ValidateNotNullOrEmpty]
    public uint? RadiusPort { get; set; }

    [Parameter(Mandatory = true, ParameterSetName = "Radius")]
    [ValidateRange(0, 999)]
    [ValidateNotNullOrEmpty]
    public uint? Retries { get; set; }

    [Parameter(Mandatory = true, ParameterSetName = "Radius")]
    [ValidateRange(0, 999)]
    [ValidateNotNullOrEmpty]
    public uint? Timeout { get; set; }

    /// <summary>
    /// Shared by the Radius, TOTP and EmailOTP sets and mandatory in each; the matching setter
    /// writes it only when it is non-empty.
    /// </summary>
    [Parameter(Mandatory = true, ParameterSetName = "Radius")]
    [Parameter(Mandatory = true, ParameterSetName = "TOTP")]
    [Parameter(Mandatory = true, ParameterSetName = "EmailOTP")]
    [ValidateLength(0, 200)]
    [ValidateNotNullOrEmpty]
    public string DisplayName { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Radius")]
    public bool? UsernameOnly { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Radius")]
    public bool? ForwardFirstPwdToAD { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Radius")]
    [ValidateLength(0, 255)]
    [ValidateServer]
    public string BackupServer { get; set; }

    /// <summary>
    /// Never stored as given: SetMFARadius hashes it through the session before writing it to the
    /// model.
    /// </summary>
    [Parameter(Mandatory = true, ParameterSetName = "Radius")]
    [ValidateNotNullOrEmpty]
    [JsonConverter(typeof(SecureStringConverter))]
    public SecureString SecretKey { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Radius")]
    public bool? EnforceMessageAuthenticator { get; set; }

    /// <summary>
    /// Has an initial value, so SetMFARadius writes PAP on every RADIUS create unless the caller
    /// picks another encoding.
    /// </summary>
    [Parameter(Mandatory = false, ParameterSetName = "Radius")]
    public PasswordEncoding? PasswordEncoding { get; set; } = Core.OutputModels.MFA.PasswordEncoding.PAP;

    [Parameter(Mandatory = false, ParameterSetName = "Radius")]
    public HAMode? HAMode { get; set; } = Core.OutputModels.MFA.HAMode.Parallel;

    /// <summary>
    /// Not copied by SetMFARadius; BeginProcess casts it straight to MFAType, so each RadiusType
    /// value must line up with an MFAType value.
    /// </summary>
    [Parameter(Mandatory = false, ParameterSetName = "Radius")]
    [RASOptions(ObjectSelector = true)]
    public RadiusType RadiusType { get; set; } = RadiusType.Radius;

    #endregion Radius

    #region SafeNet

    [Parameter(Mandatory = true, ParameterSetName = "Safenet")]
    [RASOptions(ObjectSelector = true)]
    [JsonConverter(typeof(SwitchParameterConverter))]
    public SwitchParameter Safenet { get; set; }

    /// <summary>
    /// Defaults to MandatoryForAllUsers, so SetMFASafenet always writes an auth mode.
    /// </summary>
    [Parameter(Mandatory = false, ParameterSetName = "Safenet")]
    public SafeNetAuthMode? SafenetAuthMode { get; set; } = Core.OutputModels.MFA.SafeNetAuthMode.MandatoryForAllUsers;

    [Parameter(Mandatory = true, ParameterSetName = "Safenet")]
    [ValidateLength]
    public string OTPServiceURL { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Safenet")]
    [ValidateServerURL]
    [ValidateNotNullOrEmpty]
    public string UserRepository { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "Safenet")]
    [ValidateServerURL]
    [ValidateNotNullOrEmpty]
    public string TMSWebApiURL { get; set; }

    #endregion SafeNet

    #region TOTP

    [Parameter(Mandatory = true, ParameterSetName = "TOTP")]
    [RASOptions(ObjectSelector = true)]
    [JsonConverter(typeof(SwitchParameterConverter))]
    public SwitchParameter TOTP { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "TOTP")]
    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    public DateTime? UntilDateTime { get; set; }

    /// <summary>
    /// Like RadiusType, this is used only in BeginProcess, where it is cast to MFAType to give the
    /// TOTP entry its concrete type.
    /// </summary>
    [Parameter(Mandatory = false, ParameterSetName = "TOTP")]
    [RASOptions(ObjectSelector = true)]
    public TOTPType TOTPType { get; set; } = TOTPType.GAuthTOTP;

    [Parameter(Mandatory = false, ParameterSetName = "TOTP")]
    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    public UserEnrollment? UserEnrollment { get; set; } = Core.OutputModels.MFA.UserEnrollment.Allow;

    [Parameter(Mandatory = false, ParameterSetName = "TOTP")]
    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    public ShowInformationForUnenrolledUsers? ShowInformationForUnenrolledUsers { get; set; } = Core.OutputModels.MFA.ShowInformationForUnenrolledUsers.IfEnrollmentIsAllowed;

    /// <summary>
    /// Default 0 means SetTOTP writes a tolerance of 0 unless the caller supplies a value from 0 to
    /// 120.
    /// </summary>
    [Parameter(Mandatory = false, ParameterSetName = "TOTP")]
    [ValidateRange(0, 120)]
    public uint? Tolerance { get; set; } = 0;

    [Parameter(Mandatory = false, ParameterSetName = "TOTP")]
    public AuthenticatorAccountName? AuthenticatorAccountName { get; set; } = Core.OutputModels.MFA.AuthenticatorAccountName.SiteFarmName;

    #endregion TOTP

    #region EmailOTP

    [Parameter(Mandatory = true, ParameterSetName = "EmailOTP")]
    [RASOptions(ObjectSelector = true)]
    [JsonConverter(typeof(SwitchParameterConverter))]
    public SwitchParameter EmailOTP { get; set; }

    /// <summary>
    /// Lifetime of an emailed code, limited to 30–300 seconds with a default of 60.
    /// </summary>
    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    [ValidateRange(30, 300)]
    public uint? OTPLifespanSec { get; set; } = 60;

    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    public ExternalEmailStorage? ExternalEmailStorage { get; set; } = Core.OutputModels.MFA.ExternalEmailStorage.RASDatabase;

    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    [ValidateLength(1, 2048)]
    public string EmailContent { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    [ValidateLength(1, 300)]
    public string EmailSubject { get; set; }

    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    public bool? AllowEnrollExternalEmail { get; set; } = false;

    #endregion EmailOTP

    /// <summary>
    /// A null value leaves the model's prompt unchanged. For TOTP and EmailOTP, ValidateInputModel
    /// rejects an empty string; for Radius an empty string is written as is.
    /// </summary>
    [Parameter(Mandatory = false, ParameterSetName = "Radius")]
    [Parameter(Mandatory = false, ParameterSetName = "TOTP")]
    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    [ValidateLength(0, 300)]
    public string UserMessagePrompt { get; set; }

    /// <summary>
    /// Code length, limited to 4–20 digits with a default of 6.
    /// </summary>
    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    [ValidateRange(4, 20)]
    public uint? OTPLength { get; set; } = 6;

    [Parameter(Mandatory = false, ParameterSetName = "EmailOTP")]
    [ValidateLength(1, 200)]
    public string ADCustomAttribute { get; set; }

    /// <summary>
    /// Concrete MFA type chosen in NewMFAProc.BeginProcess; UpdateObject copies it into model.Type,
    /// so it must be set before UpdateObject runs.
    /// </summary>
    internal MFAType m_Type { get; set; }

    public NewMFAProcModel()
    {
        // Cleared for every new model; the subclasses inherit this constructor.
        m_Install = false;
    }

    public override string DefaultParameterSetName()
    {
        return "Name";
    }

    /// <summary>
    /// Fills a newly created MFA entry. It returns false only for a null model. The common fields
    /// are written unconditionally, so Description becomes null when it is not given. Exactly one
    /// variant setter runs, chosen by the first switch present. Each cast to the variant class
    /// throws InvalidCastException if the base flow supplied an object of a different runtime type.
    /// </summary>
    public override bool UpdateObject(MFA model)
    {
        if (model == null) return false;
        model.Name = Name;
        model.Description = Description;
        model.Enabled = Enabled;
        model.Type = m_Type;
        if (Deepnet.IsPresent)
            SetMFADeepnet((MFADeepnet)model);
        else if (Safenet.IsPresent)
            SetMFASafenet((MFASafenet)model);
        else if (TOTP.IsPresent)
            SetTOTP((MFATOTP)model);
        else if (Radius.IsPresent)
            SetMFARadius((MFARadius)model);
        else if (EmailOTP.IsPresent) SetEmailOTP((MFAEmailOTP)model);
        return true;
    }

    /// <summary>
    /// Copies RADIUS settings. Nullable values and non-empty strings overwrite the model; anything
    /// missing keeps the model's existing value.
    /// </summary>
    private void SetMFARadius(MFARadius model)
    {
        if (RadiusPort != null) model.Port = (uint)RadiusPort;
        if (!string.IsNullOrEmpty(RadiusServer)) model.Server = RadiusServer;
        if (PasswordEncoding != null) model.PasswordEncoding = (PasswordEncoding)PasswordEncoding;
        if (Retries != null) model.Retries = (uint)Retries;
        // The secret is hashed through a helper bound to the parent process's session, so
        // ParentProcess must be set before this runs.
        if (SecretKey != null)
            model.SecretKey =
                new CommonProcessHelper(ParentProcess.GetSession()).GetHashedPassword(SecretKey, RASObject.MFA);
        if (Timeout != null) model.Timeout = (uint)Timeout;
        if (!string.IsNullOrEmpty(DisplayName)) model.DisplayName = DisplayName;
        if (UsernameOnly != null) model.UsernameOnly = (bool)UsernameOnly;
        if (ForwardFirstPwdToAD != null) model.ForwardFirstPwdToAD = (bool)ForwardFirstPwdToAD;
        if (!string.IsNullOrEmpty(BackupServer)) model.BackupServer = BackupServer;
        // The ?? form keeps the model's current value when the parameter is null; HAMode has a
        // default, so in practice it writes Parallel unless another mode is chosen.
        model.EnforceMessageAuthenticator = EnforceMessageAuthenticator ?? model.EnforceMessageAuthenticator;
        model.HAMode = HAMode ?? model.HAMode;
        if (UserMessagePrompt != null) model.UserMessagePrompt = UserMessagePrompt;
    }

    /// <summary>
    /// Copies Deepnet settings. Each value is applied only when it was supplied: null booleans,
    /// enums and ports, and empty strings, are skipped.
    /// </summary>
    private void SetMFADeepnet(MFADeepnet model)
    {
        if (ActivateEmail != null) model.ActivateEmail = (bool)ActivateEmail;
        if (ActivateSMS != null) model.ActivateSMS = (bool)ActivateSMS;
        if (!string.IsNullOrEmpty(App)) model.App = App;
        if (!string.IsNullOrEmpty(AppID)) model.AppID = AppID;
        if (AuthMode != null) model.AuthMode = AuthMode ?? model.AuthMode;
        if (!string.IsNullOrEmpty(DeepnetAgent)) model.DeepnetAgent = DeepnetAgent;
        if (!string.IsNullOrEmpty(DefaultDomain)) model.DefaultDomain = DefaultDomain;
        if (SSL != null) model.SSL = (bool)SSL;
        if (!string.IsNullOrEmpty(DeepnetServer)) model.Server = DeepnetServer;
        if (DeepnetPort != null) model.Port = (uint)DeepnetPort;
        if (TokenType != null) model.TokenType = (TokenType)TokenType;
    }

    /// <summary>
    /// Copies SafeNet settings. The auth mode has a default, while the URLs and repository are
    /// written only when non-empty.
    /// </summary>
    private void SetMFASafenet(MFASafenet model)
    {
        if (SafenetAuthMode != null) model.AuthMode = SafenetAuthMode ?? model.AuthMode;
        if (!string.IsNullOrEmpty(OTPServiceURL)) model.OTPServiceURL = OTPServiceURL;
        if (!string.IsNullOrEmpty(UserRepository)) model.UserRepository = UserRepository;
        if (!string.IsNullOrEmpty(TMSWebApiURL)) model.TMSWebApiURL = TMSWebApiURL;
    }

    /// <summary>
    /// Copies TOTP settings. Defaulted enums and Tolerance are always written; UntilDateTime stays
    /// as it is on the model when it is not given.
    /// </summary>
    private void SetTOTP(MFATOTP model)
    {
        if (!string.IsNullOrEmpty(DisplayName)) model.DisplayName = DisplayName;
        if (UserMessagePrompt != null) model.UserMessagePrompt = UserMessagePrompt;
        model.UserEnrollment = UserEnrollment ?? model.UserEnrollment;
        model.ShowInformationForUnenrolledUsers =
            ShowInformationForUnenrolledUsers ?? model.ShowInformationForUnenrolledUsers;
        model.UntilDateTime = UntilDateTime ?? model.UntilDateTime;
        model.Tolerance = Tolerance ?? model.Tolerance;
        model.AuthenticatorAccountName = AuthenticatorAccountName ?? model.AuthenticatorAccountName;
    }

    /// <summary>
    /// Copies Email OTP settings. Lifespan, length, storage and enrollment defaults are written
    /// unless they are null.
    /// </summary>
    private void SetEmailOTP(MFAEmailOTP model)
    {
        model.UserEnrollment = UserEnrollment ?? model.UserEnrollment;
        model.ShowInformationForUnenrolledUsers = ShowInformationForUnenrolledUsers ?? model.ShowInformationForUnenrolledUsers;
        model.UntilDateTime = UntilDateTime ?? model.UntilDateTime;
        model.OTPLifespanSec = OTPLifespanSec ?? model.OTPLifespanSec;
        model.ExternalEmailStorage = ExternalEmailStorage ?? model.ExternalEmailStorage;
        model.AllowEnrollExternalEmail = AllowEnrollExternalEmail ?? model.AllowEnrollExternalEmail;
        model.OTPLength = OTPLength ?? model.OTPLength;
        // An empty or null EmailContent never reaches the model; a fixed template is stored
        // instead, which refers to %OTP% and %DURATION%.
        if (string.IsNullOrEmpty(EmailContent))
            model.EmailContent = "User verification code %OTP% for Contoso client authentication.\\r\\nThis OTP is valid for %DURATION% seconds.";
        else
            model.EmailContent = EmailContent;
        if (!string.IsNullOrEmpty(EmailSubject)) model.EmailSubject = EmailSubject;
        if (UserMessagePrompt != null) model.UserMessagePrompt = UserMessagePrompt;
        if (!string.IsNullOrEmpty(ADCustomAttribute)) model.ADCustomAttribute = ADCustomAttribute;
        if (!string.IsNullOrEmpty(DisplayName)) model.DisplayName = DisplayName;
    }

    /// <summary>
    /// Adds one check before the base validation. For TOTP or EmailOTP, a prompt given as an empty
    /// string is an error, while a null prompt passes and leaves the model's value as it is.
    /// </summary>
    public override bool ValidateInputModel()
    {
        if ((TOTP.IsPresent || EmailOTP.IsPresent) && UserMessagePrompt != null && UserMessagePrompt.Length == 0)
            throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                ResourceName.IDS_USERMSGPROMPT_EMPTY);
        return base.ValidateInputModel();
    }
}

/// <summary>
/// Creates a Deepnet entry by making "Deepnet" the default parameter set.
/// </summary>
public class NewMFADeepnetProcModel : NewMFAProcModel
{
    public override string DefaultParameterSetName()
    {
        return "Deepnet";
    }
}

public class NewMFASafenetProcModel : NewMFAProcModel
{
    public override string DefaultParameterSetName()
    {
        return "Safenet";
    }
}

public class NewMFARadiusProcModel : NewMFAProcModel
{
    public override string DefaultParameterSetName()
    {
        return "Radius";
    }
}

public class NewMFATOTPProcModel : NewMFAProcModel
{
    public override string DefaultParameterSetName()
    {
        return "TOTP";
    }
}

public class NewMFAEmailOTPProcModel : NewMFAProcModel
{
    public override string DefaultParameterSetName()
    {
        return "EmailOTP";
    }
}

/// <summary>
/// Create command for MFA entries, registered with the SignalR command table for API v5 against
/// NewMFAProcModel.
/// </summary>
[SignalRCommand("New", "MFA", typeof(NewMFAProc), typeof(NewMFAProcModel), APIVersion.v5)]
public class NewMFAProc : NewListObjProc<NewMFAProcModel, MFA>
{
    public NewMFAProc(Context context) : base(context, RASObject.MFA)
    {
    }

    /// <summary>
    /// Resolves the MFA type before the base create flow. Switches are tested in a fixed order
    /// (Deepnet, Safenet, TOTP, Radius, EmailOTP), and the first one present wins. TOTP and Radius
    /// take their concrete type from TOTPType or RadiusType. With no switch present, the command
    /// fails with an invalid-type error and nothing is created.
    /// </summary>
    protected override object BeginProcess()
    {
        if (InputModel.Deepnet.IsPresent)
            InputModel.m_Type = MFAType.Deepnet;
        else if (InputModel.Safenet.IsPresent)
            InputModel.m_Type = MFAType.SafeNet;
        else if (InputModel.TOTP.IsPresent)
            InputModel.m_Type = (MFAType)InputModel.TOTPType;
        else if (InputModel.Radius.IsPresent)
            InputModel.m_Type = (MFAType)InputModel.RadiusType;
        else if (InputModel.EmailOTP.IsPresent)
            InputModel.m_Type = MFAType.EmailOTP;
        else
            throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_WRONG_MFA_TYPE);
        // The same type is also stored on the process as a uint, so the process and the input
        // model agree on it before base.BeginProcess runs.
        m_Type = (uint)InputModel.m_Type;
        return base.BeginProcess();
    }
}

/// <summary>
/// Input model for deleting an MFA entry. It offers three ways to pick the entry: by Name (with
/// optional SiteId), by Id, or by an MFA object passed in.
/// </summary>
public class RemoveMFAProcModel : ListObjInputModel<MFA>
{
    [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
    [ValidateLength]
    [RASOptions(ObjectSelector = true)]
    public string Name
    {
        get => m_Name;
        set => m_Name = value;
    }

    [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
    [ValidateRange]
    [RASOptions(ObjectSelector = true)]
    public uint SiteId
    {
        get => m_SiteId;
        set => m_SiteId = value;
    }

    [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
    [ValidateRange]
    [RASOptions(ObjectSelector = true)]
    public uint Id
    {
        get => m_Id;
        set => m_Id = value;
    }

    /// <summary>
    /// Hides the inherited InputObject with an MFA-typed view of the same m_InputObject field; the
    /// getter's cast throws if the stored object is not an MFA.
    /// </summary>
    [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
    [RASOptions(ObjectSelector = true)]
    public new MFA InputObject
    {
        get => (MFA)m_InputObject;
        set => m_InputObject = value;
    }

    /// <summary>
    /// With no selector given, the Id parameter set is used.
    /// </summary>
    public override string DefaultParameterSetName()
    {
        return "Id";
    }
}

[SignalRCommand("Remove", "MFA", typeof(RemoveMFAProc), typeof(RemoveMFAProcModel), APIVersion.v5)]
public class RemoveMFAProc : RemoveListObjProc<RemoveMFAProcModel, MFA>
{
    public RemoveMFAProc(Context context) : base(context, RASObject.MFA)
    {
    }

    /// <summary>
    /// Clears the inherited m_Uninstall flag on the input model before the base removal runs.
    /// </summary>
    protected override object BeginProcess()
    {
        InputModel.m_Uninstall = false;
        return base.BeginProcess();
    }
}

/// <summary>
/// Removes one RADIUS attribute setting from an existing MFA entry; the attribute's parameters come
/// from BaseMFARadiusAttrProcModel.
/// </summary>
public class RemoveMFARadiusAttrProcModel : BaseMFARadiusAttrProcModel
{
    /// <summary>
    /// Fails with a not-found error when there is no entry. CheckMFARadiusType checks the entry's
    /// type before the cast to MFARadius. The attribute built from the input is then passed to
    /// RemoveAttrSetting.
    /// </summary>
    public override bool UpdateObject(MFA model)
    {
        if (model == null)
            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RADIUS_NOT_FOUND);
        BaseSetMFARadiusProcModel.CheckMFARadiusType(model.Type);
        var radMfa = (MFARadius)model;
        var attr = CreateRadiusAttr();
        radMfa.RemoveAttrSetting(attr);
        return true;
    }

    /// <summary>
    /// Parses Value with the current attribute type and writes the normalised form back into Value
    /// before returning it, so calling this changes the model's Value.
    /// </summary>
    internal override string GetHEXValue()
    {
        attrType.Parse(Value);
        Value = attrType.GetValue();
        return Value;
    }
}
