using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;

#if !PUBLIC_SDK
namespace RASAdminEngine.Processes.GWProc
{
    /*! 
     * ////////////////////////////////////////////////////////////////////////////////
     * \par SetGWDefaultsProc:
     *  The Set-GWDefaultSettings cmdlet is used to set the default RAS site settings. 
     * 
     * \example:
     *  Set-GWDefaultSettings -GWMode Off -ForwardGatewayServers "<gateway>:443" -UsePreWin2000LoginFormat $true 
     *  Set-GWDefaultSettings -GWPort 443 -RDPPort 3389 -EnableClientManagerPort $true 
     *  Set-GWDefaultSettings -GWMode On -EnableHSTS $true -HSTSMaxAge 120 -Confirm:$false
     *  $cert1 = Get-Certificate -Id 1
     *  Set-GWDefaultSettings -CertificateObj $cert1
     *  $cert2 = Get-Certificate -Id 2
     *  Set-GWDefaultSettings -CertificateObj $cert2
     *  $cert3 = Get-Certificate -Id 3
     *  Set-GWDefaultSettings -CertificateObj $cert3
     *
     * @param [in] -SiteID: (Default = 1) process the object of site's Id
     * @param [in] -GWMode: sets Gateway mode (On - Blast Gateway On, Off - Blast Gateway Off, Chain - Blast proxy forwarding mode)
     * @param [in] -NormalModeForwarding: enable/disable setting to forward RDP connections in Normal (Off) mode
     * @param [in] -ForwardGatewayServers: sets a list of Gateway servers to route the traffic to
     * @param [in] -AutoPreferredPA: a switch to set the Preferred PA to 'Automatic'
     * @param [in] -PreferredPAObj: a PA object to set the preferred PA
     * @param [in] -PreferredPAId: selects the Preferred Pod Id to use when connections arrive through this Gateway. If set to 0, it set to 'Automatic'
     * @param [in] -ForwardHttpServers: sets a list of Gateway HTTP servers to route the HTTP traffic to
     * @param [in] -EnableGWPort: indicates whether 'GWPort' is enabled or not
     * @param [in] -GWPort: sets Gateway listening port
     * @param [in] -EnableRDP: indicates whether RDP is enabled or not
     * @param [in] -RDPPort: sets RDP listening port
     * @param [in] -Broadcast: whether to allow connections on a broadcast IP
     * @param [in] -EnableRDPUDP: enable/disable RDP UDP traffic from clients to the Gateway
     * @param [in] -EnableClientManagerPort: indicates whether 'ClientManagerPort' is enabled or not
     * @param [in] -DOSPro: enable/disable protochol DOSPro mode
     * @param [in] -EnableSSL: indicates whether SSL is enabled or not
     * @param [in] -SSLPort: sets SSL port (must be different than 'GWPort' and 'RDPPort'
     * @param [in] -MinSSLVersion: sets WebAccess SSL versions. 
     * @param [in] -CipherStrength: set cipher strength to choose a specific subset of ciphers to use with SSL connections (customized or only low, medium, high or all ciphers)
     * @param [in] -Cipher: contains a list of SSL ciphers that will be used when negotiating an SSL connection (only if CipherStrength is set 'Customized')
     * @param [in] -AutoCertificate: aswitch to set the usage of certificate to 'Automatically'
     * @param [in] -CertificateObj: a certificate object to determine which certificate to use
     * @param [in] -CertificateId: determines which certificate to use (0 for automatic selection)
     * @param [in] -EnableHSTS: indicates whether HSTS is enabled or not
     * @param [in] -HSTSMaxAge: sets the 'max-age' value of the HSTS header. Recommended settings are between 3 to 120
     * @param [in] -HSTSIncludeSubdomains: enable/disable HSTSSubdomains mode
     * @param [in] -HSTSPreload: indicates whether to use 'preload' directive in Strict Transport security header
     * @param [in] -EnableHTML5: indicates whether 'HTML5' is enabled or not
     * @param [in] -HTML5Port: sets HTML5 traffic receiving port
     * @param [in] -UsePreWin2000LoginFormat: forces WebAccess login forms to use the pre-WIN2000 format of <dmonain>\\<username>
     * @param [in] -AllowEmbed: determines whether AppLaunch page can (be embedded) with other Web pages including using iFrames
     * @param [in] -AllowFileTransfer: enable/disable users can upload and download files to and from apps delivered by RASProxy
     * @param [in] -AllowClipboard: enable/disable remote-to-local and local-to-remote clipboard functionality
     * @param [in] -EnableAlternateNLBHost: enable/disable use 'AlternateNLBHost' in load balancing communication
     * @param [in] -AlternateNLBHost: sets the host name of RASProxy Server. Post fixed by ':xx' is required when port is not 80.
     * @param [in] -EnableAlternateNLBPort: enable/disable use 'AlternateNLBPort' in load balancing communication
     * @param [in] -AlternateNLBPort: sets the listening port for load balancer communication with RAS.
     * @param [in] -EnableWyseSupport: indicates whether 'WyseSupport' is enabled or not 
     * @param [in] -SecurityMode: sets IP\\MAC allow\\deny mode.
     * @param [in] -MACAllowExcept: a list that defines the MAC IDs of a specific termine is NOT allowed to use WebAccess (Only if SecurityMode set on ALLOWALLEXCEPT)
     * @param [in] -MACAllowOnly: a list that defines the MAC IDs of a specific termine is ONLY allowed to use WebAccess (Only if SecurityMode set on ALLOWONLY)
     * @param [in] -WebRequestsURL: redirects some specific web pages to a different address if defined. For instance, http://microsoft.com will be redirected to http://google.com.
     * @param [in] -WebCookie: sets browser cookies containing Gateway identification values used for smart routing
     *  
     * \sa:
     *  RASAdminEngine.Core.Process.ListsProcessHelper.SetDefaultListObject
     *  RASAdminEngine.Core.Process.ListsProcessHelper.GetDefaultListObject
     */
    public class SetGWDefaultsProcModel : BaseInputModel<GWDefaultSiteSettings>
    {
        /*
         * \brief Parameters
         * valid flags are
         *  -SiteID (Optional)
         *  -GWMode
         *  -NormalModeForwarding
         *  -ForwardGatewayServers
         *  -AutoPreferredPA
         *  -PreferredPAObj
         *  -PreferredPAId
         *  -ForwardHttpServers
         *  -EnableGWPort
         *  -GWPort
         *  -EnableRDP
         *  -RDPPort
         *  -Broadcast
         *  -EnableRDPUDP
         *  -EnableClientManagerPort
         *  -DOSPro
         *  -EnableSSL
         *  -SSLPort
         *  -MinSSLVersion
         *  -CipherStrength
         *  -Cipher
         *  -AutoCertificate
         *  -CertificateObj
         *  -CertificateId
         *  -EnableHSTS
         *  -HSTSMaxAge
         *  -HSTSIncludeSubdomains
         *  -HSTSPreload
         *  -EnableHTML5
         *  -HTML5Port
         *  -LaunchMethod
         *  -AllowLaunchMethod
         *  -AllowAppsInNewTab
         *  -UsePreWin2000LoginFormat
         *  -AllowEmbed
         *  -AllowFileTransfer
         *  -AllowClipboard
         *  -EnableAlternateNLBHost
         *  -AlternateNLBHost
         *  -EnableAlternateNLBPort
         *  -AlternateNLBPort
         *  -EnableWyseSupport
         *  -SecurityMode
         *  -MACAllowExcept
         *  -MACAllowOnly
         *  -WebRequestsURL
         *  -WebCookie
         */
        [Parameter(
            Mandatory = false)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        [Parameter(
            Mandatory = false)]
        public GatewayMode? GWMode { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? NormalModeForwarding { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateLength(0, 255)]
        public string ForwardGatewayServers { get; set; }

        [Parameter(
            Mandatory = false)]
        public SwitchParameter AutoPreferredPA { get; set; }

        [Parameter(
            Mandatory = false)]
        [HiddenInREST]
        public PA PreferredPAObj { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32? PreferredPAId { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateLength(0, 255)]
        public string ForwardHttpServers { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? EnableGWPort { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateRange(UInt16.MinValue + 1, UInt16.MaxValue)]
        public UInt32? GWPort { get; set; }

        [Parameter(
            Mandatory = false)]
        [Alias("EnableRDPPort")]
        public bool? EnableRDP { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateRange(UInt16.MinValue + 1, UInt16.MaxValue)]
        public UInt32? RDPPort { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? Broadcast { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? EnableRDPUDP { get; set; }

        [Parameter(
            Mandatory = false)]
        [Alias("EnableCMPort")]
        public bool? EnableClientManagerPort { get; set; }

        [Parameter(
            Mandatory = false)]
        [Alias("EnableDOSPro")]
        public bool? DOSPro { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? EnableSSL { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateRange(UInt16.MinValue + 1, UInt16.MaxValue)]
        public UInt32? SSLPort { get; set; }

        [Parameter(
            Mandatory = false)]
        public AcceptedSSLVersions? MinSSLVersion { get; set; }

        [Parameter(
            Mandatory = false)]
        public CipherStrength? CipherStrength { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Cipher { get; set; }

        [Parameter(
            Mandatory = false)]
        public SwitchParameter AutoCertificate { get; set; }

        [Parameter(
            Mandatory = false)]
        [HiddenInREST]
        public Certificate CertificateObj { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32? CertificateId { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? EnableHSTS { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateRange(4, 120)]
        public UInt32? HSTSMaxAge { get; set; }

        [Parameter(
            Mandatory = false)]
        [Alias("HSTSSubdomains")]
        public bool? HSTSIncludeSubdomains { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? HSTSPreload { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? EnableHTML5 { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateRange(UInt16.MinValue + 1, UInt16.MaxValue)]
        public UInt32? HTML5Port { get; set; }

        [Parameter(
            Mandatory = false)]
        public LaunchMethod? LaunchMethod { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? AllowLaunchMethod { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? AllowAppsInNewTab { get; set; }

        [Parameter(
            Mandatory = false)]
        [Alias("UsePreWin2000Login")]
        public bool? UsePreWin2000LoginFormat { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? AllowEmbed { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? AllowFileTransfer { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? AllowClipboard { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? EnableAlternateNLBHost { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateLength(1, 255)]
        public string AlternateNLBHost { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? EnableAlternateNLBPort { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateRange(UInt16.MinValue + 1, UInt16.MaxValue)]
        public UInt32? AlternateNLBPort { get; set; }

        [Parameter(
            Mandatory = false)]
        public bool? EnableWyseSupport { get; set; }

        [Parameter(
            Mandatory = false)]
        public GWSecurityMode? SecurityMode { get; set; }

        [Parameter(
            Mandatory = false)]
        public string[] MACAllowExcept { get; set; }

        [Parameter(
            Mandatory = false)]
        public string[] MACAllowOnly { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateLength(0, 255)]
        public string WebRequestsURL { get; set; }

        [Parameter(
            Mandatory = false)]
        [ValidateLength(0, 255)]
        public string WebCookie { get; set; }

        /*
         * \brief specifies the default ParameterSetName
         */
        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /*
         * \brief for each non valued paramter, This function will complete updating not a specific value,
         *  so everything passed will be updated. This function verifies that everyother option which was 
         *  not specified by the caller is already the same as currently set to prevent incosistent settings.
         * 
         * \return (bool) input model valid flag, it determines on the value of result flag
         */
        public override bool UpdateObject(GWDefaultSiteSettings model)
        {
            IRemoteSettings CurrentSession;
            ParentProcess.GetContext().GetSession(out CurrentSession);
            ListsProcessHelper ListsProcessHelper = new ListsProcessHelper((CRemoteSettings)CurrentSession);

            try
            {
                model.GWMode = GWMode.GetValueOrDefault(model.GWMode);
                model.NormalModeForwarding = NormalModeForwarding.GetValueOrDefault(model.NormalModeForwarding);
                if (ForwardGatewayServers != null)
                {
                    string gws = "";
                    string[] servers = ForwardGatewayServers.Split(new char[] { ',' });
                    foreach (string server in servers)
                    {
                        if (String.IsNullOrEmpty(server))
                            continue;
                        string gw = server;
                        int i = server.IndexOf(':');
                        if (i == -1)
                        {
                            gw = server + ":80";
                        }
                        if (gws.Length > 0)
                            gws += ";";
                        gws += gw;
                    }
                    model.ForwardGatewayServers = gws;
                }
                if ((bool)AutoPreferredPA)
                {
                    model.PreferredPAId = 0;
                }
                else
                {
                    UInt32 PAId = PreferredPAObj != null ? PreferredPAObj.Id : PreferredPAId.GetValueOrDefault(0);
                    if (PAId > 0)
                    {
                        ListsProcessHelper ListHelper = new ListsProcessHelper(CurrentSession);

                        PA pa = (PA)ListHelper.GetListObjByID(RASObjects.PA, PAId, false);
                        model.PreferredPAId = PAId;
                    }
                }
                if (ForwardHttpServers != null)
                {
                    string fhttps = "";
                    string[] fhttpss = ForwardHttpServers.Split(new char[] { ',' });
                    foreach (string server in fhttpss)
                    {
                        if (String.IsNullOrEmpty(server))
                            continue;
                        string fhttp = server;
                        int i = server.IndexOf(':');
                        if (i == -1)
                        {
                            fhttp = server + ":81";
                        }
                        if (fhttps.Length > 0)
                            fhttps += ";";
                        fhttps += fhttp;
                    }
                    model.ForwardHttpServers = fhttps;
                }
                model.EnableGWPort = EnableGWPort.GetValueOrDefault(model.EnableGWPort);
                model.GWPort = GWPort.GetValueOrDefault(model.GWPort);
                model.EnableRDP = EnableRDP.GetValueOrDefault(model.EnableRDP);
                model.RDPPort = RDPPort.GetValueOrDefault(model.RDPPort);
                model.Broadcast = Broadcast.GetValueOrDefault(model.Broadcast);
                model.EnableRDPUDP = EnableRDPUDP.GetValueOrDefault(model.EnableRDPUDP);
                model.EnableClientManagerPort = EnableClientManagerPort.GetValueOrDefault(model.EnableClientManagerPort);
                model.DOSPro = DOSPro.GetValueOrDefault(model.DOSPro);
                model.EnableSSL = EnableSSL.GetValueOrDefault(model.EnableSSL);
                model.SSLPort = SSLPort.GetValueOrDefault(model.SSLPort);
                model.MinSSLVersion = MinSSLVersion.GetValueOrDefault(model.MinSSLVersion);
                if (!String.IsNullOrEmpty(Cipher) && !(this.CipherStrength.HasValue))
                    model.CipherStrength = RASAdminEngine.Core.OutputModels.CipherStrength.Custom;
                else
                    model.CipherStrength = CipherStrength.GetValueOrDefault(model.CipherStrength);
                if (this.MinSSLVersion.HasValue || this.CipherStrength.HasValue || !String.IsNullOrEmpty(Cipher))
                {
                    if (!model.SetCipherStr(Cipher))
                        throw new RASOperationException("Failed to update Cipher string", RASErrorCategory.InvalidOperation);
                }
                if ((bool)AutoCertificate)
                {
                    model.CertificateId = 0;
                }
                else
                {
                    UInt32 certificateId = (CertificateObj != null) ? CertificateObj.Id : CertificateId.GetValueOrDefault(0);
                    if (certificateId > 0)
                    {
                        CertificateProcessHelper CertHelp = new CertificateProcessHelper(CurrentSession);
                        Certificate cert = CertHelp.GetCertObjByID(certificateId, false);
                        if (cert.Status == CertificateStatus.Request)
                            throw new RASOperationException("Failed to update CertificateId - Certificate Requests cannot be assigned", RASErrorCategory.InvalidData);
                        model.CertificateId = certificateId;
                    }
                }
                model.EnableHSTS = EnableHSTS.GetValueOrDefault(model.EnableHSTS);
                model.HSTSMaxAge = HSTSMaxAge.GetValueOrDefault(model.HSTSMaxAge);
                model.HSTSIncludeSubdomains = HSTSIncludeSubdomains.GetValueOrDefault(model.HSTSIncludeSubdomains);
                model.HSTSPreload = HSTSPreload.GetValueOrDefault(model.HSTSPreload);
                model.EnableHTML5 = EnableHTML5.GetValueOrDefault(model.EnableHTML5);
                model.HTML5Port = HTML5Port.GetValueOrDefault(model.HTML5Port);
                model.LaunchMethod = LaunchMethod.GetValueOrDefault(model.LaunchMethod);
                model.AllowLaunchMethod = AllowLaunchMethod.GetValueOrDefault(model.AllowLaunchMethod);
                model.AllowAppsInNewTab = AllowAppsInNewTab.GetValueOrDefault(model.AllowAppsInNewTab);
                model.UsePreWin2000LoginFormat = UsePreWin2000LoginFormat.GetValueOrDefault(model.UsePreWin2000LoginFormat);
                model.AllowEmbed = AllowEmbed.GetValueOrDefault(model.AllowEmbed);
                model.AllowFileTransfer = AllowFileTransfer.GetValueOrDefault(model.AllowFileTransfer);
                model.AllowClipboard = AllowClipboard.GetValueOrDefault(model.AllowClipboard);
                model.EnableAlternateNLBHost = EnableAlternateNLBHost.GetValueOrDefault(model.EnableAlternateNLBHost);
                if (!String.IsNullOrEmpty(AlternateNLBHost))
                    model.AlternateNLBHost = AlternateNLBHost;
                model.EnableAlternateNLBPort = EnableAlternateNLBPort.GetValueOrDefault(model.EnableAlternateNLBPort);
                model.AlternateNLBPort = AlternateNLBPort.GetValueOrDefault(model.AlternateNLBPort);
                model.EnableWyseSupport = EnableWyseSupport.GetValueOrDefault(model.EnableWyseSupport);
                model.SecurityMode = SecurityMode.GetValueOrDefault(model.SecurityMode);
                if (MACAllowExcept != null)
                {
                    if (model.SecurityMode == GWSecurityMode.AllowOnly)
                    {
                        string warnMsg = "Update Security 'MACAllowExceptLst' is not effective - Security mode is set to: " + model.SecurityMode + ".";
                        CurrentSession.Log(warnMsg, LogLevel.Warning);
                    }
                    model.MACAllowExcept = MACAllowExcept.ToList();
                }
                if (MACAllowOnly != null)
                {
                    if (model.SecurityMode == GWSecurityMode.AllowAllExcept)
                    {
                        string warnMsg = "Update Security 'MACAllowOnly' is not effective - Security mode is set to: " + model.SecurityMode + ".";
                        CurrentSession.Log(warnMsg, LogLevel.Warning);
                    }
                    model.MACAllowOnly = MACAllowOnly.ToList();
                }
                if (!String.IsNullOrEmpty(WebRequestsURL))
                {
                    StringBuilder finalUrl = new StringBuilder();
                    
                    if (WebRequestsURL.Contains("www.") && !WebRequestsURL.StartsWith("http://") && !WebRequestsURL.StartsWith("https://"))
                        finalUrl.Append("http://");
                    
                    finalUrl.Append(WebRequestsURL);

                    if (!ProcessHelpers.CheckURLValid(finalUrl.ToString()))
                        throw new RASOperationException("Not a valid URL format", RASErrorCategory.InvalidArgument);

                    model.WebRequestsURL = finalUrl.ToString();
                }
                if (!String.IsNullOrEmpty(WebCookie))
                    model.WebCookie = WebCookie;

                ListsProcessHelper.SetDefaultListObject(model, SiteId);

                return (true);
            }
            catch (RASOperationException e)
            {
                ListsProcessHelper.UnlockDefaultListObject(model, SiteId);
                throw new RASOperationException("Error occured", e.ErrorCategory, e);
            } 
            catch (Exception e)
            {
                ListsProcessHelper.UnlockDefaultListObject(model, SiteId);
                throw new RASException("Error occured", RASErrorCategory.InvalidResult, e);
            }
        }

        /*
         * \brief validates the input model
         * 
         * \return (bool) whether input model is valid
         */
        public override bool Validate()
        {
            // Make sure some parameters were actually specified
            if (!(GWMode.HasValue
                    || NormalModeForwarding.HasValue || ForwardGatewayServers != null || (bool)AutoPreferredPA || PreferredPAObj != null || PreferredPAId.HasValue || ForwardHttpServers != null
                    || EnableGWPort.HasValue || GWPort.HasValue || EnableRDP.HasValue || RDPPort.HasValue || Broadcast.HasValue || EnableRDPUDP.HasValue || EnableClientManagerPort.HasValue || DOSPro.HasValue
                    || EnableSSL.HasValue || SSLPort.HasValue || MinSSLVersion.HasValue || CipherStrength.HasValue || !String.IsNullOrEmpty(Cipher) || (bool)AutoCertificate || CertificateObj != null || CertificateId.HasValue
                    || EnableHSTS.HasValue || HSTSMaxAge.HasValue || HSTSIncludeSubdomains.HasValue || HSTSPreload.HasValue
                    || EnableHTML5.HasValue || HTML5Port.HasValue || LaunchMethod.HasValue || AllowLaunchMethod.HasValue || AllowAppsInNewTab.HasValue || UsePreWin2000LoginFormat.HasValue || AllowEmbed.HasValue || AllowFileTransfer.HasValue || AllowClipboard.HasValue
                    || EnableAlternateNLBHost.HasValue || !String.IsNullOrEmpty(AlternateNLBHost) || EnableAlternateNLBPort.HasValue || AlternateNLBPort.HasValue || EnableWyseSupport.HasValue
                    || SecurityMode.HasValue || MACAllowExcept != null || MACAllowOnly != null || !String.IsNullOrEmpty(WebRequestsURL) || !String.IsNullOrEmpty(WebCookie)
                ))
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }

            if ((bool)AutoPreferredPA && (PreferredPAObj != null || PreferredPAId.HasValue))
            {
                throw new RASOperationException("Cannot update preferred PA. Either choose to set it to 'Automatically' or else set it to an existing PA but cannot be passed both at once.", RASErrorCategory.InvalidOperation);
            }
            if ((bool)AutoCertificate && (CertificateObj != null || CertificateId.HasValue))
            {
                throw new RASOperationException("Cannot update Certificate. Either choose to set it to 'Automatically' or else set it to an existing Certificate but cannot be passed both at once.", RASErrorCategory.InvalidOperation); ;
            }


            return true;
        }
    }

    /*! 
 * \class SetGWDefaultsProc
 * 
 * \ingroup Cmdlets_Processes
 * 
 * \brief Processes Set-GWDefaultSettings cmdlet CSP requests
 */
    [SignalRCommand("Set", "GWDefaultSettings", typeof(SetGWDefaultsProc), typeof(SetGWDefaultsProcModel))]
    public class SetGWDefaultsProc : BaseProcess<SetGWDefaultsProcModel>
    {
        /*
        * \brief process instance of ListsProcessHelper to call GW functionality
        */
        ListsProcessHelper ListsProcessHelper;

        /*
        * \brief constructor to build instance of ListsProcessHelper with the current session
        */
        public SetGWDefaultsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        /*
         * \brief Begins the process. It first gets the old list object then calls the input model's UpdateObject functionality.
         * 
         * \sa
         *  RASAdminEngine.Core.Process.ListsProcessHelper.GetDefaultListObject
         *  SetGWDefaultsProcModel.UpdateObject
         */
        protected override object BeginProcess()
        {
            GWDefaultSiteSettings oldGWDefaultList = new GWDefaultSiteSettings();
            ListsProcessHelper.GetDefaultListObject(oldGWDefaultList, InputModel.SiteId, true);

            InputModel.UpdateObject(oldGWDefaultList);

            return null;
        }
    }

}
#endif
