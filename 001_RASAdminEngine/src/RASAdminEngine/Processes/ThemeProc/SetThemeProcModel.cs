/*
 * Merges an optional set of theme settings, bound as parameters marked with the PowerShell
 * Parameter attribute, into an existing Theme object. UpdateObject walks every property and copies
 * it onto the matching part of the model: the general fields, then the UserPortal, WindowsClient
 * and client public IP sections. A setting that was not supplied leaves the model's current value
 * in place, so one call can change any subset of fields. Image file parameters are read from disk
 * and stored on the model as base64 text through GetBase64DataString. The method returns false for
 * a null model. It throws RASOperationException when a change breaks one of its rules about the
 * default theme or the authentication domain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Themes;
using RASAdminEngine.Core.OutputModels.Themes.UserPortal;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    /// <summary>
    /// Every property is optional. Nullable value types use null to mean "keep the current value",
    /// and each string property uses either a null check or a null-or-empty check in UpdateObject,
    /// which decides whether an empty string clears a field or is ignored.
    /// </summary>
    public class SetThemeProcModel : BaseSetThemeProcModel
    {
        /// <summary>
        /// Null or empty leaves the name unchanged. A non-empty value throws when the theme being
        /// updated is the default theme.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }
        /// <summary>
        /// Applied whenever it is not null, so an empty string clears the stored description. At
        /// most 255 characters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Description { get; set; }
        /// <summary>
        /// Null keeps the model's current Enabled flag; true or false replaces it.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }
        /// <summary>
        /// Null keeps the existing MFA id. Any uint, including 0, is written as given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? MFAId { get; set; }
        /// <summary>
        /// Setting this to either true or false needs a non-empty Domain, either stored on the
        /// model already or supplied in the same call. Otherwise UpdateObject throws.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? OverrideAuthenticationDomain { get; set; }
        /// <summary>
        /// An empty string is ignored rather than clearing the domain, so once a domain is set this
        /// parameter cannot blank it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Domain { get; set; }
        [Parameter(Mandatory = false)]
        public bool? GroupEnabled { get; set; }
        /// <summary>
        /// Up to 500 characters. An empty string clears the message because UpdateObject only tests
        /// for null.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 500)]
        public string PostLogonMessage { get; set; }

        #region UserPortal
        /// <summary>
        /// Null or empty leaves the login page path unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginPageURLPath { get; set; }
        [Parameter(Mandatory = false)]
        public bool? ShowDownloadURL { get; set; }
        /// <summary>
        /// Null keeps the current URL; an empty string clears it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string OverrideWindowsClientDownloadURL { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string WebpageTitle { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginTo { get; set; }
        /// <summary>
        /// A file path, not image data. Its extension is limited to the listed image types, and the
        /// setting is hidden from REST. UpdateObject reads the file and stores its contents as
        /// base64.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(new string[] { ".png", ".gif", ".jpeg", ".jpg", ".bmp" })]
        public string CompanyLogoFile { get; set; }
        /// <summary>
        /// Same handling as CompanyLogoFile, with .ico also allowed.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(new string[] { ".png", ".gif", ".jpeg", ".jpg", ".ico", ".bmp" })]
        public string FaviconIconFile { get; set; }
        [Parameter(Mandatory = false)]
        public HeaderOptions? HeaderOptions { get; set; }
        [Parameter(Mandatory = false)]
        public WorkAreaImage? WorkAreaImage { get; set; }
        [Parameter(Mandatory = false)]
        public CustomWorkAreaImageType? CustomWorkAreaImageType { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateURL]
        public string CustomWorkAreaImageURL { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? CustomWorkAreaImageId { get; set; }
        [Parameter(Mandatory = false)]
        public CustomWorkAreaImageFit? CustomWorkAreaImageFit { get; set; }
        /// <summary>
        /// Colour values accept the full uint range and are stored as given, with no conversion in
        /// this class.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? HeaderBackgroundColor { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? WorkAreaBackgroundColor { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? WorkAreaTextColor { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? ButtonsBackgroundColor { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? ButtonsTextColor { get; set; }
        /// <summary>
        /// Null keeps the current default language of the language bar.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public LanguageType? LanguageBar_Default { get; set; }
        /// <summary>
        /// Each LanguageBar_ flag shows or hides one language on the bar. Null keeps that
        /// language's current setting.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_de_DE { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_en_US { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_es_ES { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_fr_FR { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_it_IT { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_ja_JP { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_ko_KR { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_nl_NL { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_pt_BR { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_zh_CN { get; set; }
        [Parameter(Mandatory = false)]
        public bool? LanguageBar_zh_TW { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 500)]
        public string PreLogonMessage { get; set; }
        /// <summary>
        /// Up to 500 characters. An empty string clears the user portal post-logon message, while
        /// null keeps it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 500)]
        public string UserPortalPostLogonMessage { get; set; }
        [Parameter(Mandatory = false)]
        public bool? OverridePostLogonMessage { get; set; }        
        /// <summary>
        /// Login and password hints are checked with null-or-empty, so an empty string never clears
        /// a stored hint. Only a non-empty value replaces it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_de_DE { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_de_DE { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_en_US { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_en_US { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_es_ES { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_es_ES { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_fr_FR { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_fr_FR { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_it_IT { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_it_IT { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_ja_JP { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_ja_JP { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_ko_KR { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_ko_KR { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_nl_NL { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_nl_NL { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_pt_BR { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_pt_BR { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_zh_CN { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_zh_CN { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string LoginHint_zh_TW { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PasswordHint_zh_TW { get; set; }
        [Parameter(Mandatory = false)]
        public bool? OverrideGatewaySettings { get; set; }
        [Parameter(Mandatory = false)]
        public LaunchSession? LaunchMethod { get; set; }
        [Parameter(Mandatory = false)]
        public bool? AllowLaunchMethod { get; set; }
        [Parameter(Mandatory = false)]
        public bool? AllowAppsInNewTab { get; set; }
        [Parameter(Mandatory = false)]
        public bool? Pre2000Cred { get; set; }
        [Parameter(Mandatory = false)]
        public bool? AllowEmbed { get; set; }
        [Parameter(Mandatory = false)]
        public bool? UseAutoKeyboardDetect { get; set; }
        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }
        [Parameter(Mandatory = false)]
        public ClipboardDirections? ClipboardDirection { get; set; }
        [Parameter(Mandatory = false)]
        public bool? AllowCORS { get; set; }
        /// <summary>
        /// When supplied, this replaces the whole stored list of CORS domains instead of adding to
        /// it. Passing an empty list leaves no allowed domains.
        /// </summary>
        [Parameter(Mandatory = false)]
        public List<string> AllowedDomainsForCORS { get; set; }
        /// <summary>
        /// Accepted range is 4 to 120 months. Null keeps the stored value.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(4, 120)]
        public uint? BrowserCacheTimeInMonths { get; set; }
        [Parameter(Mandatory = false)]
        public bool? UseClientIPDetectionService { get; set; }
        /// <summary>
        /// Must pass URL validation. An empty string would still be written, because UpdateObject
        /// only tests for null.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateURL]
        public string ClientIPPDetectionServiceURL { get; set; }
        [Parameter(Mandatory = false)]
        public DetectClientMode? DetectClientMode { get; set; }
        /// <summary>
        /// Accepted range is 15 to 120. Null keeps the current timeout.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(15, 120)]
        public uint? ClientDetectionTimeout { get; set; }
        [Parameter(Mandatory = false)]
        public bool? AllowCookieConsent { get; set; }
        [Parameter(Mandatory = false)]
        public bool? AllowEULA { get; set; }
        [Parameter(Mandatory = false)]
        public bool? AllowCEPOptIn { get; set; }

        #endregion
        #region WindowsClient
        /// <summary>
        /// Null keeps the company name; an empty string clears it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string CompanyName { get; set; }

        /// <summary>
        /// Null or empty leaves the application name unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ApplicationName { get; set; }

        /// <summary>
        /// Path to a .bmp file whose bytes are stored as base64 on the Windows client branding.
        /// Hidden from REST.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(new string[] { ".bmp" })]
        public string ConnectionBannerFile { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? ProgressBarColor { get; set; }

        /// <summary>
        /// Path to an .ico file, read and stored as base64 like the other file parameters. Hidden
        /// from REST.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(new string[] { ".ico" })]
        public string ApplicationIconFile { get; set; }

        [Parameter(Mandatory = false)]
        public bool? WindowsClientOverridePostLogonMessage { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 500)]
        public string WindowsClientPostLogonMessage { get; set; }

        /// <summary>
        /// MenuItem and Command are null-checked only, so an empty string clears the stored custom
        /// menu entry or command.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string MenuItem { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Command { get; set; }

        /// <summary>
        /// Although grouped with the Windows client settings, this is written to the theme's
        /// top-level AllowTunneling field.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AllowTunneling { get; set; }

        [Parameter(Mandatory = false)]
        public ClientPublicIPDetectMode? ClientPublicIPDetectMode { get; set; }

        /// <summary>
        /// Null or empty leaves the custom detection URL unchanged, so it cannot be cleared here.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string ClientPublicIPCustomURL { get; set; }
        #endregion
        /// <summary>
        /// Mutates the given model in place and returns true once every supplied setting has been
        /// applied. The nested sections UserPortal, WindowsClient and ClientPublicIPDetection, and
        /// each InputPrompt language entry, are dereferenced without null checks, so the model must
        /// arrive with all of them populated.
        /// </summary>
        public override bool UpdateObject(Theme model)
        {
            // A null model is reported with false rather than an exception, and nothing is
            // changed.
            if (model == null)
                return false;

            if (!string.IsNullOrEmpty(NewName))
            {
                // The check compares the model's current name with "<Default>", ignoring case, so
                // "<default>" also matches. The default theme can therefore never be renamed, even
                // though its other fields can still be updated.
                if (string.Compare("<Default>", model.Name, true) == 0)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_DEFAULT_THEME_NAME_CANNOT_BE_UPDATED);

                model.Name = NewName;
            }
            
            // Only null skips the assignment, which lets callers clear the description by passing
            // an empty string.
            if (Description != null)
                model.Description = Description;

            // The ?? pattern keeps the stored value when the parameter is null. With MFAId null
            // and model.MFAId 7 the result stays 7; with MFAId 3 it becomes 3.
            model.MFAId = MFAId ?? model.MFAId;
            model.Enabled = Enabled ?? model.Enabled;

            // Domain is applied before the override check below. A call that supplies both Domain
            // and OverrideAuthenticationDomain therefore passes the check even when the model had
            // no domain before.
            if (!string.IsNullOrEmpty(Domain))
                model.Domain = Domain;
            if (OverrideAuthenticationDomain.HasValue)
            {
                // if user want to update OverrideAuthenticationDomain, then Domain should be supplied with some existing or some value
                if (string.IsNullOrEmpty(model.Domain))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_OVERRIDE_AUTHENTICATION);

                model.OverrideAuthenticationDomain = OverrideAuthenticationDomain.Value;
            }


            // Same keep-unless-supplied rule as the other nullable flags.
            model.GroupEnabled = GroupEnabled ?? model.GroupEnabled;

            if (PostLogonMessage != null)
                model.PostLogonMessage = PostLogonMessage;

            #region UserPortal
            // From here the UserPortal section is filled. Its sub-objects (Url, Branding, Color,
            // LanguageBar, Message, InputPrompt, Gateway, LegalPolicies) are each written field by
            // field.
            if (!string.IsNullOrEmpty(LoginPageURLPath))
                model.UserPortal.Url.LoginPageURLPath = (LoginPageURLPath);

            model.UserPortal.Url.ShowDownloadURL = ShowDownloadURL ?? model.UserPortal.Url.ShowDownloadURL;
            if (OverrideWindowsClientDownloadURL != null)
                model.UserPortal.Url.OverrideWindowsClientDownloadURL = OverrideWindowsClientDownloadURL;
            if (WebpageTitle != null)
                model.UserPortal.Branding.WebpageTitle = WebpageTitle;
            if (!string.IsNullOrEmpty(LoginTo))
                model.UserPortal.Branding.LoginTo = LoginTo;
            // A non-null path is always read from disk. A missing or unreadable file throws from
            // GetBase64DataString, and fields already assigned earlier in this call stay changed
            // on the model.
            if (CompanyLogoFile != null)
                model.UserPortal.Branding.CompanyLogo = GetBase64DataString(CompanyLogoFile);
            // An empty path gives an empty string from GetBase64DataString, which clears the
            // stored favicon.
            if (FaviconIconFile != null)
                model.UserPortal.Branding.FaviconIcon = GetBase64DataString(FaviconIconFile);
            // Colour and work-area settings all use ??, so each is replaced only when its nullable
            // parameter has a value.
            model.UserPortal.Color.HeaderOptions = HeaderOptions ?? model.UserPortal.Color.HeaderOptions;
            model.UserPortal.Color.WorkAreaImage = WorkAreaImage ?? model.UserPortal.Color.WorkAreaImage;
            model.UserPortal.Color.CustomWorkAreaImageType = CustomWorkAreaImageType ?? model.UserPortal.Color.CustomWorkAreaImageType;
            if (CustomWorkAreaImageURL != null)
                model.UserPortal.Color.CustomWorkAreaImageURL = CustomWorkAreaImageURL;
            model.UserPortal.Color.CustomWorkAreaImageId = CustomWorkAreaImageId ?? model.UserPortal.Color.CustomWorkAreaImageId;
            model.UserPortal.Color.CustomWorkAreaImageFit = CustomWorkAreaImageFit ?? model.UserPortal.Color.CustomWorkAreaImageFit;
            model.UserPortal.Color.HeaderBackgroundColor = HeaderBackgroundColor ?? model.UserPortal.Color.HeaderBackgroundColor;
            model.UserPortal.Color.WorkAreaBackgroundColor = WorkAreaBackgroundColor ?? model.UserPortal.Color.WorkAreaBackgroundColor;
            model.UserPortal.Color.WorkAreaTextColor = WorkAreaTextColor ?? model.UserPortal.Color.WorkAreaTextColor;
            model.UserPortal.Color.ButtonsBackgroundColor = ButtonsBackgroundColor ?? model.UserPortal.Color.ButtonsBackgroundColor;
            model.UserPortal.Color.ButtonsTextColor = ButtonsTextColor ?? model.UserPortal.Color.ButtonsTextColor;

            // Each language flag is merged on its own. Enabling one language, for example, leaves
            // every other language's flag as it was.
            model.UserPortal.LanguageBar.Default = LanguageBar_Default ?? model.UserPortal.LanguageBar.Default;
            model.UserPortal.LanguageBar.de_DE = LanguageBar_de_DE ?? model.UserPortal.LanguageBar.de_DE;
            model.UserPortal.LanguageBar.en_US = LanguageBar_en_US ?? model.UserPortal.LanguageBar.en_US;
            model.UserPortal.LanguageBar.es_ES = LanguageBar_es_ES ?? model.UserPortal.LanguageBar.es_ES;
            model.UserPortal.LanguageBar.fr_FR = LanguageBar_fr_FR ?? model.UserPortal.LanguageBar.fr_FR;
            model.UserPortal.LanguageBar.it_IT = LanguageBar_it_IT ?? model.UserPortal.LanguageBar.it_IT;
            model.UserPortal.LanguageBar.ja_JP = LanguageBar_ja_JP ?? model.UserPortal.LanguageBar.ja_JP;
            model.UserPortal.LanguageBar.ko_KR = LanguageBar_ko_KR ?? model.UserPortal.LanguageBar.ko_KR;
            model.UserPortal.LanguageBar.nl_NL = LanguageBar_nl_NL ?? model.UserPortal.LanguageBar.nl_NL;
            model.UserPortal.LanguageBar.pt_BR = LanguageBar_pt_BR ?? model.UserPortal.LanguageBar.pt_BR;
            model.UserPortal.LanguageBar.zh_CN = LanguageBar_zh_CN ?? model.UserPortal.LanguageBar.zh_CN;
            model.UserPortal.LanguageBar.zh_TW = LanguageBar_zh_TW ?? model.UserPortal.LanguageBar.zh_TW;

            // Message strings use null checks, so empty strings clear them, while
            // OverridePostLogonMessage follows the nullable rule.
            if (UserPortalPostLogonMessage != null)
                model.UserPortal.Message.UserPortalPostLogonMessage = UserPortalPostLogonMessage;
            model.UserPortal.Message.OverridePostLogonMessage = OverridePostLogonMessage ?? model.UserPortal.Message.OverridePostLogonMessage;
            if (PreLogonMessage != null)
                model.UserPortal.Message.PreLogonMessage = PreLogonMessage;

            // Each hint is written only when non-empty. Updating the de_DE login hint touches only
            // that entry, and no other language or the password hint.
            if (!string.IsNullOrEmpty(LoginHint_de_DE))
                model.UserPortal.InputPrompt.de_DE.LoginHint = LoginHint_de_DE;
            if (!string.IsNullOrEmpty(PasswordHint_de_DE))
                model.UserPortal.InputPrompt.de_DE.PasswordHint = PasswordHint_de_DE;
            if (!string.IsNullOrEmpty(LoginHint_en_US))
                model.UserPortal.InputPrompt.en_US.LoginHint = LoginHint_en_US;
            if (!string.IsNullOrEmpty(PasswordHint_en_US))
                model.UserPortal.InputPrompt.en_US.PasswordHint = PasswordHint_en_US;
            if (!string.IsNullOrEmpty(LoginHint_es_ES))
                model.UserPortal.InputPrompt.es_ES.LoginHint = LoginHint_es_ES;
            if (!string.IsNullOrEmpty(PasswordHint_es_ES))
                model.UserPortal.InputPrompt.es_ES.PasswordHint = PasswordHint_es_ES;
            if (!string.IsNullOrEmpty(LoginHint_fr_FR))
                model.UserPortal.InputPrompt.fr_FR.LoginHint = LoginHint_fr_FR;
            if (!string.IsNullOrEmpty(PasswordHint_fr_FR))
                model.UserPortal.InputPrompt.fr_FR.PasswordHint = PasswordHint_fr_FR;
            if (!string.IsNullOrEmpty(LoginHint_it_IT))
                model.UserPortal.InputPrompt.it_IT.LoginHint = LoginHint_it_IT;
            if (!string.IsNullOrEmpty(PasswordHint_it_IT))
                model.UserPortal.InputPrompt.it_IT.PasswordHint = PasswordHint_it_IT;
            if (!string.IsNullOrEmpty(LoginHint_ja_JP))
                model.UserPortal.InputPrompt.ja_JP.LoginHint = LoginHint_ja_JP;
            if (!string.IsNullOrEmpty(PasswordHint_ja_JP))
                model.UserPortal.InputPrompt.ja_JP.PasswordHint = PasswordHint_ja_JP;
            if (!string.IsNullOrEmpty(LoginHint_ko_KR))
                model.UserPortal.InputPrompt.ko_KR.LoginHint = LoginHint_ko_KR;
            if (!string.IsNullOrEmpty(PasswordHint_ko_KR))
                model.UserPortal.InputPrompt.ko_KR.PasswordHint = PasswordHint_ko_KR;
            if (!string.IsNullOrEmpty(LoginHint_nl_NL))
                model.UserPortal.InputPrompt.nl_NL.LoginHint = LoginHint_nl_NL;
            if (!string.IsNullOrEmpty(PasswordHint_nl_NL))
                model.UserPortal.InputPrompt.nl_NL.PasswordHint = PasswordHint_nl_NL;
            if (!string.IsNullOrEmpty(LoginHint_pt_BR))
                model.UserPortal.InputPrompt.pt_BR.LoginHint = LoginHint_pt_BR;
            if (!string.IsNullOrEmpty(PasswordHint_pt_BR))
                model.UserPortal.InputPrompt.pt_BR.PasswordHint = PasswordHint_pt_BR;
            if (!string.IsNullOrEmpty(LoginHint_zh_CN))
                model.UserPortal.InputPrompt.zh_CN.LoginHint = LoginHint_zh_CN;
            if (!string.IsNullOrEmpty(PasswordHint_zh_CN))
                model.UserPortal.InputPrompt.zh_CN.PasswordHint = PasswordHint_zh_CN;
            if (!string.IsNullOrEmpty(LoginHint_zh_TW))
                model.UserPortal.InputPrompt.zh_TW.LoginHint = LoginHint_zh_TW;
            if (!string.IsNullOrEmpty(PasswordHint_zh_TW))
                model.UserPortal.InputPrompt.zh_TW.PasswordHint = PasswordHint_zh_TW;
            // Gateway settings are merged field by field. Nullable parameters keep stored values
            // when unset, and the two reference-typed ones below use null checks.
            model.UserPortal.Gateway.OverrideGatewaySettings = OverrideGatewaySettings ?? model.UserPortal.Gateway.OverrideGatewaySettings;
            model.UserPortal.Gateway.LaunchMethod = LaunchMethod ?? model.UserPortal.Gateway.LaunchMethod;
            model.UserPortal.Gateway.AllowLaunchMethod = AllowLaunchMethod ?? model.UserPortal.Gateway.AllowLaunchMethod;
            model.UserPortal.Gateway.AllowAppsInNewTab = AllowAppsInNewTab ?? model.UserPortal.Gateway.AllowAppsInNewTab;
            model.UserPortal.Gateway.Pre2000Cred = Pre2000Cred ?? model.UserPortal.Gateway.Pre2000Cred;
            model.UserPortal.Gateway.AllowEmbed = AllowEmbed ?? model.UserPortal.Gateway.AllowEmbed;
            model.UserPortal.Gateway.UseAutoKeyboardDetect = UseAutoKeyboardDetect ?? model.UserPortal.Gateway.UseAutoKeyboardDetect;
            model.UserPortal.Gateway.FileTransferMode = FileTransferMode ?? model.UserPortal.Gateway.FileTransferMode;
            model.UserPortal.Gateway.ClipboardDirection = ClipboardDirection ?? model.UserPortal.Gateway.ClipboardDirection;
            model.UserPortal.Gateway.AllowCORS = AllowCORS ?? model.UserPortal.Gateway.AllowCORS;
            // The list reference is assigned only when supplied. A null list keeps the stored
            // domains.
            if (AllowedDomainsForCORS !=null)
                model.UserPortal.Gateway.AllowedDomainsForCORS = AllowedDomainsForCORS;
            model.UserPortal.Gateway.BrowserCacheTimeInMonths = BrowserCacheTimeInMonths ?? model.UserPortal.Gateway.BrowserCacheTimeInMonths;
            model.UserPortal.Gateway.UseClientIPDetectionService = UseClientIPDetectionService ?? model.UserPortal.Gateway.UseClientIPDetectionService;
            // Null keeps the detection service URL; an empty string clears it.
            if (ClientIPPDetectionServiceURL != null)
                model.UserPortal.Gateway.ClientIPPDetectionServiceURL = ClientIPPDetectionServiceURL;
            model.UserPortal.Gateway.DetectClientMode = DetectClientMode ?? model.UserPortal.Gateway.DetectClientMode;
            model.UserPortal.Gateway.ClientDetectionTimeout = ClientDetectionTimeout ?? model.UserPortal.Gateway.ClientDetectionTimeout;

            // The legal policy flags follow the same nullable merge rule.
            model.UserPortal.LegalPolicies.AllowCookieConsent = AllowCookieConsent ?? model.UserPortal.LegalPolicies.AllowCookieConsent;
            model.UserPortal.LegalPolicies.AllowEULA = AllowEULA ?? model.UserPortal.LegalPolicies.AllowEULA;
            model.UserPortal.LegalPolicies.AllowCEPOptIn = AllowCEPOptIn ?? model.UserPortal.LegalPolicies.AllowCEPOptIn;
            #endregion UserPortal

            #region WindowsCient
            // The WindowsClient section starts here. CompanyName is null-checked, so empty clears
            // it, while ApplicationName just below ignores an empty string.
            if (CompanyName != null)
                model.WindowsClient.Branding.CompanyName = CompanyName;
            if (!string.IsNullOrEmpty(ApplicationName))
                model.WindowsClient.Branding.ApplicationName = ApplicationName;
            // Banner and icon files go through GetBase64DataString like the portal images, so the
            // same file-read failures apply.
            if (ConnectionBannerFile != null)
                model.WindowsClient.Branding.ConnectionBanner = GetBase64DataString(ConnectionBannerFile);
            model.WindowsClient.Branding.ProgressBarColor = ProgressBarColor ?? model.WindowsClient.Branding.ProgressBarColor;
            if (ApplicationIconFile != null)
                model.WindowsClient.Branding.ApplicationIcon = GetBase64DataString(ApplicationIconFile);
            // The override flag and the message are independent. Setting one does not change the
            // other.
            model.WindowsClient.Messages.WindowsClientOverridePostLogonMessage = WindowsClientOverridePostLogonMessage ?? model.WindowsClient.Messages.WindowsClientOverridePostLogonMessage;
            if (WindowsClientPostLogonMessage != null)
                model.WindowsClient.Messages.WindowsClientPostLogonMessage = WindowsClientPostLogonMessage;
            if (MenuItem != null)
                model.WindowsClient.CustomMenu.MenuItem = MenuItem;
            if (Command != null)
                model.WindowsClient.CustomMenu.Command = Command;
            // These last fields live on the theme itself and on ClientPublicIPDetection, not under
            // WindowsClient.
            model.AllowTunneling = AllowTunneling ?? model.AllowTunneling;
            model.ClientPublicIPDetection.DetectMode = ClientPublicIPDetectMode ?? model.ClientPublicIPDetection.DetectMode;
            // Null or empty leaves the custom URL unchanged.
            if (!string.IsNullOrEmpty(ClientPublicIPCustomURL))
                model.ClientPublicIPDetection.CustomURL = ClientPublicIPCustomURL;
            #endregion WindowsCient

            // True means the merge finished. It does not signal whether any field actually
            // changed.
            return true;
        }
        /// <summary>
        /// Turns a file path into the base64 text of the file's bytes. Callers pass it only
        /// non-null paths, so the empty check below is what lets an empty path clear an image.
        /// </summary>
        private string GetBase64DataString(string filePath)
        {
            // An empty path returns an empty string without touching the file system. The caller
            // then stores "" in place of the image.
            if (string.IsNullOrEmpty(filePath))
                return "";
            // Environment variables in the path are expanded before reading, so a value written as
            // %TEMP%\logo.png resolves to the current temp folder.
            filePath = Environment.ExpandEnvironmentVariables(filePath);
            // Reads the whole file into memory in one call. A missing file, a bad path or denied
            // access throws here and the exception reaches the caller.
            byte[] imageArray = System.IO.File.ReadAllBytes(filePath);
            // Base64 output is about four-thirds the input size: every 3 bytes become 4
            // characters, so a 300-byte image yields a 400-character string.
            string base64ImageRepresentation = Convert.ToBase64String(imageArray);

            return base64ImageRepresentation;
        }
    }
}
