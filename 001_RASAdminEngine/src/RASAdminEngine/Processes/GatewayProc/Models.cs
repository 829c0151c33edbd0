/*
 * Defines the parameter model for a PowerShell-style command that changes an existing Gateway
 * object, and copies the supplied parameters onto that object. The caller first picks the target
 * gateway through one of three parameter sets: Server (with optional SiteId), Id, or a Gateway
 * piped in as InputObject. Optional parameters are nullable or empty by default, and a missing
 * value leaves the matching gateway setting as it is. ValidateInputModel rejects conflicting
 * switch and id combinations before UpdateObject runs. UpdateObject validates IP, binding, cipher,
 * certificate and URL inputs, looks up brokers and certificates through the session from
 * ParentProcess, and raises SettingVer once every assignment has gone through.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Net.Sockets;
using System.Security;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Text;
using Newtonsoft.Json;

namespace RASAdminEngine.Processes.GatewayProc
{
    /// <summary>
    /// Input model for updating one Gateway; the base class supplies the m_Name, m_SiteId, m_Id and
    /// m_InputObject fields behind the selector properties.
    /// </summary>
    public class SetGatewayProcModel : ListObjInputModel<Gateway>
    {
        #region ParameterSet: Server/Id
        /// <summary>
        /// Server parameter set: the gateway is chosen by server name at position 0, stored in
        /// m_Name; RASOptions also ties this parameter to NewServer.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true, AlternativeNameFor= "NewServer")]
        public string Server
        {
            get => m_Name;
            set => m_Name = value;
        }

        /// <summary>
        /// Optional site id that goes with Server in the same parameter set; when it is not given,
        /// m_SiteId keeps whatever value the base class holds.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        /// <summary>
        /// Id parameter set: the gateway is chosen only by its numeric id at position 0.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get => m_Id;
            set => m_Id = value;
        }

        /// <summary>
        /// InputObject parameter set: a Gateway object taken from the pipeline, stored untyped in
        /// m_InputObject and cast back to Gateway on read.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Gateway InputObject
        {
            get => (Gateway)m_InputObject;
            set => m_InputObject = value;
        }
        #endregion

        /// <summary>
        /// From here on, each nullable setting means "leave unchanged" when it is null;
        /// UpdateObject copies only the values the caller actually supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// New server name for the gateway; UpdateObject applies it only when it is non-empty, so
        /// an empty string cannot clear the server name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewServer { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// ValidateServer with Min = 0 lets the public address be empty, and UpdateObject copies
        /// any non-null value, so passing "" clears it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateServer(Min = 0)]
        public string PublicAddress { get; set; }

        [Parameter(Mandatory = false)]
        public IPVersion? IPVersion { get; set; }

        /// <summary>
        /// Comma-separated list of addresses; each entry must parse as an IP of the family allowed
        /// by the gateway's IPVersion, or UpdateObject throws.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string IPs { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string BindV4Addresses { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string OptimizeConnectionIPv4 { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string BindV6Addresses { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string OptimizeConnectionIPv6 { get; set; }

        /// <summary>
        /// The InheritDefault* flags decide which groups of settings follow the site defaults; each
        /// one is copied only when supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? InheritDefaultModeSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultNetworkSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultSslTlsSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultUserPortalSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultWyseSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultSecuritySettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefaultWebSettings { get; set; }

        [Parameter(Mandatory = false)]
        public GatewayMode? Mode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? NormalModeForwarding { get; set; }


        /// <summary>
        /// Comma-separated server list, handed to CommonProcessHelper.ParseServers with 80 as its
        /// port argument.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string ForwardGatewayServers { get; set; }

        /// <summary>
        /// Switch that sets the preferred broker id to 0; it cannot be combined with
        /// PreferredConnectionBrokerObj or PreferredConnectionBrokerId (see ValidateInputModel).
        /// </summary>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        [ParamAlias("AutoPreferredBroker", APIVersion.v4)]
        public SwitchParameter AutoPreferredConnectionBroker { get; set; }

        /// <summary>
        /// Broker object whose Id takes precedence over PreferredConnectionBrokerId when both are
        /// given; hidden from REST.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias("PreferredBrokerObj", APIVersion.v4)]
        public ConnectionBroker PreferredConnectionBrokerObj { get; set; }

        /// <summary>
        /// Broker id; a value of 0 or null leaves the current preferred broker unchanged, and any
        /// other value must resolve to an existing ConnectionBroker.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ParamAlias("PreferredBrokerId", APIVersion.v4)]
        public uint? PreferredConnectionBrokerId { get; set; }


        /// <summary>
        /// Comma-separated server list, handed to CommonProcessHelper.ParseServers with 81 as its
        /// port argument.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string ForwardHttpServers { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableGatewayPort { get; set; }

        /// <summary>
        /// Port numbers on this model are declared with the range 1 to 65535.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? GatewayPort { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OnlyAllowAcmeHttp { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableRDP { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? RDPPort { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Broadcast { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableRDPUDP{ get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableDeviceManagerPort { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DOSPro { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableSSL { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? SSLPort { get; set; }

        [Parameter(Mandatory = false)]
        public AcceptedSSLVersion? MinSSLVersion { get; set; }

        [Parameter(Mandatory = false)]
        public CipherStrength? CipherStrength { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Cipher { get; set; }

        [Parameter(Mandatory = false)]
        public bool? CipherPreference { get; set; }

        /// <summary>
        /// Switch that sets CertificateId to 0; it cannot be combined with CertificateObj or
        /// CertificateId.
        /// </summary>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter AutoCertificate { get; set; }

        /// <summary>
        /// Existing certificate object; its Id takes precedence over CertificateId and over any
        /// certificate file paths.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public Certificate CertificateObj { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? CertificateId { get; set; }

        /// <summary>
        /// Path of a .pfx file to import when no certificate id is given; it is imported together
        /// with PfxPassword.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(new[] { ".pfx" })]
        public string PfxFile
        {
            get
            {
                return _pfxFile;
            }
            set
            {
                // Environment variables are expanded on assignment, so "%TEMP%\gw.pfx" is stored
                // as the full path; assigning null is ignored and the earlier value stays.
                if (value != null)
                    _pfxFile = Environment.ExpandEnvironmentVariables(value);
            }
        }
        /// <summary>
        /// Backing field for PfxFile, holding the already expanded path.
        /// </summary>
        string _pfxFile;

        /// <summary>
        /// Password for PfxFile, handled as a SecureString and converted for JSON by
        /// SecureStringConverter.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString PfxPassword { get; set; }

        /// <summary>
        /// Certificate file to import when neither a certificate id nor PfxFile is given; it is
        /// expanded like PfxFile.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(new[] { ".crt", ".p12", ".pem" })]
        public string CertificateFile
        {
            get
            {
                return _certificateFile;
            }
            set
            {
                if (value != null)
                    _certificateFile = Environment.ExpandEnvironmentVariables(value);
            }
        }
        /// <summary>
        /// Backing field for CertificateFile, holding the already expanded path.
        /// </summary>
        string _certificateFile;


        /// <summary>
        /// Optional separate private key file; it is only valid together with CertificateFile, and
        /// when it is absent CertificateFile itself is passed as the key source.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(new[] { ".crt", ".p12", ".pem" })]
        public string PrivateKeyFile
        {
            get
            {
                return _privateKeyFile;
            }
            set
            {
                if (value != null)
                    _privateKeyFile = Environment.ExpandEnvironmentVariables(value);
            }
        }
        /// <summary>
        /// Backing field for PrivateKeyFile, holding the already expanded path.
        /// </summary>
        string _privateKeyFile;

        [Parameter(Mandatory = false)]
        public bool? EnableHSTS { get; set; }

        /// <summary>
        /// HSTS max age is declared in the range 4 to 120.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(4, 120)]
        public uint? HSTSMaxAge { get; set; }

        [Parameter(Mandatory = false)]
        public bool? HSTSIncludeSubdomains { get; set; }

        [Parameter(Mandatory = false)]
        public bool? HSTSPreload { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableUserPortal { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? UserPortalPort { get; set; }

        [Parameter(Mandatory = false)]
        public LaunchMethod? LaunchMethod { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowLaunchMethod { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowAppsInNewTab { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UsePreWin2000LoginFormat { get; set; }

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
        /// When supplied, this list replaces the gateway's whole CORS domain list; an empty list
        /// clears it.
        /// </summary>
        [Parameter(Mandatory = false)]
        public List<string> AllowedDomainsForCORS { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseClientIPDetectionService { get; set; }

        /// <summary>
        /// Copied with ?? in UpdateObject, so any non-null value is written, including an empty
        /// string.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateURL]
        public string ClientIPPDetectionServiceURL { get; set; }

        [Parameter(Mandatory = false)]
        public DetectClientMode? DetectClientMode { get; set; }

        /// <summary>
        /// Client detection timeout is declared in the range 15 to 120.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(15, 120)]
        public uint? ClientDetectionTimeout { get; set; }

        /// <summary>
        /// Browser cache time is declared in the range 4 to 120 months.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(4, 120)]
        public uint? BrowserCacheTimeInMonths { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableAlternateNLBHost { get; set; }

        /// <summary>
        /// Copied only when non-empty, so an empty string cannot clear the alternate host.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string AlternateNLBHost { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableAlternateNLBPort { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? AlternateNLBPort { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableWyseSupport { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DisableWyseCertWarn { get; set; }

        [Parameter(Mandatory = false)]
        public GatewaySecurityMode? SecurityMode { get; set; }

        /// <summary>
        /// Full replacement lists for the MAC allow rules; UpdateObject logs a warning when a list
        /// is set that the current SecurityMode does not use.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] MACAllowExcept { get; set; }

        [Parameter(Mandatory = false)]
        public string[] MACAllowOnly { get; set; }

        [Parameter(Mandatory = false)]
        public bool? BlockAccessStandardRASSessions { get; set; }

        [Parameter(Mandatory = false)]
        public bool? BlockAccessUserPortal { get; set; }

        [Parameter(Mandatory = false)]
        public bool? BlockAccessSessionLaunchWebAPI { get; set; }

        [Parameter(Mandatory = false)]
        public bool? BlockAccessSessionLaunchCBAPI { get; set; }

        [Parameter(Mandatory = false)]
        public bool? BlockAccessDeprecatedWebAPI { get; set; }

        /// <summary>
        /// Empty or 16 to 1024 characters; because UpdateObject copies any non-null value, passing
        /// "" clears the secret.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLengthAllowEmpty(16, 1024)]
        public string WebAPISecret { get; set; }

        /// <summary>
        /// URL for web requests; a scheme may be added in UpdateObject before it is checked with
        /// ProcessHelpers.CheckURLValid.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string WebRequestsURL { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string WebCookie { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseSecureWebCookie { get; set; }


        /// <summary>
        /// Applies the supplied parameters to model in place, in a fixed order where later checks
        /// read values written by earlier steps, such as IPVersion before IPs and IPs before
        /// bindings. Any thrown RASOperationException leaves the assignments made so far on model,
        /// and SettingVer is only raised when every step succeeds.
        /// </summary>
        public override bool UpdateObject(Gateway model)
        {
            // A null gateway is reported as a failed update rather than an exception.
            if (model == null)
                return false;

            if(Enabled != null)
                model.Enabled = (bool)Enabled;
            // A null or empty NewServer keeps the current server name.
            if (!string.IsNullOrEmpty(NewServer))
                model.Server = NewServer;

            if (Description != null)
                model.Description = Description;
            if (PublicAddress != null)
                model.PublicAddress = PublicAddress;

            // The session is used later for broker lookup, certificate import and warning logs.
            IRemoteSettings remote = ParentProcess.GetSession();
            // IPVersion is written first because the IP validation and resolution below switch on
            // model.IPVersion, not on the parameter.
            if (IPVersion != null)
                model.IPVersion = (IPVersion)IPVersion;
            // Declared here and created further down, just before the certificate handling.
            CertificateProcessHelper certHelper;
            if (!string.IsNullOrEmpty(IPs))
            {
                string newIPs = "";
                // Entries are split on commas only; each entry is passed to IPAddress.TryParse
                // exactly as it appears after the split.
                var IPArr = IPs.Split(',');
                foreach(var item in IPArr)
                {
                    IPAddress ipAddress;
                    // An entry that does not parse aborts the whole update with an invalid-type
                    // error.
                    if (!IPAddress.TryParse(item, out ipAddress))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_IP_ADDRESS_VALIDATION_FAILED);
                    // The separator is added before the family check, so every accepted address
                    // after the first is preceded by one comma.
                    if (newIPs.Length > 0)
                        newIPs += ",";
                    // Core.IPVersion is written out in full because this class has a property also
                    // named IPVersion.
                    switch (model.IPVersion)
                    {
                        case Core.IPVersion.Version4:
                            if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                            {
                                // The text produced by IPAddress.ToString() is stored, not the
                                // text as typed.
                                newIPs += ipAddress.ToString();
                            }
                            else
                            {
                                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_FAILED_TO_VALIDATE_IP_V4);
                            }
                            break;
                        case Core.IPVersion.Version6:
                            if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
                            {
                                newIPs += ipAddress.ToString();
                            }
                            else
                            {
                                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_FAILED_TO_VALIDATE_IP_V6);
                            }
                            break;
                        // BothVersions accepts any IPv4 or IPv6 address.
                        case Core.IPVersion.BothVersions:
                            if (ipAddress.AddressFamily == AddressFamily.InterNetwork || ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
                            {
                                newIPs += ipAddress.ToString();
                            }
                            else
                            {
                                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_FAILED_TO_VALIDATE_IP_V4_OR_IP_V6);
                                
                            }
                            break;
                    }
                    
                }
                // The new list replaces model.IPs completely; earlier entries are not merged.
                model.IPs = newIPs;
            }
            // When only IPVersion changes, the list is rebuilt: the addresses from
            // ProcessHelpers.resolveServerIPs for the server come first, then existing entries
            // that fit the new version are appended.
            if (IPVersion != null && string.IsNullOrEmpty(IPs))
            {
                string newIPs = ProcessHelpers.resolveServerIPs(model.Server, model.IPVersion);
                // This requires model.IPs to be non-null, since it is split directly.
                var arrIPs = model.IPs.Split(',');
                foreach(var ip in arrIPs)
                {
                    IPAddress outIP;
                    // Existing entries that do not parse are dropped from the rebuilt list.
                    if (!IPAddress.TryParse(ip, out outIP))
                    {
                        continue;
                    }
                    if (model.IPVersion == Core.IPVersion.Version4 && outIP.AddressFamily != AddressFamily.InterNetwork)
                        continue;
                    else if (model.IPVersion == Core.IPVersion.Version6 && outIP.AddressFamily != AddressFamily.InterNetworkV6)
                        continue;
                    // The duplicate test is a substring search on the joined string built so far.
                    if (!newIPs.Contains(ip))
                    {
                        if (newIPs.Length > 0)
                            newIPs += ",";
                        // Calling ToString on a string returns the same text, so the entry is
                        // appended unchanged.
                        newIPs += ip.ToString(CultureInfo.CurrentCulture);
                    }
                }
                model.IPs = newIPs;
            }

            // BindV4Addresses runs after the IP list is final, so it is checked against the
            // updated model.IPs.
            if (!string.IsNullOrEmpty(BindV4Addresses))
            {
                if (BindV4Addresses.Equals("0.0.0.0", StringComparison.CurrentCultureIgnoreCase))
                {
                    model.BindV4Addresses = "";
                }
                else
                {
                    bool IPexist = false;
                    // The binding must equal one whole entry of model.IPs; a list of several
                    // addresses will never match.
                    var arrIPs = model.IPs.Split(',');
                    foreach (var ip in arrIPs)
                    {
                        if (ip.Equals(BindV4Addresses, StringComparison.CurrentCultureIgnoreCase))
                            IPexist = true;
                    }
                    if (IPexist)
                    {
                        model.BindV4Addresses = BindV4Addresses;
                    }
                    else
                    {
                        // An address that is not among the gateway's IPs raises ObjectNotFound.
                        throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_BINDING_IP_FOR_V4);
                    }
                }
            }

            // The IPv4 optimize list cannot be set on an IPv6-only gateway; it accepts the markers
            // "<ALL>"/"<NONE>" (compared case-sensitively) or explicit addresses.
            if (!string.IsNullOrEmpty(OptimizeConnectionIPv4))
            {
                if (model.IPVersion == Core.IPVersion.Version6)
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_OPTIMIZE_V4_CONNECTION_IP_CANNOT_SET_IPV4);
                }
                else if (OptimizeConnectionIPv4.Equals("<ALL>", StringComparison.CurrentCulture) || OptimizeConnectionIPv4.Equals("<NONE>", StringComparison.CurrentCulture))
                {
                    model.OptimizeConnectionIPv4 = OptimizeConnectionIPv4;
                }
                else
                {
                    var arrIPs = OptimizeConnectionIPv4.Split(',');
                    foreach (var ip in arrIPs)
                    {
                        if (!(model.IPs.Contains(ip) || ip.Equals("127.0.0.1", StringComparison.CurrentCultureIgnoreCase)))
                            throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_OPTIMIZE_V4_CONNECTION_IP);
                    }
                    model.OptimizeConnectionIPv4 = OptimizeConnectionIPv4.Replace(',', ';');
                }
            }
            // IPv6 counterpart of the IPv4 binding step: "::" clears the binding, and any other
            // value must equal one entry of model.IPs.
            if (!string.IsNullOrEmpty(BindV6Addresses))
            {
                if (BindV6Addresses.Equals("::", StringComparison.CurrentCultureIgnoreCase))
                {
                    model.BindV6Addresses = "";
                }
                else
                {
                    bool IPexist = false;
                    var arrIPs = model.IPs.Split(',');
                    foreach (var ip in arrIPs)
                    {
                        if (ip.Equals(BindV6Addresses, StringComparison.CurrentCultureIgnoreCase))
                            IPexist = true;
                    }
                    if (IPexist)
                    {
                        model.BindV6Addresses = BindV6Addresses;
                    }
                    else
                    {
                        throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_BINDING_IP_FOR_V6);
                    }
                }
            }

            // The IPv6 optimize list cannot be set on an IPv4-only gateway; it follows the same
            // marker and list rules as IPv4, with ::1 as the allowed loopback.
            if (!string.IsNullOrEmpty(OptimizeConnectionIPv6))
            {
                if (model.IPVersion == Core.IPVersion.Version4)
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_OPTIMIZE_V4_CONNECTION_IP_CANNOT_SET_IPV6);
                }
                else if (OptimizeConnectionIPv6.Equals("<ALL>", StringComparison.CurrentCulture) || OptimizeConnectionIPv6.Equals("<NONE>", StringComparison.CurrentCulture))
                {
                    model.OptimizeConnectionIPv6 = OptimizeConnectionIPv6;
                }
                else
                { 
                    var arrIPs = OptimizeConnectionIPv6.Split(',');
                    foreach (var ip in arrIPs)
                    {
                        // A mismatch here raises ObjectNotFound, unlike the IPv4 branch, which
                        // raises InvalidData with the same resource.
                        if (!(model.IPs.Contains(ip) || ip.Equals("::1", StringComparison.CurrentCultureIgnoreCase)))
                            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_OPTIMIZE_V4_CONNECTION_IP);
                    }
                    // Stored with semicolons, like the IPv4 list: "fe80::5,::1" becomes
                    // "fe80::5;::1".
                    model.OptimizeConnectionIPv6 = OptimizeConnectionIPv6.Replace(',', ';');
                }
            }

            // Each ?? line keeps the model's current value when the parameter was not supplied.
            model.InheritDefaultModeSettings                = InheritDefaultModeSettings                ?? model.InheritDefaultModeSettings;
            model.InheritDefaultNetworkSettings             = InheritDefaultNetworkSettings             ?? model.InheritDefaultNetworkSettings;
            model.InheritDefaultSslTlsSettings              = InheritDefaultSslTlsSettings              ?? model.InheritDefaultSslTlsSettings;
            model.InheritDefaultUserPortalSettings          = InheritDefaultUserPortalSettings          ?? model.InheritDefaultUserPortalSettings;
            model.InheritDefaultWyseSettings                = InheritDefaultWyseSettings                ?? model.InheritDefaultWyseSettings;
            model.InheritDefaultSecuritySettings            = InheritDefaultSecuritySettings            ?? model.InheritDefaultSecuritySettings;
            model.InheritDefaultWebSettings                 = InheritDefaultWebSettings                 ?? model.InheritDefaultWebSettings;

            model.Mode                                      = Mode                                      ?? model.Mode;
            model.NormalModeForwarding                      = NormalModeForwarding                      ?? model.NormalModeForwarding;
            model.CipherPreference                          = CipherPreference                          ?? model.CipherPreference;

            // Replaces the forward list only when a non-empty string is given; ParseServers
            // receives 80 as its port argument.
            if (!string.IsNullOrEmpty(ForwardGatewayServers))
                model.ForwardGatewayServers = CommonProcessHelper.ParseServers(ForwardGatewayServers, 80);

            // The switch wins outright; the id 0 is written without any broker lookup.
            if (AutoPreferredConnectionBroker)
            {
                model.PreferredConnectionBrokerId = 0;
            }
            else
            {
                // The object's Id takes precedence over the plain id; if neither is given, broker
                // is 0 and the current setting stays.
                var broker = (PreferredConnectionBrokerObj != null) ? PreferredConnectionBrokerObj.Id : (PreferredConnectionBrokerId ?? 0);
                if (broker != 0)
                {
                    ListsProcessHelper listHelper = new ListsProcessHelper(remote);
                    // The broker is looked up before the id is stored, so an id that does not
                    // exist cannot be saved silently; the stored value is the Id of the returned
                    // object.
                    var getBroker = (ConnectionBroker)listHelper.GetListObjByID(RASObject.ConnectionBroker, broker);
                    model.PreferredConnectionBrokerId = getBroker.Id;
                }
            }

            //Modify the list "forward to HTTP gateway serversList"
            if (!string.IsNullOrEmpty(ForwardHttpServers))
                model.ForwardHttpServers = CommonProcessHelper.ParseServers(ForwardHttpServers, 81);

            // Port and protocol toggles follow the usual rule: null keeps the current value.
            model.EnableGatewayPort                         = EnableGatewayPort                         ?? model.EnableGatewayPort;
            model.GatewayPort                               = GatewayPort                               ?? model.GatewayPort;

            model.OnlyAllowAcmeHttp                         = OnlyAllowAcmeHttp                         ?? model.OnlyAllowAcmeHttp;
            model.EnableRDP                                 = EnableRDP                                 ?? model.EnableRDP;
            model.RDPPort                                   = RDPPort                                   ?? model.RDPPort;
            model.Broadcast                                 = Broadcast                                 ?? model.Broadcast;

            //modify the list "non-secure connections" settings
            model.EnableRDPUDP                              = EnableRDPUDP                              ?? model.EnableRDPUDP;
            model.EnableDeviceManagerPort                   = EnableDeviceManagerPort                   ?? model.EnableDeviceManagerPort;

            //modify the list "DoS Protection"
            model.DOSPro                                    = DOSPro                                    ?? model.DOSPro;

            //modify the list "SSL/TLS bridging" settings
            model.EnableSSL                                 = EnableSSL                                 ?? model.EnableSSL;
            model.SSLPort                                   = SSLPort                                   ?? model.SSLPort;

            model.MinSSLVersion                             = MinSSLVersion                             ?? model.MinSSLVersion;
            // Giving a cipher string without a strength forces the strength to Custom; if a
            // strength is also given, that strength is used.
            if (!string.IsNullOrEmpty(Cipher) && CipherStrength == null)
                model.CipherStrength = Core.OutputModels.CipherStrength.Custom;
            else
                model.CipherStrength                        = CipherStrength                            ?? model.CipherStrength;
            // The cipher string is rebuilt whenever any SSL version, strength or cipher input is
            // present; Cipher may be null here, for example when only MinSSLVersion was given.
            if (MinSSLVersion != null || CipherStrength != null || !string.IsNullOrEmpty(Cipher))
            {
                // A false result from SetCipherStr aborts the update with
                // IDS_FAILED_TO_UPDATE_CIPHER_STRING.
                if (!model.SetCipherStr(Cipher))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_UPDATE_CIPHER_STRING);
            }

            // Certificate source precedence: the AutoCertificate switch, then an existing
            // certificate id, then PfxFile, then CertificateFile with an optional PrivateKeyFile.
            certHelper = new CertificateProcessHelper(remote);
            //the server uses an automatically renewed Let's Encrypt certificate instead of a locally stored certificate
            if (AutoCertificate)
            {
                // Id 0 is written for the automatic certificate, with no lookup.
                model.CertificateId = 0;
            }
            else
            {
                // The object's Id takes precedence over CertificateId; a result of 0 falls through
                // to the file imports.
                var certId = (CertificateObj != null) ? CertificateObj.Id : (CertificateId ?? 0);
                if (certId != 0)
                {
                    var c = certHelper.GetCertObjByID(certId);
                    // A certificate of type Request is rejected; any other type that is found is
                    // assigned by id.
                    if (c.Type == CertificateType.Request)
                    {
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_UPDATE_CERTIFICATEID);
                    }
                    model.CertificateId = certId;
                }
                else if (!string.IsNullOrEmpty(PfxFile))
                {
                    // The pfx is imported under the gateway's object name and site, marked for
                    // Gateway usage, and its new id becomes the gateway's certificate.
                    var c = certHelper.ImportPfx(model.GetObjectName(), model.SiteId, "", PfxFile, PfxPassword, (uint)CertificateUsages.Gateway, true);
                    model.CertificateId = c.Id;
                }
                else
                {
                    // A private key on its own is an error; it must come with a certificate file.
                    if (!string.IsNullOrEmpty(PrivateKeyFile) && string.IsNullOrEmpty(CertificateFile))
                    {
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_MISSING_CERTIFICATE);
                    }
                    if (!string.IsNullOrEmpty(CertificateFile))
                    {
                        // Without a separate key file, the certificate file is also passed as the
                        // key source, for example a .pem that holds both.
                        var priKey = !string.IsNullOrEmpty(PrivateKeyFile) ? PrivateKeyFile : CertificateFile;
                        var c = certHelper.ImportCertificate(model.GetObjectName(), model.SiteId, "", priKey, CertificateFile, (uint)CertificateUsages.Gateway, true);
                        model.CertificateId = c.Id;
                    }
                }
            }
            // HSTS settings are copied independently; nothing here checks them against EnableHSTS.
            model.EnableHSTS                                = EnableHSTS                                ?? model.EnableHSTS;
            model.HSTSMaxAge                                = HSTSMaxAge                                ?? model.HSTSMaxAge;
            model.HSTSIncludeSubdomains                     = HSTSIncludeSubdomains                     ?? model.HSTSIncludeSubdomains;
            model.HSTSPreload                               = HSTSPreload                               ?? model.HSTSPreload;

            //modify the list "http user portal" settings
            model.EnableUserPortal                          = EnableUserPortal                          ?? model.EnableUserPortal;
            model.UserPortalPort                            = UserPortalPort                            ?? model.UserPortalPort;

            // The CORS flag and the domain list are separate: the list changes only when
            // AllowedDomainsForCORS is non-null.
            model.AllowCORS                                 = AllowCORS                                 ?? model.AllowCORS;
            if (AllowedDomainsForCORS != null)
                model.AllowedDomainsForCORS                 = AllowedDomainsForCORS;

            //modify the list "http user portal client detection"
            model.UseClientIPDetectionService               = UseClientIPDetectionService               ?? model.UseClientIPDetectionService;
            // Unlike most string settings here, an empty string is copied, because only null is
            // skipped.
            model.ClientIPPDetectionServiceURL              = ClientIPPDetectionServiceURL              ?? model.ClientIPPDetectionServiceURL;
            model.DetectClientMode                          = DetectClientMode                          ?? model.DetectClientMode;
            model.ClientDetectionTimeout                    = ClientDetectionTimeout                    ?? model.ClientDetectionTimeout;

            //modify the list "general" settings
            model.BrowserCacheTimeInMonths                  = BrowserCacheTimeInMonths                  ?? model.BrowserCacheTimeInMonths;

            //modify the list "advanced user portal" settings
            model.LaunchMethod                              = LaunchMethod                              ?? model.LaunchMethod;
            model.AllowLaunchMethod                         = AllowLaunchMethod                         ?? model.AllowLaunchMethod;
            model.AllowAppsInNewTab                         = AllowAppsInNewTab                         ?? model.AllowAppsInNewTab;
            model.UsePreWin2000LoginFormat                  = UsePreWin2000LoginFormat                  ?? model.UsePreWin2000LoginFormat;
            model.AllowEmbed                                = AllowEmbed                                ?? model.AllowEmbed;
            //modify the list "session startup"                            
            model.UseAutoKeyboardDetect                     = UseAutoKeyboardDetect                     ?? model.UseAutoKeyboardDetect;

            //modify the list "shared clipboard and file transfer" 
            if (ClipboardDirection != null)
            {
                // The explicit casts unwrap the nullable enums once the null check has passed.
                model.ClipboardDirection = (ClipboardDirections)ClipboardDirection;
            }
            if (FileTransferMode != null)
            {
                model.FileTransferMode = (FileTransferControlMode)FileTransferMode;
            }

            //modify the list "wyse" settings
            model.EnableAlternateNLBHost                    = EnableAlternateNLBHost                    ?? model.EnableAlternateNLBHost;
            // An empty host is ignored, so this parameter cannot clear the alternate host.
            if (!string.IsNullOrEmpty(AlternateNLBHost))
                model.AlternateNLBHost                                        = AlternateNLBHost;
            model.EnableAlternateNLBPort                    = EnableAlternateNLBPort                    ?? model.EnableAlternateNLBPort;
            model.AlternateNLBPort                          = AlternateNLBPort                          ?? model.AlternateNLBPort;
            model.EnableWyseSupport                         = EnableWyseSupport                         ?? model.EnableWyseSupport;
            model.DisableWyseCertWarn                       = DisableWyseCertWarn                       ?? model.DisableWyseCertWarn;

            // SecurityMode is applied before the MAC lists so the warnings below compare against
            // the new mode.
            model.SecurityMode                              = SecurityMode                              ?? model.SecurityMode;
            if (MACAllowExcept != null)
            {
                // The list is still stored even when the current mode does not use it; only a
                // warning is logged.
                if (model.SecurityMode == GatewaySecurityMode.AllowOnly)
                {
                    //warn inactive effect
                    string message = "Update Security 'MACAllowExceptLst' is not effective - Security mode is set to: " + model.SecurityMode.ToString() + ".";
                    remote.Log(message, LogLevel.Warning);
                } 
                // Both MAC lists replace the stored list entirely, and an empty array clears it.
                model.MACAllowExcept                        = MACAllowExcept.ToList();
            }
            if (MACAllowOnly != null)
            {
                if (model.SecurityMode == GatewaySecurityMode.AllowAllExcept)
                {
                    //warn inactive effect
                    string message = "Update Security 'MACAllowOnly' is not effective - Security mode is set to: " + model.SecurityMode.ToString() + ".";
                    remote.Log(message, LogLevel.Warning);
                }
                model.MACAllowOnly                          = MACAllowOnly.ToList();
            }
            model.BlockAccessStandardRASSessions            = BlockAccessStandardRASSessions            ?? model.BlockAccessStandardRASSessions;
            model.BlockAccessUserPortal                     = BlockAccessUserPortal                     ?? model.BlockAccessUserPortal;
            model.BlockAccessSessionLaunchWebAPI            = BlockAccessSessionLaunchWebAPI            ?? model.BlockAccessSessionLaunchWebAPI;
            model.BlockAccessSessionLaunchCBAPI             = BlockAccessSessionLaunchCBAPI             ?? model.BlockAccessSessionLaunchCBAPI;
            // This check reads model.BlockAccessSessionLaunchWebAPI after the update, so a block
            // already set on the gateway also forces the deprecated API block.
            if (model.BlockAccessSessionLaunchWebAPI == true)
            {
                // force blocking of old style calls if new web api is blocked
                model.BlockAccessDeprecatedWebAPI = true;
            }
            else
            {
                // The BlockAccessDeprecatedWebAPI parameter only takes effect when session launch
                // through the web API is not blocked.
                model.BlockAccessDeprecatedWebAPI           = BlockAccessDeprecatedWebAPI               ?? model.BlockAccessDeprecatedWebAPI;
            }
            // Any non-null secret is written, so "" clears it, which the ValidateLengthAllowEmpty
            // attribute permits.
            model.WebAPISecret                              = WebAPISecret                              ?? model.WebAPISecret;
            if (!string.IsNullOrEmpty(WebRequestsURL))
            {
                StringBuilder urlTemp = new StringBuilder();
                if (WebRequestsURL.Contains("www.") && !WebRequestsURL.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase) && !WebRequestsURL.StartsWith("https://", StringComparison.CurrentCultureIgnoreCase))
                    urlTemp.Append("http://");
                urlTemp.Append(WebRequestsURL);

                // The prefixed form is what gets validated and stored; an invalid URL aborts with
                // InvalidArgument.
                if (!ProcessHelpers.CheckURLValid(urlTemp.ToString()))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_NOT_A_VALID_URL_FORMAT);
                model.WebRequestsURL = urlTemp.ToString();
            }
            // An empty cookie string is ignored, so the current cookie name stays.
            if (!string.IsNullOrEmpty(WebCookie))
                model.WebCookie                             = WebCookie;
            model.UseSecureWebCookie                        = UseSecureWebCookie                        ?? model.UseSecureWebCookie;
            // SettingVer is raised once, after every step has succeeded.
            model.SettingVer++;

            return true;
        }

        /// <summary>
        /// Rejects parameter combinations that contradict each other before any update is
        /// attempted, then defers to the base validation.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // The automatic broker switch cannot be given together with an explicit broker object
            // or id.
            if (AutoPreferredConnectionBroker && (PreferredConnectionBrokerObj != null || PreferredConnectionBrokerId != null))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_CANNOT_UPDATE_CONNECTION_BROKER);

            // The automatic certificate switch cannot be given together with an explicit
            // certificate object or id; certificate file paths are not checked here.
            if (AutoCertificate && (CertificateObj != null || CertificateId != null))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_CANNOT_UPDATE_CERTIFICATE);

            return base.ValidateInputModel();
        }
    }
}
