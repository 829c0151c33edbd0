/*
 * Collects the optional parameters of a PowerShell command that edits one client rule, and merges
 * them into an existing ClientRules object. Every setting is a nullable value or a reference, so a
 * parameter the caller leaves out stays null and the stored value is kept. UpdateObject first
 * writes the rule-level fields. It then hands the four sections of model.ClientPolicy to
 * UpdateSession, UpdateClientOptions, UpdateControlSettings and UpdateRedirection in that order,
 * and returns the base class result. UpdateSession also throws when the merged default-printer
 * settings disagree with each other. UpdateControlSettings derives one value: a stored or supplied
 * DontSaveUsername of true forces DontSavePwds on.
 */
using System;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions.Advanced;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ControlSettings;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Experience;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display;
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Printing;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    /// <summary>
    /// Command parameters for editing a client rule. Each property is nullable or a reference type,
    /// and the update helpers read null as "keep the stored setting". Boolean settings are bool?
    /// rather than switch parameters, so a caller must pass an explicit $true or $false. An
    /// explicit $false is applied, while an omitted parameter is not.
    /// </summary>
    public class SetClientPolicyProcModel : BaseSetClientPolicyProcModel
    {
        #region BasicSetting

        /// <summary>
        /// Applied only when non-empty, so an empty string cannot give the rule a blank name; an
        /// empty value simply keeps the current name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        /// <summary>
        /// Rule-level on/off flag, written straight to model.Enabled. It is separate from the many
        /// section-level Enabled flags below, each of which is merged into its own section and is
        /// not changed by this one.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Unlike NewName, this is applied whenever it is non-null, so passing an empty string
        /// clears the existing description.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// The bounds 0 to uint.MaxValue cover the whole uint range, so this attribute rejects no
        /// uint value. When supplied, the value is copied to model.Order unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? Order { get; set; }

        #endregion

        #region Session

        #region Primary and Secondary Connections

        /// <summary>
        /// Merged into session.PrimaryConnection.Enabled. The following primary-connection
        /// parameters are merged into the same object whether this flag is true, false or omitted.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? PrimaryConnectionEnabled { get; set; }

        /// <summary>
        /// Written to PrimaryConnection.Name only when non-empty, so this command cannot set the
        /// connection name to an empty string.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ConnectionName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AutoLogin { get; set; }

        /// <summary>
        /// An enum merged with ?? into PrimaryConnection.AuthenticationType; no other parameter is
        /// checked against the chosen type.
        /// </summary>
        [Parameter(Mandatory = false)]
        public AuthType? AuthenticationType { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SavePassword { get; set; }

        /// <summary>
        /// Follows the same non-empty rule as ConnectionName: an empty string leaves the stored
        /// domain in place.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Domain { get; set; }

        /// <summary>
        /// The only secondary-connection setting here; it is merged into
        /// session.SecondaryConnections.Enabled.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? SecondaryConnectionsEnabled { get; set; }

        #endregion

        #region Automatic Reconnect

        /// <summary>
        /// Maps to Reconnection.EnableReconnection, while ReconnectionEnabled below maps to
        /// Reconnection.Enabled. The names cross over, so keep this pairing in UpdateSession when
        /// renaming either one.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ReconnectIfDropped { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReconnectionEnabled { get; set; }

        /// <summary>
        /// This ValidateRange is used without arguments, so its bounds come from that attribute
        /// itself. The value is then merged unchanged into Reconnection.ConnectionRetries.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ConnectionRetries { get; set; }

        /// <summary>
        /// One of two banner-delay parameters. This one feeds Reconnection.ConnectionBannerDelay,
        /// and ConnectionAdvancedSettConnectionBannerDelay feeds the advanced-settings section, so
        /// each section keeps its own delay.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ReconnectionConnectionBannerDelay { get; set; }

        #endregion

        #region Computer Name

        [Parameter(Mandatory = false)]
        public bool? ComputerNameEnabled { get; set; }

        /// <summary>
        /// Only a non-empty string replaces ComputerName.OverrideComputerName; this command offers
        /// no way to reset it to empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string OverrideComputerName { get; set; }

        #endregion

        #region Connection Advanced Settings

        /// <summary>
        /// Merged into session.ConnectionAdvancedSettings.Enabled; the three timing values after it
        /// go into the same section.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ConnectionAdvancedSettEnabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ConnectionTimeout { get; set; }

        /// <summary>
        /// Feeds ConnectionAdvancedSettings.ConnectionBannerDelay, independent of
        /// ReconnectionConnectionBannerDelay above.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ConnectionAdvancedSettConnectionBannerDelay { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ShowDesktopTimeout { get; set; }

        #endregion

        #region Web Authentication Settings

        /// <summary>
        /// The three web-authentication flags are merged independently into
        /// session.WebAuthentication.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? WebAuthenticationEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DefaultOsBrowser { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OpenBrowserOnLogout { get; set; }

        #endregion

        #region Multi Factor Authentication Settings

        /// <summary>
        /// Merged into session.MultiFactorAuthentication together with RememberLastUsedMethod.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? MultiFactorAuthenticationEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RememberLastUsedMethod { get; set; }

        #endregion

        #region Session Pre-Launch

        [Parameter(Mandatory = false)]
        public bool? SessionPreLaunchEnabled { get; set; }

        /// <summary>
        /// Enum merged with ?? into SessionPreLaunch.PreLaunchMode; an omitted value keeps the
        /// stored mode.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SessionMode? PreLaunchMode { get; set; }

        /// <summary>
        /// Although declared under pre-launch, this flag and UseLocalHostProxyIP are written to
        /// session.LocalProxyAddress, a separate section with its own Enabled flag.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? LocalProxyAddressEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseLocalHostProxyIP { get; set; }

        /// <summary>
        /// A non-null array replaces the whole stored exclusion list through ToList, which builds a
        /// new list. An empty array therefore clears the list, and there is no per-entry add or
        /// remove.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] PreLaunchExclude { get; set; }

        #endregion

        #region Browser

        [Parameter(Mandatory = false)]
        public bool? BrowserEnabled { get; set; }

        /// <summary>
        /// Merged into session.Browser.BrowserOpenIn next to BrowserEnabled.
        /// </summary>
        [Parameter(Mandatory = false)]
        public OpenApplicationsIn? BrowserOpenIn { get; set; }

        #endregion

        #region Desktop Options

        [Parameter(Mandatory = false)]
        public bool? DesktopOptionsEnabled { get; set; }

        /// <summary>
        /// SmartSizing, EmbedDesktop, SpanDesktops and FullScreenBar are merged into
        /// session.DesktopOptions only after the printing checks in UpdateSession pass.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SmartSizing? SmartSizing { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EmbedDesktop { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SpanDesktops { get; set; }

        [Parameter(Mandatory = false)]
        public ConnectionBar? FullScreenBar { get; set; }

        #endregion

        #region Multi Monitor

        [Parameter(Mandatory = false)]
        public bool? MultiMonitorEnabled { get; set; }

        /// <summary>
        /// Applied with an explicit null check and cast rather than ??, which has the same effect:
        /// an omitted value keeps the stored configuration.
        /// </summary>
        [Parameter(Mandatory = false)]
        public DisplayConfig? DisplayConfig { get; set; }

        #endregion

        #region Published Applications

        [Parameter(Mandatory = false)]
        public bool? PublishedApplicationsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UsePrimaryMonitor { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseDynamicDesktopResizing { get; set; }

        /// <summary>
        /// Merged into session.PublishedApplications.ZOrderMode alongside the two monitor flags
        /// above.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ZOrderMode? ZOrderMode { get; set; }

        #endregion

        #region Settings

        [Parameter(Mandatory = false)]
        public bool? SettingsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public SettingsColorDepth? ColorDepths { get; set; }

        /// <summary>
        /// Merged into session.Settings next to ColorDepths and SettingsEnabled.
        /// </summary>
        [Parameter(Mandatory = false)]
        public AccelerationMode? GraphicsAcceleration { get; set; }

        #endregion

        #region Printing

        /// <summary>
        /// Session printing parameters. After merging, these are checked as a group in
        /// UpdateSession together with DefaultPrinter, DefaultPrinterTech and PrinterPreference,
        /// which are declared under Client Options.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? PrintingEnabled { get; set; }

        /// <summary>
        /// After merging, this redirect technology decides which DefaultPrinterTech values are
        /// accepted when DefaultPrinter is "&lt;defaultlocalprinter&gt;".
        /// </summary>
        [Parameter(Mandatory = false)]
        public PrintingTechnologyUse? RedirectPrinterTech { get; set; }

        [Parameter(Mandatory = false)]
        public UniversalPrinting? RedirectPrinters { get; set; }

        /// <summary>
        /// Replaces the whole list in the same way as PreLaunchExclude. The merged list is also
        /// what the specific-printer check in UpdateSession searches for DefaultPrinter.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] RedirectPrintersList { get; set; }
        #endregion
        #endregion

        #region Client Experience

        #region Scanning

        [Parameter(Mandatory = false)]
        public bool? ScanningEnabled { get; set; }

        /// <summary>
        /// ScanTech and ScanRedirect are merged with ?? into session.Scanning, independent of the
        /// device lists below.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ScanningTechnologyUse? ScanTech { get; set; }

        [Parameter(Mandatory = false)]
        public RedirectScanner? ScanRedirect { get; set; }

        /// <summary>
        /// The TWAIN and WIA lists are replaced independently. Passing only one leaves the other as
        /// stored, and an empty array empties the list it targets.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] ScanListTwain { get; set; }

        [Parameter(Mandatory = false)]
        public string[] ScanListWia { get; set; }

        #endregion

        #region Audio

        [Parameter(Mandatory = false)]
        public bool? AudioEnabled { get; set; }

        /// <summary>
        /// AudioModes, AudioQuality and AudioRec are merged independently into session.Audio.
        /// </summary>
        [Parameter(Mandatory = false)]
        public AudioMode? AudioModes { get; set; }

        [Parameter(Mandatory = false)]
        public AudioQuality? AudioQuality { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AudioRec { get; set; }

        #endregion

        #region Keyboard

        [Parameter(Mandatory = false)]
        public bool? KeyboardEnabled { get; set; }

        /// <summary>
        /// Merged into session.Keyboard along with the two keyboard flags that follow.
        /// </summary>
        [Parameter(Mandatory = false)]
        public KeyboardType? KeyboardWindow { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SendUnicodeChars { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RedirectRemoteKeyboardInput { get; set; }

        #endregion

        #region Clipboard

        [Parameter(Mandatory = false)]
        public bool? ClipboardEnabled { get; set; }

        /// <summary>
        /// Each clipboard direction is a separate ClipboardFormats value, so one direction can be
        /// changed without touching the other.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ClipboardFormats? AllowClipboardClientToServerRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public ClipboardFormats? AllowClipboardServerToClientRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClipboardHistory { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowSyncClipboardContent { get; set; }

        #endregion

        #region Devices(Plug and Play Devices)

        [Parameter(Mandatory = false)]
        public bool? DevicesEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RedirectDevices { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DynamicDevices { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseAllDevices { get; set; }

        /// <summary>
        /// Replaces Devices.RedirectToDevices whole when non-null. UseAllDevices is merged
        /// separately, and this code does not reconcile the two.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] RedirectToDevices { get; set; }

        #endregion

        #region Disk Drivers

        [Parameter(Mandatory = false)]
        public bool? DiskDrivesEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RedirectDrives { get; set; }

        /// <summary>
        /// Merged into DiskDrives.RedirectReadonlyDrives. UpdateSession writes it after
        /// UseAllDrives, but none of these assignments reads another, so their order has no effect.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? RedirectReadonlyDrives { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DynamicDrives { get; set; }

        /// <summary>
        /// Whole-list replacement for DiskDrives.RedirectToDrives, with the same empty-array-clears
        /// behaviour as the other lists.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] RedirectToDrives { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseAllDrives { get; set; }

        /// <summary>
        /// Enum merged into DiskDrives.DriveCacheMode.
        /// </summary>
        [Parameter(Mandatory = false)]
        public DriveCacheMode? DriveCacheMode { get; set; }

        #endregion

        #region Audio/video Playback

        [Parameter(Mandatory = false)]
        public bool? AVDMultimediaRedirEnabled { get; set; }

        /// <summary>
        /// Written to session.AVDMultimediaRedirection.AVDMultimediaRedir;
        /// AVDMultimediaRedirEnabled sets that section's Enabled flag.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AVDMultimediaRedir { get; set; }

        #endregion

        #region File Transfer

        [Parameter(Mandatory = false)]
        public bool? FileTransferEnabled { get; set; }

        /// <summary>
        /// Like DisplayConfig, this is applied by an explicit null check and cast; omitting it
        /// keeps the stored mode.
        /// </summary>
        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }

        #endregion

        #region WebAuthn

        [Parameter(Mandatory = false)]
        public bool? WebAuthnEnabled { get; set; }

        /// <summary>
        /// WebAuthn, Location, Ports, SmartCards and touch input each pair an Enabled flag with one
        /// redirect flag, merged into their own session sections.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? RedirectWebAuthn { get; set; }

        #endregion

        #region Location

        [Parameter(Mandatory = false)]
        public bool? LocationEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RedirectLocation { get; set; }

        #endregion

        #region Ports

        [Parameter(Mandatory = false)]
        public bool? PortsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RedirectCOMPorts { get; set; }

        #endregion

        #region Smart Cards

        [Parameter(Mandatory = false)]
        public bool? SmartCardsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RedirectSmartCards { get; set; }

        #endregion

        #region Touch Input

        [Parameter(Mandatory = false)]
        public bool? WindowsTouchInputEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TouchInput { get; set; }

        #endregion

        #region Video Capture Devices

        [Parameter(Mandatory = false)]
        public bool? VideoCaptureDevicesEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableCameras { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DynamicCameras { get; set; }

        /// <summary>
        /// Merged into VideoCaptureDevices.VideoCaptureUseAllDevices, independent of the camera ID
        /// list.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? VideoCaptureUseAllDevices { get; set; }

        /// <summary>
        /// Written to VideoCaptureDevices.CamerasIDs, which differs in capitalisation, as a new
        /// list that replaces any stored IDs. An empty array clears them.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] CamerasIds { get; set; }
        #endregion
        #endregion

        #region Client Experience

        #region Performance

        [Parameter(Mandatory = false)]
        public bool? PerformanceEnabled { get; set; }

        /// <summary>
        /// NetType and the visual-effect flags below are merged one by one into
        /// session.Performance. Choosing a network type here does not change the individual flags.
        /// </summary>
        [Parameter(Mandatory = false)]
        public NetworkType? NetType { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DesktopBackground { get; set; }

        [Parameter(Mandatory = false)]
        public bool? FontSmoothing { get; set; }

        [Parameter(Mandatory = false)]
        public bool? WindowMenuAnimation { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DesktopComposition { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Themes { get; set; }

        [Parameter(Mandatory = false)]
        public bool? BitmapCaching { get; set; }

        [Parameter(Mandatory = false)]
        public bool? MoveSizeFullDrag { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ShowContent { get; set; }

        #endregion

        #region Compression

        [Parameter(Mandatory = false)]
        public bool? CompressionEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Compress { get; set; }

        /// <summary>
        /// ScanningCompression and PrintingCompression share the CompressionType enum but are
        /// merged independently into session.Compression.
        /// </summary>
        [Parameter(Mandatory = false)]
        public CompressionType? ScanningCompression { get; set; }

        [Parameter(Mandatory = false)]
        public CompressionType? PrintingCompression { get; set; }

        #endregion

        #region Network Connection

        [Parameter(Mandatory = false)]
        public bool? NetworkEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseProxyServer { get; set; }

        [Parameter(Mandatory = false)]
        public ProxyType? ProxyType { get; set; }

        /// <summary>
        /// ProxyHost and ProxyUsername are applied only when non-empty, so neither can be blanked
        /// here. ProxyPort and the proxy flags are merged with ??, so an explicit false is applied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ProxyHost { get; set; }

        /// <summary>
        /// The bounds come from the argument-less ValidateRange attribute; the value is stored in
        /// session.Network.ProxyPort unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ProxyPort { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ProxyAuthentication { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ProxyUseLogonCredentials { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ProxyUsername { get; set; }

        #endregion
        #endregion

        #region Client Options

        #region Server Authentication

        /// <summary>
        /// Although grouped under Client Options, server authentication is written to
        /// session.ServerAuthentication inside UpdateSession, not to the clientOptions object.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ServerAuthenticationEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public IfAuthenticationFail? SessionAuthFailureAction { get; set; }

        #endregion

        #region Advanced RDP Settings

        /// <summary>
        /// The advanced RDP settings from here to DisableRUDP are written to
        /// session.AdvancedSettings in UpdateSession.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AdvancedSettingsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseClientColors { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseClientSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? CreateShrtCut { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RegisterExt { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UrlRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? MailRedirection { get; set; }

        [Parameter(Mandatory = false)]
        public bool? CredAlwaysAsk { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowSrvCmd { get; set; }

        [Parameter(Mandatory = false)]
        public bool? PromptSrvCmd { get; set; }

        [Parameter(Mandatory = false)]
        public bool? CredSSP { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RedirPOS { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Pre2000Cred { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DisableRUDP { get; set; }

        /// <summary>
        /// Merged into session.Printing.DefaultPrintingSettings. It is applied whenever it is
        /// non-null, so an empty string is stored as empty. That empty value then fails the
        /// printing check unless DefaultPrinterTech ends up as None.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string DefaultPrinter { get; set; }

        /// <summary>
        /// Must agree with DefaultPrinter and RedirectPrinterTech after merging. None is required
        /// when DefaultPrinter is empty. With "&lt;defaultlocalprinter&gt;", it must fit the
        /// redirect technology, as checked in UpdateSession.
        /// </summary>
        [Parameter(Mandatory = false)]
        public PrintingTechnologyUse? DefaultPrinterTech { get; set; }

        /// <summary>
        /// Has no range attribute, so any uint is accepted and merged into
        /// DefaultPrintingSettings.ForceTime.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint? ForceTime { get; set; }

        [Parameter(Mandatory = false)]
        public bool? MatchExactPrinterName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UpdateRemoteDefPrinter { get; set; }

        /// <summary>
        /// DataFormat and PrinterPreference are merged into session.Printing.PrintingOptions rather
        /// than DefaultPrintingSettings.
        /// </summary>
        [Parameter(Mandatory = false)]
        public PrintingDataFormat? DataFormat { get; set; }

        /// <summary>
        /// Choosing ClientPrefSpecificPrinters turns on an extra check in UpdateSession. A
        /// DefaultPrinter found in the redirect list must then use RasUniversalPrintingTechnology.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ClientPrinterPreference? PrinterPreference { get; set; }

        /// <summary>
        /// Stored in PrintingOptions.SpecificPreferredPrinter only when non-empty. It is not
        /// cross-checked against the redirect list.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SpecificPreferredPrinter { get; set; }

        #endregion

        #region Appearance Options

        /// <summary>
        /// Top-level switch for clientOptions.Enabled. Each group below has its own Enabled flag,
        /// merged separately, which this flag does not change.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ClientOptionsEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ClientOptionsAppearanceEnabled { get; set; }

        /// <summary>
        /// UIType and PromptSwitchToModern are merged into clientOptions.Appearance independently.
        /// </summary>
        [Parameter(Mandatory = false)]
        public UIType? UIType { get; set; }

        [Parameter(Mandatory = false)]
        public bool? PromptSwitchToModern { get; set; }

        #endregion

        #region Connection Options

        [Parameter(Mandatory = false)]
        public bool? ClientOptionsConnEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public ConnectionBannerType? ConnectionBannerType { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AutoRefreshFarms { get; set; }

        /// <summary>
        /// Merged unchanged into Connection.AutoRefreshTime_Mins; its bounds come from the
        /// argument-less ValidateRange attribute, and it does not depend on AutoRefreshFarms.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? AutoRefreshTime_Mins { get; set; }

        [Parameter(Mandatory = false)]
        public WhenAllSessionClosedAction? WhenAllSessionClosedAction { get; set; }

        #endregion

        #region Check for update

        [Parameter(Mandatory = false)]
        public bool? ClientOptionsUpdateEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? CheckForUpdateOnLaunch { get; set; }

        /// <summary>
        /// Both update URLs are stored only when non-empty. Beyond ValidateLength, this code does
        /// not parse or check them as URLs.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string UpdateClientXmlUrl { get; set; }

        [Parameter(Mandatory = false)]
        public AVDClientType? UpdateAVDClientType { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string UpdateAVDClientXMLURL { get; set; }
        #endregion

        #region PC Keyboard Pass-Through

        [Parameter(Mandatory = false)]
        public bool? ClientOptionsPCKeyboardEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ForcePCKeybd { get; set; }

        /// <summary>
        /// Merged into clientOptions.PCKeyboard.PCKeybd independently of ForcePCKeybd.
        /// </summary>
        [Parameter(Mandatory = false)]
        public KeyboardLayout? PCKeybd { get; set; }
        #endregion

        #region Keyboard Mappings (macOS)

        [Parameter(Mandatory = false)]
        public bool? ClientOptionsMacOSKeyboardMappingsEnabled { get; set; }

        /// <summary>
        /// Each of the eight macOS modifier keys is merged on its own, so one key can be remapped
        /// without touching the others.
        /// </summary>
        [Parameter(Mandatory = false)]
        public MacOSKeyboardMapping? KybdMapLeftCmd { get; set; }

        [Parameter(Mandatory = false)]
        public MacOSKeyboardMapping? KybdMapLeftCtrl { get; set; }

        [Parameter(Mandatory = false)]
        public MacOSKeyboardMapping? KybdMapLeftOption { get; set; }

        [Parameter(Mandatory = false)]
        public MacOSKeyboardMapping? KybdMapLeftShift { get; set; }

        [Parameter(Mandatory = false)]
        public MacOSKeyboardMapping? KybdMapRightCmd { get; set; }

        [Parameter(Mandatory = false)]
        public MacOSKeyboardMapping? KybdMapRightCtrl { get; set; }

        [Parameter(Mandatory = false)]
        public MacOSKeyboardMapping? KybdMapRightOption { get; set; }

        [Parameter(Mandatory = false)]
        public MacOSKeyboardMapping? KybdMapRightShift { get; set; }
        #endregion

        #region Single Sign On

        [Parameter(Mandatory = false)]
        public bool? SSOEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ForceThirdPartySSO { get; set; }

        /// <summary>
        /// Stored as the given string when non-empty; this code does not parse it as a GUID.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SSOProvGUID { get; set; }

        #endregion

        #region Logging to file

        [Parameter(Mandatory = false)]
        public bool? LoggingEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public LogLevelsType? LogLevel { get; set; }

        /// <summary>
        /// Merged with ?? into Logging.LoggingStartDateTime. The DateTime is stored as passed, with
        /// no conversion in this code.
        /// </summary>
        [Parameter(Mandatory = false)]
        public DateTime? LoggingStartDateTime { get; set; }

        /// <summary>
        /// Max value 2592000 (30days)
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 2592000)]
        public uint? LoggingDuration { get; set; }

        /// <summary>
        /// AllowViewLog and AllowClearLog are plain flags merged into clientOptions.Logging
        /// alongside LogLevel.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AllowViewLog { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClearLog { get; set; }

        #endregion

        #region Advanced Settings

        /// <summary>
        /// Sets clientOptions.Advanced.Enabled. The Global, Language, Printing, WindowsClient,
        /// RemoteFxUsbRedirection and CustomerExperienceProgram subsections each have their own
        /// Enabled flag and parameter.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ClientOptionsAdvancedEnabled { get; set; }

        /// <summary>
        /// GlobalEnabled through RefreshConnectionOnAppLaunch all land in
        /// clientOptions.Advanced.Global.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? GlobalEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ShowFolders { get; set; }

        [Parameter(Mandatory = false)]
        public bool? MinimizeToTrayOnClose { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SSLNoWarning { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SwapMouse { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DPIAware { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AutoAddFarm { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DontPromptAutoAddFarm { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SuppErrMsgs { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ClearCookies { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TurnOffUDPOnClient { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RefreshConnectionOnAppLaunch { get; set; }

        /// <summary>
        /// LanguageEnabled and Lang go into Advanced.Language, a subsection separate from Global
        /// even though they share this region.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? LanguageEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public LanguageType? Lang { get; set; }

        #endregion

        #region Printing

        /// <summary>
        /// These flags go to clientOptions.Advanced.Printing, a different object from
        /// session.Printing, which PrintingEnabled controls.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ClientOptionsPrintingEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? PrintInstallFonts { get; set; }

        [Parameter(Mandatory = false)]
        public bool? PrintRawSupport { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowEMFRasterization { get; set; }
        [Parameter(Mandatory = false)]
        [Obsolete("This setting is no longer editable as the option is now " +
                                      "permanently enabled.", false)]
        public bool? PrintUseCache { get; set; }
        [Parameter(Mandatory = false)]
        [Obsolete("This setting is no longer editable as the option is now " +
                                      "permanently enabled.", false)]
        public bool? PrintRefreshCache { get; set; }

        /// <summary>
        /// Merged into Advanced.Printing.DynamicPrinterRedir, next to PrintUseFontsCache.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? DynamicPrinterRedir { get; set; }
        
        [Parameter(Mandatory = false)]
        public bool? PrintUseFontsCache { get; set; }

        #endregion

        #region Windows Client (for thin clients)

        /// <summary>
        /// WindowsClientEnabled, AutoHide and AutoLaunch go to Advanced.WindowsClient. AutoHide is
        /// written to a property spelled Autohide.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? WindowsClientEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AutoHide { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AutoLaunch { get; set; }
        #endregion

        #region Remote FX USB Redirection

        [Parameter(Mandatory = false)]
        public bool? RemoteFxUsbRedirEnabled { get; set; }

        /// <summary>
        /// Written to Advanced.RemoteFxUsbRedirection.RemoteFXUSBRedir; RemoteFxUsbRedirEnabled
        /// sets that subsection's Enabled flag.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? RemoteFXUSBRedir { get; set; }

        #endregion

        #region CEP

        /// <summary>
        /// Feeds Advanced.CustomerExperienceProgram.Enabled; ParticipateInCEP sets the
        /// participation flag in the same subsection.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ClientOptionsCEPEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ParticipateInCEP { get; set; }

        #endregion
        #endregion

        #region Control Settings

        #region Connections
        /// <summary>
        /// Written to controlSettings.ControlSettingsConnections together with the two DontAddNew
        /// flags.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ControlSettingsConnectionEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DontAddNewASXGConns { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DontAddNewStdConns { get; set; }

        #endregion

        #region Credentials

        [Parameter(Mandatory = false)]
        public bool? ControlSettingsCredentialsEnabled { get; set; }

        /// <summary>
        /// When the merged DontSaveUsername is true, UpdateControlSettings sets DontSavePwds to
        /// true and ignores any DontSavePwds value passed.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? DontSaveUsername { get; set; }

        /// <summary>
        /// Takes effect only when the merged DontSaveUsername is false; see UpdateControlSettings.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? DontSavePwds { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DontChangePwds { get; set; }

        #endregion

        #region Import and Export

        /// <summary>
        /// ImportExport flags are merged independently of the credential rules above.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ControlSettingsImportExportEnabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DontImport { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DontExport { get; set; }
        #endregion

        #endregion

        #region Redirection

        /// <summary>
        /// The redirection parameters map one to one onto model.ClientPolicy.Redirection.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? RedirectionEnabled { get; set; }

        /// <summary>
        /// Gateway and AltGateway keep their stored values when given an empty string, so they
        /// cannot be cleared here.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Gateway { get; set; }

        [Parameter(Mandatory = false)]
        public ConnectionMode? Mode { get; set; }

        /// <summary>
        /// Merged with ?? into redirection.ServerPort; the bounds come from the argument-less
        /// ValidateRange attribute.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ServerPort { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string AltGateway { get; set; }
        #endregion

        /// <summary>
        /// Override that reports "Id" as the default parameter set name to the base class. No
        /// [Parameter] attribute in this class names a parameter set.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Merges the supplied parameters into model in place and returns base.UpdateObject(model).
        /// It returns false without touching anything when model is null. An exception from
        /// UpdateSession's printing checks passes out of this method, and by then the rule-level
        /// fields and the earlier session sections are already changed on the model.
        /// </summary>
        public override bool UpdateObject(ClientRules model)
        {
            // ClientPolicy and its four sections are used just below without null checks, so a
            // non-null model must carry all of them.
            if (model == null)
                return false;

            // The section references are taken once. The helpers change these objects in place,
            // and that is how the changes reach model.
            SessionPolicy session = model.ClientPolicy.Session;
            ClientOptions clientOptions = model.ClientPolicy.ClientOptions;
            ControlSettings controlSettings = model.ClientPolicy.ControlSettings;
            Redirection redirection = model.ClientPolicy.Redirection;

            // Rule-level fields are written first, before any section and before the printing
            // validation can throw.
            if (Enabled != null)
                model.Enabled = (bool)Enabled;

            if (Description != null)
                model.Description = Description;

            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;

            // The null check above makes the cast from uint? succeed.
            if (Order != null)
                model.Order = (uint)Order;

            // UpdateSession is the only helper here with explicit validation throws. When it
            // rejects the printing settings, client options, control settings and redirection are
            // left as they were.
            UpdateSession(session);
            UpdateClientOptions(clientOptions);
            UpdateControlSettings(controlSettings);
            UpdateRedirection(redirection);

            // The return value comes from the base class, after every section has been merged.
            return base.UpdateObject(model);
        }

        /// <summary>
        /// Merges every session-related parameter using the form "parameter ?? current value", so
        /// an omitted parameter writes the current value back. Besides the session groups, it
        /// applies the printing defaults, server authentication and advanced RDP parameters
        /// declared under Client Options. Midway, it validates the merged printing settings and
        /// throws with ErrorCode.AdminEngine_InvalidData if they disagree.
        /// </summary>
        private void UpdateSession(SessionPolicy session)
        {
            //Primary and secondary connections
            session.PrimaryConnection.Enabled =
                PrimaryConnectionEnabled ?? session.PrimaryConnection.Enabled;
            // String settings use IsNullOrEmpty, so an empty string is treated the same as an
            // omitted one.
            if (!string.IsNullOrEmpty(ConnectionName))
                session.PrimaryConnection.Name = ConnectionName;
            session.PrimaryConnection.AutoLogin =
                AutoLogin ?? session.PrimaryConnection.AutoLogin;
            session.PrimaryConnection.AuthenticationType =
                AuthenticationType ?? session.PrimaryConnection.AuthenticationType;
            session.PrimaryConnection.SavePassword =
                SavePassword ?? session.PrimaryConnection.SavePassword;
            if (!string.IsNullOrEmpty(Domain))
                session.PrimaryConnection.Domain = Domain;
            session.SecondaryConnections.Enabled =
                SecondaryConnectionsEnabled ?? session.SecondaryConnections.Enabled;

            //Automatic Reconnect
            session.Reconnection.ConnectionRetries =
                ConnectionRetries ?? session.Reconnection.ConnectionRetries;
            session.Reconnection.ConnectionBannerDelay =
                ReconnectionConnectionBannerDelay ?? session.Reconnection.ConnectionBannerDelay;
            // ReconnectionEnabled feeds Enabled here, and ReconnectIfDropped feeds
            // EnableReconnection on the next assignment.
            session.Reconnection.Enabled =
                ReconnectionEnabled ?? session.Reconnection.Enabled;
            session.Reconnection.EnableReconnection =
                ReconnectIfDropped ?? session.Reconnection.EnableReconnection;

            //Computer name
            session.ComputerName.Enabled =
                ComputerNameEnabled ?? session.ComputerName.Enabled;
            if (!string.IsNullOrEmpty(OverrideComputerName))
                session.ComputerName.OverrideComputerName = OverrideComputerName;

            //Connection advanced settings
            session.ConnectionAdvancedSettings.Enabled =
                ConnectionAdvancedSettEnabled ?? session.ConnectionAdvancedSettings.Enabled;
            session.ConnectionAdvancedSettings.ConnectionTimeout =
                ConnectionTimeout ?? session.ConnectionAdvancedSettings.ConnectionTimeout;
            session.ConnectionAdvancedSettings.ConnectionBannerDelay =
                ConnectionAdvancedSettConnectionBannerDelay ??
                session.ConnectionAdvancedSettings.ConnectionBannerDelay;
            session.ConnectionAdvancedSettings.ShowDesktopTimeout =
                ShowDesktopTimeout ?? session.ConnectionAdvancedSettings.ShowDesktopTimeout;

            //Web Authentication Settings
            session.WebAuthentication.Enabled =
                WebAuthenticationEnabled ?? session.WebAuthentication.Enabled;
            session.WebAuthentication.DefaultOsBrowser =
                DefaultOsBrowser ?? session.WebAuthentication.DefaultOsBrowser;
            session.WebAuthentication.OpenBrowserOnLogout =
                OpenBrowserOnLogout ?? session.WebAuthentication.OpenBrowserOnLogout;

            //Multifactor authentication settings
            session.MultiFactorAuthentication.Enabled =
                MultiFactorAuthenticationEnabled ?? session.MultiFactorAuthentication.Enabled;
            session.MultiFactorAuthentication.RememberLastUsedMethod =
                RememberLastUsedMethod ?? session.MultiFactorAuthentication.RememberLastUsedMethod;

            //Session pre-launch
            session.SessionPreLaunch.Enabled =
                SessionPreLaunchEnabled ?? session.SessionPreLaunch.Enabled;
            session.SessionPreLaunch.PreLaunchMode =
                PreLaunchMode ?? session.SessionPreLaunch.PreLaunchMode;
            // Null keeps the stored list. Any array, even an empty one, replaces it with a new
            // List built by ToList.
            if (PreLaunchExclude != null)
                session.SessionPreLaunch.PreLaunchExclude = PreLaunchExclude.ToList();
            session.LocalProxyAddress.Enabled =
                LocalProxyAddressEnabled ?? session.LocalProxyAddress.Enabled;
            session.LocalProxyAddress.UseLocalHostProxyIP =
                UseLocalHostProxyIP ?? session.LocalProxyAddress.UseLocalHostProxyIP;

            //Browser
            session.Browser.Enabled =
                BrowserEnabled ?? session.Browser.Enabled;
            session.Browser.BrowserOpenIn =
                BrowserOpenIn ?? session.Browser.BrowserOpenIn;

            //Printing
            session.Printing.Enabled =
                PrintingEnabled ?? session.Printing.Enabled;
            session.Printing.RedirectPrinterTech =
                RedirectPrinterTech ?? session.Printing.RedirectPrinterTech;
            session.Printing.RedirectPrinters =
                RedirectPrinters ?? session.Printing.RedirectPrinters;
            if (RedirectPrintersList != null)
                session.Printing.RedirectPrintersList = RedirectPrintersList.ToList();
            // Checked against null only, so "" is stored and then falls under the empty-printer
            // rule below.
            if (DefaultPrinter != null)
                session.Printing.DefaultPrintingSettings.DefaultPrinter = DefaultPrinter;
            session.Printing.DefaultPrintingSettings.DefaultPrinterTech =
                DefaultPrinterTech ?? session.Printing.DefaultPrintingSettings.DefaultPrinterTech;
            session.Printing.DefaultPrintingSettings.ForceTime =
                ForceTime ?? session.Printing.DefaultPrintingSettings.ForceTime;
            session.Printing.DefaultPrintingSettings.MatchExactPrinterName =
                MatchExactPrinterName ?? session.Printing.DefaultPrintingSettings.MatchExactPrinterName;
            session.Printing.DefaultPrintingSettings.UpdateRemoteDefPrinter =
                UpdateRemoteDefPrinter ?? session.Printing.DefaultPrintingSettings.UpdateRemoteDefPrinter;
            session.Printing.PrintingOptions.DataFormat =
                DataFormat ?? session.Printing.PrintingOptions.DataFormat;
            session.Printing.PrintingOptions.PrinterPreference =
                PrinterPreference ?? session.Printing.PrintingOptions.PrinterPreference;
            // This is the last printing value merged before validation. Every check below sees the
            // final combination of passed and stored values.
            if (!string.IsNullOrEmpty(SpecificPreferredPrinter))
                session.Printing.PrintingOptions.SpecificPreferredPrinter = SpecificPreferredPrinter;

            // Validate that it is possible the client will use any of the redirected printers if the selected
            // printing technology is not "Universal Printing" and client preference requires to use any of them
            if (session.Printing.DefaultPrintingSettings.DefaultPrinter == string.Empty &&
                session.Printing.DefaultPrintingSettings.DefaultPrinterTech != PrintingTechnologyUse.None)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INVALID_PRINTER_TECHNOLOGY, PrintingTechnologyUse.None.ToString());

            // These checks run on merged values, as does the empty-printer rule just above, so a
            // stored DefaultPrinterTech can clash with a newly passed DefaultPrinter. For the
            // literal "<defaultlocalprinter>", DefaultPrinterTech must suit the redirect
            // technology. Any other non-empty printer name skips these three checks.
            if (session.Printing.DefaultPrintingSettings.DefaultPrinter == "<defaultlocalprinter>")
            {
                // A universal redirect technology requires a universal default technology. The
                // exception carries the name of the required technology as its parameter.
                if (session.Printing.RedirectPrinterTech == PrintingTechnologyUse.RasUniversalPrintingTechnology &&
                    session.Printing.DefaultPrintingSettings.DefaultPrinterTech !=
                    PrintingTechnologyUse.RasUniversalPrintingTechnology)
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_INVALID_PRINTER_TECHNOLOGY,
                        PrintingTechnologyUse.RasUniversalPrintingTechnology.ToString());
                // The same pairing rule applies to Microsoft basic printing: redirect and default
                // technology must both be MicrosoftBasicPrintingTechnology.
                if (session.Printing.RedirectPrinterTech == PrintingTechnologyUse.MicrosoftBasicPrintingTechnology &&
                    session.Printing.DefaultPrintingSettings.DefaultPrinterTech !=
                    PrintingTechnologyUse.MicrosoftBasicPrintingTechnology)
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_INVALID_PRINTER_TECHNOLOGY,
                        PrintingTechnologyUse.MicrosoftBasicPrintingTechnology.ToString());
                // The combined technology accepts either single technology. Example:
                // RasUniversalPrintingAndMsBasicTechnologies with DefaultPrinterTech None fails
                // both inequalities and throws, with a parameter listing both names separated by
                // ", ". MicrosoftBasicPrintingTechnology passes. With any other redirect
                // technology, none of the three checks applies.
                if (session.Printing.RedirectPrinterTech ==
                    PrintingTechnologyUse.RasUniversalPrintingAndMsBasicTechnologies &&
                    session.Printing.DefaultPrintingSettings.DefaultPrinterTech !=
                    PrintingTechnologyUse.RasUniversalPrintingTechnology &&
                    session.Printing.DefaultPrintingSettings.DefaultPrinterTech !=
                    PrintingTechnologyUse.MicrosoftBasicPrintingTechnology)
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_INVALID_PRINTER_TECHNOLOGY,
                        $"{PrintingTechnologyUse.RasUniversalPrintingTechnology}, {PrintingTechnologyUse.MicrosoftBasicPrintingTechnology}");
            }

            // Searches the merged redirect list for the DefaultPrinter parameter as passed, not
            // for DefaultPrintingSettings.DefaultPrinter; when DefaultPrinter is omitted, it
            // searches for null. Under ClientPrefSpecificPrinters, a listed default printer must
            // use RasUniversalPrintingTechnology, or a RASOperationException without parameters is
            // thrown.
            if (session.Printing.PrintingOptions.PrinterPreference ==
                ClientPrinterPreference.ClientPrefSpecificPrinters &&
                session.Printing.RedirectPrintersList.Contains(DefaultPrinter) &&
                session.Printing.DefaultPrintingSettings.DefaultPrinterTech !=
                PrintingTechnologyUse.RasUniversalPrintingTechnology)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INVALID_PRINTER_TECHNOLOGY);

            //Desktop options
            session.DesktopOptions.Enabled =
                DesktopOptionsEnabled ?? session.DesktopOptions.Enabled;
            // Desktop options and everything after them are written only when the printing checks
            // above pass.
            session.DesktopOptions.SmartSizing =
                SmartSizing ?? session.DesktopOptions.SmartSizing;
            session.DesktopOptions.EmbedDesktop =
                EmbedDesktop ?? session.DesktopOptions.EmbedDesktop;
            session.DesktopOptions.SpanDesktops =
                SpanDesktops ?? session.DesktopOptions.SpanDesktops;
            session.DesktopOptions.FullScreenBar =
                FullScreenBar ?? session.DesktopOptions.FullScreenBar;

            //Multi monitor
            session.MultiMonitor.Enabled =
                MultiMonitorEnabled ?? session.MultiMonitor.Enabled;
            // The explicit null check and cast match the ?? merge used elsewhere.
            if (DisplayConfig != null)
                session.MultiMonitor.DisplayConfig = (DisplayConfig) DisplayConfig;

            //PublishedApplications
            session.PublishedApplications.Enabled =
                PublishedApplicationsEnabled ?? session.PublishedApplications.Enabled;
            session.PublishedApplications.UsePrimaryMonitor =
                UsePrimaryMonitor ?? session.PublishedApplications.UsePrimaryMonitor;
            session.PublishedApplications.UseDynamicDesktopResizing =
                UseDynamicDesktopResizing ?? session.PublishedApplications.UseDynamicDesktopResizing;
            session.PublishedApplications.ZOrderMode =
                ZOrderMode ?? session.PublishedApplications.ZOrderMode;

            //Settings
            session.Settings.Enabled =
                SettingsEnabled ?? session.Settings.Enabled;
            session.Settings.ColorDepths =
                ColorDepths ?? session.Settings.ColorDepths;
            session.Settings.GraphicsAcceleration =
                GraphicsAcceleration ?? session.Settings.GraphicsAcceleration;

            #region ClientExperience

            //Scanning
            session.Scanning.Enabled =
                ScanningEnabled ?? session.Scanning.Enabled;
            session.Scanning.ScanTech =
                ScanTech ?? session.Scanning.ScanTech;
            session.Scanning.ScanRedirect =
                ScanRedirect ?? session.Scanning.ScanRedirect;
            // Each scanner list is replaced only when its own parameter is non-null.
            if (ScanListTwain != null)
                session.Scanning.ScanListTwain = ScanListTwain.ToList();
            if (ScanListWia != null)
                session.Scanning.ScanListWia = ScanListWia.ToList();

            //Audio
            session.Audio.Enabled =
                AudioEnabled ?? session.Audio.Enabled;
            session.Audio.AudioModes =
                AudioModes ?? session.Audio.AudioModes;
            session.Audio.AudioQuality =
                AudioQuality ?? session.Audio.AudioQuality;
            session.Audio.AudioRec =
                AudioRec ?? session.Audio.AudioRec;

            //Keyboard
            session.Keyboard.Enabled =
                KeyboardEnabled ?? session.Keyboard.Enabled;
            session.Keyboard.KeyboardWindow =
                KeyboardWindow ?? session.Keyboard.KeyboardWindow;
            session.Keyboard.SendUnicodeChars =
                SendUnicodeChars ?? session.Keyboard.SendUnicodeChars;
            session.Keyboard.RedirectRemoteKeyboardInput =
                RedirectRemoteKeyboardInput ?? session.Keyboard.RedirectRemoteKeyboardInput;

            //Clipboard
            session.Clipboard.Enabled =
                ClipboardEnabled ?? session.Clipboard.Enabled;
            session.Clipboard.AllowClipboardClientToServerRedirection =
                AllowClipboardClientToServerRedirection ?? session.Clipboard.AllowClipboardClientToServerRedirection;
            session.Clipboard.AllowClipboardServerToClientRedirection =
                AllowClipboardServerToClientRedirection ?? session.Clipboard.AllowClipboardServerToClientRedirection;
            session.Clipboard.AllowClipboardHistory =
                AllowClipboardHistory ?? session.Clipboard.AllowClipboardHistory;
            session.Clipboard.AllowSyncClipboardContent =
                AllowSyncClipboardContent ?? session.Clipboard.AllowSyncClipboardContent;

            //Devices
            session.Devices.Enabled =
                DevicesEnabled ?? session.Devices.Enabled;
            session.Devices.RedirectDevices =
                RedirectDevices ?? session.Devices.RedirectDevices;
            session.Devices.DynamicDevices =
                DynamicDevices ?? session.Devices.DynamicDevices;
            session.Devices.UseAllDevices =
                UseAllDevices ?? session.Devices.UseAllDevices;
            if (RedirectToDevices != null)
                session.Devices.RedirectToDevices = RedirectToDevices.ToList();

            //Disk drivers
            session.DiskDrives.Enabled =
                DiskDrivesEnabled ?? session.DiskDrives.Enabled;
            session.DiskDrives.RedirectDrives =
                RedirectDrives ?? session.DiskDrives.RedirectDrives;
            session.DiskDrives.DynamicDrives =
                DynamicDrives ?? session.DiskDrives.DynamicDrives;
            // The drive list is replaced whole, without regard to the UseAllDrives value merged
            // next.
            if (RedirectToDrives != null)
                session.DiskDrives.RedirectToDrives = RedirectToDrives.ToList();
            session.DiskDrives.UseAllDrives =
                UseAllDrives ?? session.DiskDrives.UseAllDrives;
            session.DiskDrives.RedirectReadonlyDrives =
                RedirectReadonlyDrives ?? session.DiskDrives.RedirectReadonlyDrives;
            session.DiskDrives.DriveCacheMode =
                DriveCacheMode ?? session.DiskDrives.DriveCacheMode;

            //Audio/video playback
            session.AVDMultimediaRedirection.Enabled =
                AVDMultimediaRedirEnabled ?? session.AVDMultimediaRedirection.Enabled;
            session.AVDMultimediaRedirection.AVDMultimediaRedir =
                AVDMultimediaRedir ?? session.AVDMultimediaRedirection.AVDMultimediaRedir;

            //File transfer
            session.FileTransfer.Enabled =
                FileTransferEnabled ?? session.FileTransfer.Enabled;
            if (FileTransferMode != null)
                session.FileTransfer.FileTransferMode = (FileTransferControlMode) FileTransferMode;

            //WebAuthn
            session.WebAuthn.Enabled =
                WebAuthnEnabled ?? session.WebAuthn.Enabled;
            session.WebAuthn.RedirectWebAuthn =
                RedirectWebAuthn ?? session.WebAuthn.RedirectWebAuthn;

            //Location
            session.Location.Enabled =
                LocationEnabled ?? session.Location.Enabled;
            session.Location.RedirectLocation =
                RedirectLocation ?? session.Location.RedirectLocation;

            //Ports
            session.Ports.Enabled =
                PortsEnabled ?? session.Ports.Enabled;
            session.Ports.RedirectCOMPorts =
                RedirectCOMPorts ?? session.Ports.RedirectCOMPorts;

            //Smart card
            session.SmartCards.Enabled =
                SmartCardsEnabled ?? session.SmartCards.Enabled;
            session.SmartCards.RedirectSmartCards =
                RedirectSmartCards ?? session.SmartCards.RedirectSmartCards;

            //Touch input
            session.WindowsTouchInput.Enabled =
                WindowsTouchInputEnabled ?? session.WindowsTouchInput.Enabled;
            session.WindowsTouchInput.TouchInput =
                TouchInput ?? session.WindowsTouchInput.TouchInput;

            //Video capture devices
            session.VideoCaptureDevices.Enabled =
                VideoCaptureDevicesEnabled ?? session.VideoCaptureDevices.Enabled;
            session.VideoCaptureDevices.EnableCameras =
                EnableCameras ?? session.VideoCaptureDevices.EnableCameras;
            session.VideoCaptureDevices.DynamicCameras =
                DynamicCameras ?? session.VideoCaptureDevices.DynamicCameras;
            session.VideoCaptureDevices.VideoCaptureUseAllDevices =
                VideoCaptureUseAllDevices ?? session.VideoCaptureDevices.VideoCaptureUseAllDevices;
            // The array is converted to a new list and stored under CamerasIDs.
            if (CamerasIds != null)
                session.VideoCaptureDevices.CamerasIDs = CamerasIds.ToList();
            #endregion

            //Performance
            session.Performance.Enabled =
                PerformanceEnabled ?? session.Performance.Enabled;
            session.Performance.NetType =
                NetType ?? session.Performance.NetType;
            session.Performance.DesktopBackground =
                DesktopBackground ?? session.Performance.DesktopBackground;
            session.Performance.FontSmoothing =
                FontSmoothing ?? session.Performance.FontSmoothing;
            session.Performance.WindowMenuAnimation =
                WindowMenuAnimation ?? session.Performance.WindowMenuAnimation;
            session.Performance.DesktopComposition =
                DesktopComposition ?? session.Performance.DesktopComposition;
            session.Performance.Themes =
                Themes ?? session.Performance.Themes;
            session.Performance.BitmapCaching =
                BitmapCaching ?? session.Performance.BitmapCaching;
            session.Performance.MoveSizeFullDrag =
                MoveSizeFullDrag ?? session.Performance.MoveSizeFullDrag;
            session.Performance.ShowContent =
                ShowContent ?? session.Performance.ShowContent;

            //Compression
            session.Compression.Enabled =
                CompressionEnabled ?? session.Compression.Enabled;
            session.Compression.Compress =
                Compress ?? session.Compression.Compress;
            session.Compression.ScanningCompression =
                ScanningCompression ?? session.Compression.ScanningCompression;
            session.Compression.PrintingCompression =
                PrintingCompression ?? session.Compression.PrintingCompression;

            //Network
            session.Network.Enabled =
                NetworkEnabled ?? session.Network.Enabled;
            session.Network.UseProxyServer =
                UseProxyServer ?? session.Network.UseProxyServer;
            session.Network.ProxyType =
                ProxyType ?? session.Network.ProxyType;
            // Proxy host and user name skip empty strings, while port and flags merge with ??. A
            // caller can therefore change the port without resending the host.
            if (!string.IsNullOrEmpty(ProxyHost))
                session.Network.ProxyHost = ProxyHost;
            session.Network.ProxyPort =
                ProxyPort ?? session.Network.ProxyPort;
            session.Network.ProxyAuthentication =
                ProxyAuthentication ?? session.Network.ProxyAuthentication;
            session.Network.ProxyUseLogonCredentials =
                ProxyUseLogonCredentials ?? session.Network.ProxyUseLogonCredentials;
            if (!string.IsNullOrEmpty(ProxyUsername))
                session.Network.ProxyUsername = ProxyUsername;

            #region ClientOptions

            //Server authentication
            session.ServerAuthentication.Enabled =
                ServerAuthenticationEnabled ?? session.ServerAuthentication.Enabled;
            // Server authentication and the advanced RDP values are declared under Client Options
            // but still written to the session object here.
            session.ServerAuthentication.SessionAuthFailureAction =
                SessionAuthFailureAction ?? session.ServerAuthentication.SessionAuthFailureAction;

            //Advanced options
            session.AdvancedSettings.Enabled =
                AdvancedSettingsEnabled ?? session.AdvancedSettings.Enabled;
            session.AdvancedSettings.UseClientColors =
                UseClientColors ?? session.AdvancedSettings.UseClientColors;
            session.AdvancedSettings.UseClientSettings =
                UseClientSettings ?? session.AdvancedSettings.UseClientSettings;
            session.AdvancedSettings.CreateShrtCut =
                CreateShrtCut ?? session.AdvancedSettings.CreateShrtCut;
            session.AdvancedSettings.RegisterExt =
                RegisterExt ?? session.AdvancedSettings.RegisterExt;
            session.AdvancedSettings.UrlRedirection =
                UrlRedirection ?? session.AdvancedSettings.UrlRedirection;
            session.AdvancedSettings.MailRedirection =
                MailRedirection ?? session.AdvancedSettings.MailRedirection;
            session.AdvancedSettings.CredAlwaysAsk =
                CredAlwaysAsk ?? session.AdvancedSettings.CredAlwaysAsk;
            session.AdvancedSettings.AllowSrvCmd =
                AllowSrvCmd ?? session.AdvancedSettings.AllowSrvCmd;
            session.AdvancedSettings.PromptSrvCmd =
                PromptSrvCmd ?? session.AdvancedSettings.PromptSrvCmd;
            session.AdvancedSettings.CredSSP =
                CredSSP ?? session.AdvancedSettings.CredSSP;
            session.AdvancedSettings.RedirPOS =
                RedirPOS ?? session.AdvancedSettings.RedirPOS;
            session.AdvancedSettings.Pre2000Cred =
                Pre2000Cred ?? session.AdvancedSettings.Pre2000Cred;
            // DisableRUDP is the last session value. UpdateObject calls UpdateClientOptions only
            // after this method returns without throwing.
            session.AdvancedSettings.DisableRUDP =
                DisableRUDP ?? session.AdvancedSettings.DisableRUDP;
        }

        /// <summary>
        /// Merges the client-options parameters into clientOptions under the same keep-if-null
        /// rule. It performs no validation. Each subsection is updated on its own, with its own
        /// Enabled flag.
        /// </summary>
        private void UpdateClientOptions(ClientOptions clientOptions)
        {
            // The top-level flag is not passed down; the subsection flags below keep their stored
            // values unless their own parameters are given.
            clientOptions.Enabled =
                ClientOptionsEnabled ?? clientOptions.Enabled;

            //Appearance Options
            clientOptions.Appearance.Enabled =
                ClientOptionsAppearanceEnabled ?? clientOptions.Appearance.Enabled;
            clientOptions.Appearance.UIType =
                UIType ?? clientOptions.Appearance.UIType;
            clientOptions.Appearance.PromptSwitchToModern =
                PromptSwitchToModern ?? clientOptions.Appearance.PromptSwitchToModern;

            //Connection Options
            clientOptions.Connection.Enabled =
                ClientOptionsConnEnabled ?? clientOptions.Connection.Enabled;
            clientOptions.Connection.ConnectionBannerType =
                ConnectionBannerType ?? clientOptions.Connection.ConnectionBannerType;
            clientOptions.Connection.AutoRefreshFarms =
                AutoRefreshFarms ?? clientOptions.Connection.AutoRefreshFarms;
            clientOptions.Connection.AutoRefreshTime_Mins =
                AutoRefreshTime_Mins ?? clientOptions.Connection.AutoRefreshTime_Mins;
            clientOptions.Connection.WhenAllSessionClosedAction =
                WhenAllSessionClosedAction ?? clientOptions.Connection.WhenAllSessionClosedAction;

            //Check for update
            clientOptions.Update.Enabled =
                ClientOptionsUpdateEnabled ?? clientOptions.Update.Enabled;
            clientOptions.Update.CheckForUpdateOnLaunch =
                CheckForUpdateOnLaunch ?? clientOptions.Update.CheckForUpdateOnLaunch;
            // Empty URLs are skipped, so a stored update URL survives a call that passes "".
            if (!string.IsNullOrEmpty(UpdateClientXmlUrl))
                clientOptions.Update.UpdateClientXmlUrl = UpdateClientXmlUrl;
            clientOptions.Update.UpdateAVDClientType =
                UpdateAVDClientType ?? clientOptions.Update.UpdateAVDClientType;
            if (!string.IsNullOrEmpty(UpdateAVDClientXMLURL))
                clientOptions.Update.UpdateAVDClientXMLURL = UpdateAVDClientXMLURL;

            //PC keyboard pass-through
            clientOptions.PCKeyboard.Enabled =
                ClientOptionsPCKeyboardEnabled ?? clientOptions.PCKeyboard.Enabled;
            clientOptions.PCKeyboard.ForcePCKeybd =
                ForcePCKeybd ?? clientOptions.PCKeyboard.ForcePCKeybd;
            clientOptions.PCKeyboard.PCKeybd =
                PCKeybd ?? clientOptions.PCKeyboard.PCKeybd;

            //Keyboard mappings (macOS)
            clientOptions.MacOSKeyboardMappings.Enabled =
                ClientOptionsMacOSKeyboardMappingsEnabled ?? clientOptions.MacOSKeyboardMappings.Enabled;
            // The eight key mappings are assigned in a different order from their declarations.
            // Each reads only its own stored value, so the order has no effect.
            clientOptions.MacOSKeyboardMappings.KybdMapLeftCmd =
                KybdMapLeftCmd ?? clientOptions.MacOSKeyboardMappings.KybdMapLeftCmd;
            clientOptions.MacOSKeyboardMappings.KybdMapRightCmd =
                KybdMapRightCmd ?? clientOptions.MacOSKeyboardMappings.KybdMapRightCmd;
            clientOptions.MacOSKeyboardMappings.KybdMapLeftCtrl =
                KybdMapLeftCtrl ?? clientOptions.MacOSKeyboardMappings.KybdMapLeftCtrl;
            clientOptions.MacOSKeyboardMappings.KybdMapRightCtrl =
                KybdMapRightCtrl ?? clientOptions.MacOSKeyboardMappings.KybdMapRightCtrl;
            clientOptions.MacOSKeyboardMappings.KybdMapLeftOption =
                KybdMapLeftOption ?? clientOptions.MacOSKeyboardMappings.KybdMapLeftOption;
            clientOptions.MacOSKeyboardMappings.KybdMapRightOption =
                KybdMapRightOption ?? clientOptions.MacOSKeyboardMappings.KybdMapRightOption;
            clientOptions.MacOSKeyboardMappings.KybdMapLeftShift =
                KybdMapLeftShift ?? clientOptions.MacOSKeyboardMappings.KybdMapLeftShift;
            clientOptions.MacOSKeyboardMappings.KybdMapRightShift =
                KybdMapRightShift ?? clientOptions.MacOSKeyboardMappings.KybdMapRightShift;

            //Single sign on
            clientOptions.SingleSignOn.Enabled =
                SSOEnabled ?? clientOptions.SingleSignOn.Enabled;
            clientOptions.SingleSignOn.ForceThirdPartySSO =
                ForceThirdPartySSO ?? clientOptions.SingleSignOn.ForceThirdPartySSO;
            // A GUID string is stored only when non-empty, so an existing provider stays when ""
            // is passed.
            if (!string.IsNullOrEmpty(SSOProvGUID))
                clientOptions.SingleSignOn.SSOProvGUID = SSOProvGUID;

            //Logging to file
            clientOptions.Logging.Enabled =
                LoggingEnabled ?? clientOptions.Logging.Enabled;
            clientOptions.Logging.LogLevel =
                LogLevel ?? clientOptions.Logging.LogLevel;
            clientOptions.Logging.LoggingStartDateTime =
                LoggingStartDateTime ?? clientOptions.Logging.LoggingStartDateTime;
            // The attribute on LoggingDuration has already limited it to 1 to 2592000 before it
            // gets here. That is 30 × 86400, so the unit is seconds. A zero duration cannot be
            // passed, only left out.
            clientOptions.Logging.LoggingDuration =
                LoggingDuration ?? clientOptions.Logging.LoggingDuration;
            clientOptions.Logging.AllowViewLog =
                AllowViewLog ?? clientOptions.Logging.AllowViewLog;
            clientOptions.Logging.AllowClearLog =
                AllowClearLog ?? clientOptions.Logging.AllowClearLog;

            //Advanced settings
            clientOptions.Advanced.Enabled =
                ClientOptionsAdvancedEnabled ?? clientOptions.Advanced.Enabled;

            //Global
            clientOptions.Advanced.Global.Enabled =
                GlobalEnabled ?? clientOptions.Advanced.Global.Enabled;
            // Every Global flag is merged independently, and GlobalEnabled does not force or clear
            // any of them.
            clientOptions.Advanced.Global.ShowFolders =
                ShowFolders ?? clientOptions.Advanced.Global.ShowFolders;
            clientOptions.Advanced.Global.MinimizeToTrayOnClose =
                MinimizeToTrayOnClose ?? clientOptions.Advanced.Global.MinimizeToTrayOnClose;
            clientOptions.Advanced.Global.SSLNoWarning =
                SSLNoWarning ?? clientOptions.Advanced.Global.SSLNoWarning;
            clientOptions.Advanced.Global.SwapMouse =
                SwapMouse ?? clientOptions.Advanced.Global.SwapMouse;
            clientOptions.Advanced.Global.DPIAware =
                DPIAware ?? clientOptions.Advanced.Global.DPIAware;
            clientOptions.Advanced.Global.AutoAddFarm =
                AutoAddFarm ?? clientOptions.Advanced.Global.AutoAddFarm;
            clientOptions.Advanced.Global.DontPromptAutoAddFarm =
                DontPromptAutoAddFarm ?? clientOptions.Advanced.Global.DontPromptAutoAddFarm;
            clientOptions.Advanced.Global.SuppErrMsgs =
                SuppErrMsgs ?? clientOptions.Advanced.Global.SuppErrMsgs;
            clientOptions.Advanced.Global.ClearCookies =
                ClearCookies ?? clientOptions.Advanced.Global.ClearCookies;
            clientOptions.Advanced.Global.TurnOffUDPOnClient =
                TurnOffUDPOnClient ?? clientOptions.Advanced.Global.TurnOffUDPOnClient;
            clientOptions.Advanced.Global.RefreshConnectionOnAppLaunch =
                RefreshConnectionOnAppLaunch ?? clientOptions.Advanced.Global.RefreshConnectionOnAppLaunch;

            //Language
            clientOptions.Advanced.Language.Enabled =
                LanguageEnabled ?? clientOptions.Advanced.Language.Enabled;
            // Lang is merged whether or not LanguageEnabled is given.
            clientOptions.Advanced.Language.Lang =
                Lang ?? clientOptions.Advanced.Language.Lang;

            //Printing
            clientOptions.Advanced.Printing.Enabled =
                ClientOptionsPrintingEnabled ?? clientOptions.Advanced.Printing.Enabled;
            // Advanced printing flags are merged one by one into clientOptions.Advanced.Printing.
            clientOptions.Advanced.Printing.PrintInstallFonts =
                PrintInstallFonts ?? clientOptions.Advanced.Printing.PrintInstallFonts;
            clientOptions.Advanced.Printing.PrintRawSupport =
                PrintRawSupport ?? clientOptions.Advanced.Printing.PrintRawSupport;
            clientOptions.Advanced.Printing.AllowEMFRasterization =
                AllowEMFRasterization ?? clientOptions.Advanced.Printing.AllowEMFRasterization;
            clientOptions.Advanced.Printing.DynamicPrinterRedir =
                DynamicPrinterRedir ?? clientOptions.Advanced.Printing.DynamicPrinterRedir;
            clientOptions.Advanced.Printing.PrintUseFontsCache =
                PrintUseFontsCache ?? clientOptions.Advanced.Printing.PrintUseFontsCache;

            //Windows client
            clientOptions.Advanced.WindowsClient.Enabled =
                WindowsClientEnabled ?? clientOptions.Advanced.WindowsClient.Enabled;
            // AutoHide is written to the property spelled Autohide.
            clientOptions.Advanced.WindowsClient.Autohide =
                AutoHide ?? clientOptions.Advanced.WindowsClient.Autohide;
            clientOptions.Advanced.WindowsClient.AutoLaunch =
                AutoLaunch ?? clientOptions.Advanced.WindowsClient.AutoLaunch;

            //Remote FX USB redirection
            clientOptions.Advanced.RemoteFxUsbRedirection.Enabled =
                RemoteFxUsbRedirEnabled ?? clientOptions.Advanced.RemoteFxUsbRedirection.Enabled;
            clientOptions.Advanced.RemoteFxUsbRedirection.RemoteFXUSBRedir =
                RemoteFXUSBRedir ?? clientOptions.Advanced.RemoteFxUsbRedirection.RemoteFXUSBRedir;

            //CEP
            clientOptions.Advanced.CustomerExperienceProgram.Enabled =
                ClientOptionsCEPEnabled ?? clientOptions.Advanced.CustomerExperienceProgram.Enabled;
            // ParticipateInCEP is the last client-options value merged.
            clientOptions.Advanced.CustomerExperienceProgram.ParticipateInCEP =
                ParticipateInCEP ?? clientOptions.Advanced.CustomerExperienceProgram.ParticipateInCEP;

            #endregion
        }

        /// <summary>
        /// Merges the control-settings parameters. DontSavePwds is the one value here that depends
        /// on another, following the merged DontSaveUsername.
        /// </summary>
        private void UpdateControlSettings(ControlSettings controlSettings)
        {
            //Connection
            controlSettings.ControlSettingsConnections.Enabled =
                ControlSettingsConnectionEnabled ?? controlSettings.ControlSettingsConnections.Enabled;
            controlSettings.ControlSettingsConnections.DontAddNewASXGConns =
                DontAddNewASXGConns ?? controlSettings.ControlSettingsConnections.DontAddNewASXGConns;
            controlSettings.ControlSettingsConnections.DontAddNewStdConns =
                DontAddNewStdConns ?? controlSettings.ControlSettingsConnections.DontAddNewStdConns;

            //Credentials
            controlSettings.Credentials.Enabled =
                ControlSettingsCredentialsEnabled ?? controlSettings.Credentials.Enabled;
            controlSettings.Credentials.DontSaveUsername =
                DontSaveUsername ?? controlSettings.Credentials.DontSaveUsername;
            // Reads the merged DontSaveUsername, so a stored true also forces DontSavePwds.
            // Example: stored true, and the caller passes only -DontSavePwds $false; DontSavePwds
            // stays true. Passing -DontSaveUsername $false -DontSavePwds $false sets both false.
            // The assignment just above must run first.
            if (controlSettings.Credentials.DontSaveUsername)
                controlSettings.Credentials.DontSavePwds = true;
            else
                controlSettings.Credentials.DontSavePwds =
                    DontSavePwds ?? controlSettings.Credentials.DontSavePwds;
            // DontChangePwds is merged independently of the two flags above.
            controlSettings.Credentials.DontChangePwds =
                DontChangePwds ?? controlSettings.Credentials.DontChangePwds;

            //Import and export
            controlSettings.ImportExport.Enabled =
                ControlSettingsImportExportEnabled ?? controlSettings.ImportExport.Enabled;
            // DontImport and DontExport are merged independently.
            controlSettings.ImportExport.DontImport =
                DontImport ?? controlSettings.ImportExport.DontImport;
            controlSettings.ImportExport.DontExport =
                DontExport ?? controlSettings.ImportExport.DontExport; 
        }

        /// <summary>
        /// Merges the redirection parameters with no cross-checks. Gateway and AltGateway skip
        /// empty strings, and Mode and ServerPort merge with ??.
        /// </summary>
        private void UpdateRedirection(Redirection redirection)
        {
            redirection.Enabled =
                RedirectionEnabled ?? redirection.Enabled;
            if (!string.IsNullOrEmpty(Gateway))
                redirection.Gateway = Gateway;
            redirection.Mode =
                Mode ?? redirection.Mode;
            // The port is stored as given and is not checked against Mode or Gateway.
            redirection.ServerPort =
                ServerPort ?? redirection.ServerPort;
            // Like Gateway, an empty AltGateway keeps the stored value.
            if (!string.IsNullOrEmpty(AltGateway))
                redirection.AltGateway = AltGateway;
        }
    }
}
