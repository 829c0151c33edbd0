/*
 * Applies a partial update of a site's default gateway settings onto a GatewayDefaultSiteSettings
 * object. Each optional parameter left unset keeps the model's current value and each supplied one
 * overwrites it, while some string and list parameters also skip empty input. UpdateObject gets
 * the remote session from the parent process context, uses it to resolve broker and certificate
 * ids and to log warnings. It throws RASOperationException on a rejected cipher string, a
 * certificate request or a malformed web requests URL. ValidateInputModel rejects an automatic
 * switch given together with an explicit broker or certificate, then hands over to the base
 * validation.
 */
using RASAdminEngine.Core.Attributes;
using SRM = System.Management.Automation;
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Parsing;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.GatewayProc
{
    public class SetGatewayDefaultSettingsProcModel : BaseInputModel<GatewayDefaultSiteSettings>
    {
        [SRM.Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public UInt32 SiteId { get; set; }
        /// <summary>
        /// Nullable parameters use null to mean not supplied: UpdateObject copies them with
        /// GetValueOrDefault(model.X), so an omitted parameter leaves the current setting as it is.
        /// </summary>
        [SRM.Parameter(Mandatory = false)]
        public GatewayMode? Mode { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? NormalModeForwarding { get; set; }
        [SRM.Parameter(Mandatory = false)]

        [ValidateLength(0, 255)]
        public string ForwardGatewayServers { get; set; }

        /// <summary>
        /// When set, UpdateObject stores 0 as the preferred broker id; ValidateInputModel refuses
        /// it together with PreferredConnectionBrokerObj or PreferredConnectionBrokerId.
        /// </summary>
        [SRM.Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        [ParamAlias("AutoPreferredBroker", APIVersion.v4)]
        public SRM.SwitchParameter AutoPreferredConnectionBroker { get; set; }
        /// <summary>
        /// When both this and PreferredConnectionBrokerId are given, the Id of this object wins in
        /// UpdateObject.
        /// </summary>
        [SRM.Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias("PreferredBrokerObj", APIVersion.v4)]
        public ConnectionBroker PreferredConnectionBrokerObj { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateRange]
        [ParamAlias("PreferredBrokerId", APIVersion.v4)]
        public UInt32? PreferredConnectionBrokerId { get; set; }
        [SRM.Parameter(Mandatory = false)]

        [ValidateLength(0, 255)]
        public string ForwardHttpServers { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableGatewayPort { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public UInt32? GatewayPort { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? OnlyAllowAcmeHttp { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableRDP { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public UInt32? RDPPort { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? Broadcast { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableRDPUDP { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableDeviceManagerPort { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? DOSPro { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableSSL { get; set; }

        [SRM.Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public UInt32? SSLPort { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public AcceptedSSLVersion? MinSSLVersion { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public CipherStrength? CipherStrength { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Cipher { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? CipherPreference { get; set; }
        /// <summary>
        /// When set, UpdateObject stores 0 as CertificateId; it cannot be combined with
        /// CertificateObj or CertificateId, which ValidateInputModel enforces.
        /// </summary>
        [SRM.Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SRM.SwitchParameter AutoCertificate { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public Certificate CertificateObj { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateRange]
        public UInt32? CertificateId { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableHSTS { get; set; }

        [SRM.Parameter(Mandatory = false)]
        [ValidateRange(4, 120)]
        public UInt32? HSTSMaxAge { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? HSTSIncludeSubdomains { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? HSTSPreload { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableUserPortal { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public UInt32? UserPortalPort { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public LaunchMethod? LaunchMethod { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? AllowLaunchMethod { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? AllowAppsInNewTab { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? UsePreWin2000LoginFormat { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? AllowEmbed { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? UseAutoKeyboardDetect { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public ClipboardDirections? ClipboardDirection { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? AllowCORS { get; set; }
        /// <summary>
        /// Null keeps the model's list, while any non-null list, even an empty one, replaces it.
        /// </summary>
        [SRM.Parameter(Mandatory = false)]
        public List<string> AllowedDomainsForCORS { get; set; }

        [SRM.Parameter(Mandatory = false)]
        public bool? UseClientIPDetectionService { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateURL]
        public string ClientIPPDetectionServiceURL { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public DetectClientMode? DetectClientMode { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateRange(15, 120)]
        public UInt32? ClientDetectionTimeout { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateRange(4, 120)]
        public UInt32? BrowserCacheTimeInMonths { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableAlternateNLBHost { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateLength]
        public string AlternateNLBHost { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableAlternateNLBPort { get; set; }

        [SRM.Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public UInt32? AlternateNLBPort { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? EnableWyseSupport { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? DisableWyseCertWarn { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public GatewaySecurityMode? SecurityMode { get; set; }
        /// <summary>
        /// Each MAC array, when given, replaces the model's whole list; UpdateObject logs a warning
        /// if the resulting SecurityMode makes that list inactive.
        /// </summary>
        [SRM.Parameter(Mandatory = false)]
        public string[] MACAllowExcept { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public string[] MACAllowOnly { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? BlockAccessStandardRASSessions { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? BlockAccessUserPortal { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? BlockAccessSessionLaunchWebAPI { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? BlockAccessSessionLaunchCBAPI { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? BlockAccessDeprecatedWebAPI { get; set; }
        /// <summary>
        /// UpdateObject copies any non-null value including an empty string, whereas WebCookie and
        /// WebRequestsURL skip empty input.
        /// </summary>
        [SRM.Parameter(Mandatory = false)]
        [ValidateLengthAllowEmpty(16, 1024)]
        public string WebAPISecret { get; set; }
        [SRM.Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string WebRequestsURL { get; set; }

        [SRM.Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string WebCookie { get; set; }
        [SRM.Parameter(Mandatory = false)]
        public bool? UseSecureWebCookie { get; set; }

        /// <summary>
        /// Merges the supplied parameters into model in place and returns true; false comes back
        /// only for a null model. When an exception is thrown partway, the fields already assigned
        /// on model stay changed.
        /// </summary>
        public override bool UpdateObject(GatewayDefaultSiteSettings model)
        {
            if (model == null)
                return false;

            IRemoteSettings session;
            // The session comes back through an out parameter and serves the broker and
            // certificate lookups and the MAC warnings below.
            ParentProcess.GetContext()
                         .GetSession(out session);

            model.Mode = Mode.GetValueOrDefault(model.Mode);
            model.NormalModeForwarding = NormalModeForwarding.GetValueOrDefault(model.NormalModeForwarding);
            // Null or empty text leaves the forwarding server list untouched, so an empty string
            // cannot clear it here; the HTTP forwarding list further down follows the same rule.
            if (!string.IsNullOrEmpty(ForwardGatewayServers))
                model.ForwardGatewayServers = CommonProcessHelper.ParseServers(ForwardGatewayServers, 80u);
            // Auto mode wins over any explicit broker and stores 0; otherwise an explicit broker
            // is resolved, and an id of 0 from that step keeps the current broker.
            if ((bool)AutoPreferredConnectionBroker)
            {
                model.PreferredConnectionBrokerId = 0;
            }
            else
            {
                // Example: PreferredConnectionBrokerObj with Id 7 and PreferredConnectionBrokerId
                // 3 gives 7; neither given gives 0, so model.PreferredConnectionBrokerId stays as
                // it was.
                UInt32 brokerId = PreferredConnectionBrokerObj != null ? PreferredConnectionBrokerObj.Id : PreferredConnectionBrokerId.GetValueOrDefault(0);

                if (brokerId != 0)
                {
                    var helper = new ListsProcessHelper(session);
                    // The id written back is the Id of the object returned by the session lookup,
                    // not the raw argument.
                    var broker = (ConnectionBroker)helper.GetListObjByID(RASObject.ConnectionBroker, brokerId,
                        false, false, 0, false);
                    model.PreferredConnectionBrokerId = broker.Id;
                }
            }
            if (!string.IsNullOrEmpty(ForwardHttpServers))
                model.ForwardHttpServers = CommonProcessHelper.ParseServers(ForwardHttpServers, 81u);
            model.EnableGatewayPort = EnableGatewayPort.GetValueOrDefault(model.EnableGatewayPort);
            model.GatewayPort = GatewayPort.GetValueOrDefault(model.GatewayPort);
            model.OnlyAllowAcmeHttp = OnlyAllowAcmeHttp.GetValueOrDefault(model.OnlyAllowAcmeHttp);
            model.EnableRDP = EnableRDP.GetValueOrDefault(model.EnableRDP);
            model.RDPPort = RDPPort.GetValueOrDefault(model.RDPPort);
            model.Broadcast = Broadcast.GetValueOrDefault(model.Broadcast);
            model.EnableRDPUDP = EnableRDPUDP.GetValueOrDefault(model.EnableRDPUDP);
            model.EnableDeviceManagerPort = EnableDeviceManagerPort.GetValueOrDefault(model.EnableDeviceManagerPort);
            model.DOSPro = DOSPro.GetValueOrDefault(model.DOSPro);
            model.EnableSSL = EnableSSL.GetValueOrDefault(model.EnableSSL);
            model.SSLPort = SSLPort.GetValueOrDefault(model.SSLPort);
            model.MinSSLVersion = MinSSLVersion.GetValueOrDefault(model.MinSSLVersion);
            model.CipherPreference = CipherPreference.GetValueOrDefault(model.CipherPreference);

            // A cipher string without an explicit strength implies Custom. Example: Cipher set and
            // CipherStrength null gives Custom; Cipher set with CipherStrength given keeps that
            // strength; neither given keeps the model's current strength.
            if (!string.IsNullOrEmpty(Cipher) && !CipherStrength.HasValue)
                model.CipherStrength = Core.OutputModels.CipherStrength.Custom;
            else
                model.CipherStrength = CipherStrength.GetValueOrDefault(model.CipherStrength);

            // Runs only when some cipher-related parameter was supplied, after MinSSLVersion and
            // CipherStrength have already been written to the model, so those values are in place
            // when SetCipherStr runs. Cipher may be null here when only the version or strength
            // changed, and a false result aborts the update.
            if ((MinSSLVersion != null || CipherStrength != null || !string.IsNullOrEmpty(Cipher))
                                    && !model.SetCipherStr(Cipher))

                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                       ResourceName.IDS_FAILED_TO_UPDATE_CIPHER_STRING);
            
            // Same pattern as the broker: auto stores 0, CertificateObj takes precedence over
            // CertificateId, and a resulting 0 keeps the current certificate. Example:
            // CertificateObj with Id 5 and CertificateId 9 gives 5.
            if ((bool)AutoCertificate)
            {
                model.CertificateId = 0;
            }
            else
            {
                UInt32 certificateId = CertificateObj != null ? CertificateObj.Id : CertificateId.GetValueOrDefault(0);

                if (certificateId != 0)
                {
                    var helper = new CertificateProcessHelper(session);
                    var cert = helper.GetCertObjByID(certificateId, false);

                    // A certificate whose type is Request is refused; otherwise the chosen id
                    // itself, not the fetched object's Id, is stored.
                    if (cert.Type == CertificateType.Request)
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                           ResourceName.IDS_FAILED_TO_UPDATE_CERTIFICATEID);

                    model.CertificateId = certificateId;
                }
            }

            model.EnableHSTS = EnableHSTS.GetValueOrDefault(model.EnableHSTS);
            model.HSTSMaxAge = HSTSMaxAge.GetValueOrDefault(model.HSTSMaxAge);
            model.HSTSIncludeSubdomains = HSTSIncludeSubdomains.GetValueOrDefault(model.HSTSIncludeSubdomains);
            model.HSTSPreload = HSTSPreload.GetValueOrDefault(model.HSTSPreload);
            model.EnableUserPortal = EnableUserPortal.GetValueOrDefault(model.EnableUserPortal);
            model.UserPortalPort = UserPortalPort.GetValueOrDefault(model.UserPortalPort);
            model.AllowCORS = AllowCORS.GetValueOrDefault(model.AllowCORS);
            if (AllowedDomainsForCORS != null) 
                model.AllowedDomainsForCORS = AllowedDomainsForCORS;
            model.UseClientIPDetectionService = UseClientIPDetectionService.GetValueOrDefault(model.UseClientIPDetectionService);
            // Null keeps the stored URL, but an empty string is copied through.
            if (ClientIPPDetectionServiceURL != null)
                model.ClientIPPDetectionServiceURL = ClientIPPDetectionServiceURL;
            model.DetectClientMode = DetectClientMode.GetValueOrDefault(model.DetectClientMode);
            model.ClientDetectionTimeout = ClientDetectionTimeout.GetValueOrDefault(model.ClientDetectionTimeout);
            model.BrowserCacheTimeInMonths = BrowserCacheTimeInMonths.GetValueOrDefault(model.BrowserCacheTimeInMonths);
            model.LaunchMethod = LaunchMethod.GetValueOrDefault(model.LaunchMethod);
            model.AllowLaunchMethod = AllowLaunchMethod.GetValueOrDefault(model.AllowLaunchMethod);
            model.AllowAppsInNewTab = AllowAppsInNewTab.GetValueOrDefault(model.AllowAppsInNewTab);
            model.UsePreWin2000LoginFormat = UsePreWin2000LoginFormat.GetValueOrDefault(model.UsePreWin2000LoginFormat);
            model.AllowEmbed = AllowEmbed.GetValueOrDefault(model.AllowEmbed);
            model.UseAutoKeyboardDetect = UseAutoKeyboardDetect.GetValueOrDefault(model.UseAutoKeyboardDetect);
            // Only a supplied value overwrites, matching the effect of the GetValueOrDefault
            // pattern used elsewhere.
            if (ClipboardDirection != null)
            {
                model.ClipboardDirection = ClipboardDirection.GetValueOrDefault();
            }
            if (FileTransferMode != null)
            {
                model.FileTransferMode = FileTransferMode.GetValueOrDefault();
            }
            model.EnableAlternateNLBHost = EnableAlternateNLBHost.GetValueOrDefault(model.EnableAlternateNLBHost);
            // Empty host text is ignored, so the stored host cannot be cleared through this
            // parameter.
            if (!string.IsNullOrEmpty(AlternateNLBHost))
                model.AlternateNLBHost = AlternateNLBHost;
            model.EnableAlternateNLBPort = EnableAlternateNLBPort.GetValueOrDefault(model.EnableAlternateNLBPort);
            model.AlternateNLBPort = AlternateNLBPort.GetValueOrDefault(model.AlternateNLBPort);
            model.EnableWyseSupport = EnableWyseSupport.GetValueOrDefault(model.EnableWyseSupport);
            model.DisableWyseCertWarn = DisableWyseCertWarn.GetValueOrDefault(model.DisableWyseCertWarn);
            // SecurityMode is updated before the MAC lists, so the warnings below check the mode
            // in force after this call. Example: SecurityMode AllowOnly with MACAllowExcept
            // supplied logs a warning and still stores the list.
            model.SecurityMode = SecurityMode.GetValueOrDefault(model.SecurityMode);
            if (MACAllowExcept != null)
            {
                if (model.SecurityMode == GatewaySecurityMode.AllowOnly)
                {
                    String logMessage = "Update Security 'MACAllowExceptLst' is not effective - Security mode is set to: " + model.SecurityMode.ToString() + ".";
                    session.Log(logMessage, LogLevel.Warning);
                }

                // ToList copies the array into a new list that replaces the model's list.
                model.MACAllowExcept = MACAllowExcept.ToList<string>();
            }

            if (MACAllowOnly != null)
            {
                if (model.SecurityMode == GatewaySecurityMode.AllowAllExcept)
                {
                    String logMessage = "Update Security 'MACAllowOnly' is not effective - Security mode is set to: " + model.SecurityMode.ToString() + ".";
                    session.Log(logMessage, LogLevel.Warning);
                }

                model.MACAllowOnly = MACAllowOnly.ToList<string>();
            }

            model.BlockAccessStandardRASSessions = BlockAccessStandardRASSessions.GetValueOrDefault(model.BlockAccessStandardRASSessions);
            model.BlockAccessUserPortal = BlockAccessUserPortal.GetValueOrDefault(model.BlockAccessUserPortal);
            model.BlockAccessSessionLaunchWebAPI = BlockAccessSessionLaunchWebAPI.GetValueOrDefault(model.BlockAccessSessionLaunchWebAPI);
            model.BlockAccessSessionLaunchCBAPI = BlockAccessSessionLaunchCBAPI.GetValueOrDefault(model.BlockAccessSessionLaunchCBAPI);

            // Reads the model value just updated, so while session launch through the web API is
            // blocked, whether by this call or before it, the deprecated web API is blocked too
            // and the BlockAccessDeprecatedWebAPI parameter is ignored.
            if (model.BlockAccessSessionLaunchWebAPI)
            {
                model.BlockAccessDeprecatedWebAPI = true;
            }
            else
            {
                model.BlockAccessDeprecatedWebAPI = BlockAccessDeprecatedWebAPI.GetValueOrDefault(model.BlockAccessDeprecatedWebAPI);
            }
            if (WebAPISecret != null)
                model.WebAPISecret = WebAPISecret;

            if (!String.IsNullOrEmpty(WebRequestsURL))
            {
                StringBuilder parsedUrl = new StringBuilder();
                if (WebRequestsURL.Contains("www.") &&
                   !WebRequestsURL.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase) &&
                   !WebRequestsURL.StartsWith("https://", StringComparison.CurrentCultureIgnoreCase))
                {
                    parsedUrl.Append("http://");
                }
                parsedUrl.Append(WebRequestsURL);
                if (!ProcessHelpers.CheckURLValid(parsedUrl.ToString()))
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_NOT_A_VALID_URL_FORMAT);
                }
                else
                {
                    model.WebRequestsURL = parsedUrl.ToString();
                }
            }
            // Empty cookie text is ignored rather than stored.
            if (!String.IsNullOrEmpty(WebCookie))
                model.WebCookie = WebCookie;
            // Returning true reports that the model was updated; every rejection above leaves
            // through an exception instead.
            model.UseSecureWebCookie = UseSecureWebCookie.GetValueOrDefault(model.UseSecureWebCookie);
            return true;
        }
        /// <summary>
        /// Rejects an auto switch given together with an explicit broker or certificate choice,
        /// since UpdateObject would otherwise let the switch win without notice, then defers to the
        /// base checks.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if ((bool)AutoPreferredConnectionBroker && (PreferredConnectionBrokerObj != null || PreferredConnectionBrokerId != null))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                       ResourceName.IDS_CANNOT_UPDATE_CONNECTION_BROKER);

            if ((bool)AutoCertificate && (CertificateObj != null || CertificateId != null))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_CANNOT_UPDATE_CERTIFICATE);

            return base.ValidateInputModel();
        }
    }
}
