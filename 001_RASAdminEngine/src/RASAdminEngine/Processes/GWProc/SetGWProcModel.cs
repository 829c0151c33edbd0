/*
 * Applies a partial update to an existing GW object from cmdlet parameters. Validate rejects a
 * call that sets nothing, or one that asks for an automatic and an explicit PA or certificate at
 * once. UpdateObject then copies each supplied value onto the model and leaves unsupplied ones as
 * stored. The target is chosen through one of three parameter sets: Server with an optional
 * SiteId, Id, or a piped InputObject, with Server as the default. UpdateObject runs in a fixed
 * order that later steps rely on: IP version before the IP list, the IP list before bind and
 * optimize addresses, and security mode before the MAC lists. It uses the parent process session
 * for PA lookup, certificate lookup and import, and warning logs, and ends by incrementing the
 * model's SettingVer.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Security;
using System.Text;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.GWProc
{
  /// <summary>
  /// The public properties double as PowerShell parameters; Validate checks their combination and
  /// UpdateObject applies them onto the GW instance it is given.
  /// </summary>
  public class SetGWProcModel : BaseInputModel<GW>
  {

    #region Parameters

    #region Params for Cmdlet generation

    #region General params
    /// <summary>
    /// Server set: the GW is named by a server string, which Position 0 lets callers pass without
    /// the parameter name. SiteId at position 1 is optional in the same set.
    /// </summary>
    [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
    [ValidateLength(1, 255)]
    [HiddenInREST]
    public string Server { get; set; }

    [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
    [ValidateRange(1, UInt32.MaxValue)]
    [HiddenInREST]
    public UInt32 SiteId { get; set; }

    /// <summary>
    /// Id set selects the GW by numeric id; the range starts at 1, so an id of 0 is refused at
    /// binding.
    /// </summary>
    [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
    [ValidateRange(1, UInt32.MaxValue)]
    [HiddenInREST]
    public UInt32 Id { get; set; }

    /// <summary>
    /// InputObject set takes a GW from the pipeline; the remaining parameters describe the changes
    /// to apply to it.
    /// </summary>
    [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
    public GW InputObject { get; set; }

    [Parameter(Mandatory = false)]
    [Alias("Enable")]
    public bool? Enabled { get; set; }

    /// <summary>
    /// NewServer is applied before IP resolution, so a rename combined with IPVersion and no IPs
    /// resolves addresses for the new name.
    /// </summary>
    [Parameter(Mandatory = false)]
    [ValidateLength(1, 255)]
    public string NewServer { get; set; }

    /// <summary>
    /// An empty Description passes this length check, but UpdateObject skips empty strings, so the
    /// stored description is left as it is.
    /// </summary>
    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    public string Description { get; set; }
    #endregion

    #region Network params
    [Parameter(Mandatory = false)]
    public IPVersion? IPVersion { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(1, 255)]
    public string IPs { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(1, 255)]
    public string BindV4Addresses { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    public string OptimizeConnectionIPv4 { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(1, 255)]
    public string BindV6Addresses { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    public string OptimizeConnectionIPv6 { get; set; }
    #endregion

    #region Default inherit settings params

    [Parameter(Mandatory = false)]
    public bool? InheritDefaultModeSettings { get; set; }

    [Parameter(Mandatory = false)]
    public bool? InheritDefaultNetworkSettings { get; set; }

    [Parameter(Mandatory = false)]
    public bool? InheritDefaultSslTlsSettings { get; set; }

    [Parameter(Mandatory = false)]
    public bool? InheritDefaultHTML5Settings { get; set; }

    [Parameter(Mandatory = false)]
    public bool? InheritDefaultWyseSettings { get; set; }

    [Parameter(Mandatory = false)]
    public bool? InheritDefaultSecuritySettings { get; set; }

    [Parameter(Mandatory = false)]
    public bool? InheritDefaultWebSettings { get; set; }
    #endregion

    #region Mode params
    [Parameter(Mandatory = false)]
    public GatewayMode? GWMode { get; set; }

    [Parameter(Mandatory = false)]
    public bool? NormalModeForwarding { get; set; }

    /// <summary>
    /// Unlike most strings here, an empty ForwardGatewayServers counts as supplied. Validate and
    /// UpdateObject test it only against null, so an empty string clears the stored list.
    /// </summary>
    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    public string ForwardGatewayServers { get; set; }

    /// <summary>
    /// AutoPreferredPA stores 0 as PreferredPAId. Validate refuses it together with PreferredPAObj
    /// or PreferredPAId.
    /// </summary>
    [Parameter(Mandatory = false)]
    public SwitchParameter AutoPreferredPA { get; set; }

    [Parameter(Mandatory = false)]
    [HiddenInREST]
    public PA PreferredPAObj { get; set; }

    [Parameter(Mandatory = false)]
    public uint? PreferredPAId { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    public string ForwardHttpServers { get; set; }
    #endregion

    #region Network params
    [Parameter(Mandatory = false)]
    public bool? EnableGWPort { get; set; }
    [Parameter(Mandatory = false)]
    [ValidateRange(1, 65535)]
    public uint? GWPort { get; set; }

    [Parameter(Mandatory = false)]
    [Alias("EnableRDPPort")]
    public bool? EnableRDP { get; set; }
    [Parameter(Mandatory = false)]
    [ValidateRange(1, 65535)]
    public uint? RDPPort { get; set; }

    [Parameter(Mandatory = false)]
    public bool? Broadcast { get; set; }

    [Parameter(Mandatory = false)]
    public bool? EnableRDPUDP { get; set; }

    [Parameter(Mandatory = false)]
    [Alias("EnableCMPort")]
    public bool? EnableClientManagerPort { get; set; }

    [Parameter(Mandatory = false)]
    [Alias("EnableDOSPro")]
    public bool? DOSPro { get; set; }
    #endregion

    #region SSL params
    [Parameter(Mandatory = false)]
    public bool? EnableSSL { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateRange(1, 65535)]
    public uint? SSLPort { get; set; }

    [Parameter(Mandatory = false)]
    public AcceptedSSLVersions? MinSSLVersion { get; set; }

    [Parameter(Mandatory = false)]
    public CipherStrength? CipherStrength { get; set; }
    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    public string Cipher { get; set; }
    
    #region Certificate params
    [Parameter(Mandatory = false)]
    public SwitchParameter AutoCertificate { get; set; }

    [Parameter(Mandatory = false)]
    [HiddenInREST]
    public Certificate CertificateObj { get; set; }

    /// <summary>
    /// The range includes 0. In UpdateObject an id of 0 takes the same path as no id and moves on
    /// to the file import branches.
    /// </summary>
    [Parameter(Mandatory = false)]
    [ValidateRange(0, UInt32.MaxValue)]
    public UInt32? CertificateId { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    [HiddenInREST]
    public string PfxFile { get; set; }

    /// <summary>
    /// Kept as a SecureString, with SecureStringConverter handling JSON. It is passed on only to
    /// ImportPfx, together with PfxFile.
    /// </summary>
    [Parameter(Mandatory = false)]
    [HiddenInREST]
    [JsonConverter(typeof(SecureStringConverter))]
    public SecureString PfxPassword { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    [HiddenInREST]
    public string CertificateFile { get; set; }

    /// <summary>
    /// PrivateKeyFile is used only together with CertificateFile; given alone, it makes
    /// UpdateObject throw "Missing certificate".
    /// </summary>
    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    [HiddenInREST]
    public string PrivateKeyFile { get; set; }
    #endregion

    [Parameter(Mandatory = false)]
    public bool? EnableHSTS { get; set; }
    [Parameter(Mandatory = false)]
    [ValidateRange(4, 120)]
    public uint? HSTSMaxAge { get; set; }
    [Parameter(Mandatory = false)]
    [Alias("HSTSSubdomains")]
    public bool? HSTSIncludeSubdomains { get; set; }
    [Parameter(Mandatory = false)]
    public bool? HSTSPreload { get; set; }
    #endregion

    #region HTML5 config params
    [Parameter(Mandatory = false)]
    public bool? EnableHTML5 { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateRange(1, 65535)]
    public uint? HTML5Port { get; set; }

    [Parameter(Mandatory = false)]
    public LaunchMethod? LaunchMethod { get; set; }

    [Parameter(Mandatory = false)]
    public bool? AllowLaunchMethod { get; set; }

    [Parameter(Mandatory = false)]
    public bool? AllowAppsInNewTab { get; set; }

    [Parameter(Mandatory = false)]
    [Alias("UsePreWin2000Login")]
    public bool? UsePreWin2000LoginFormat { get; set; }

    [Parameter(Mandatory = false)]
    public bool? AllowEmbed { get; set; }

    [Parameter(Mandatory = false)]
    public bool? AllowFileTransfer { get; set; }

    [Parameter(Mandatory = false)]
    public bool? AllowClipboard { get; set; }
    #endregion


    #region Wyse config params
    [Parameter(Mandatory = false)]
    public bool? EnableAlternateNLBHost { get; set; }
    [Parameter(Mandatory = false)]
    [ValidateLength(1, 255)]
    public string AlternateNLBHost { get; set; }

    [Parameter(Mandatory = false)]
    public bool? EnableAlternateNLBPort { get; set; }
    [Parameter(Mandatory = false)]
    [ValidateRange(1, 65535)]
    public uint? AlternateNLBPort { get; set; }

    [Parameter(Mandatory = false)]
    public bool? EnableWyseSupport { get; set; }
    #endregion

    #region Security params
    [Parameter(Mandatory = false)]
    public GWSecurityMode? SecurityMode { get; set; }

    /// <summary>
    /// When given, each MAC array replaces the whole stored list, so an empty array clears it. The
    /// list is stored even when SecurityMode makes it inactive.
    /// </summary>
    [Parameter(Mandatory = false)]
    public String[] MACAllowExcept { get; set; }

    [Parameter(Mandatory = false)]
    public String[] MACAllowOnly { get; set; }
    #endregion

    #region Web settings
    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    public string WebRequestsURL { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateLength(0, 255)]
    public string WebCookie { get; set; }
    #endregion
    #endregion

    #endregion

    #region implementation
    /// <summary>
    /// Names the Server set as the default, matching the set where Server is mandatory.
    /// </summary>
    public override string DefaultParameterSetName()
    {
      return "Server";
    }

    /// <summary>
    /// Copies each supplied parameter onto model and leaves the rest untouched. Invalid IPs, bind
    /// or optimize addresses, cipher, certificate or URL throw RASOperationException. When that
    /// happens, changes already made to model stay, later sections are skipped and SettingVer is
    /// not incremented. Returns true once every step has run.
    /// </summary>
    public override bool UpdateObject(GW model)
    {
      // An empty NewServer or Description is skipped, so neither can be set to an empty string
      // through this method.
      if (Enabled != null)         model.Enabled = (bool)Enabled;
      if (!String.IsNullOrEmpty(NewServer))   model.Server = NewServer;
      if (!String.IsNullOrEmpty(Description)) model.Description = Description;

      // Session from the parent process; it is used below for the PA lookup, the certificate
      // helper and the warning logs.
      IRemoteSettings intsession = ParentProcess.GetSession();



      #region Network params
      if (IPVersion != null)    model.IPVersion  = (IPVersion) IPVersion;

      if (!String.IsNullOrEmpty(IPs))
      {
        string nips = "";
        string[] all_ips = IPs.Split(',');

        foreach (string ip in all_ips)
        {
          IPAddress ipn;
          // An entry that does not parse aborts the whole update. model.IPs is replaced only after
          // every entry has passed.
          if (!IPAddress.TryParse(ip, out ipn))
            throw new RASOperationException("IP address validation failed", RASErrorCategory.InvalidOperation);

          if (nips.Length > 0) nips += ",";
          // The switch reads model.IPVersion, which holds the new value if IPVersion was given and
          // the stored one otherwise.
          switch (model.IPVersion)
          {
            case RASAdminEngine.Core.IPVersion.Version4:
              if (ipn.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
              {
                  nips += ipn.ToString();                 
              }
              else
              {
                  throw new RASOperationException("Failed to validate IP v4 addresses", RASErrorCategory.InvalidOperation);
              }
              break;
            case RASAdminEngine.Core.IPVersion.Version6:
              if (ipn.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6) {
                  nips += ipn.ToString();                 
              }
              else
              {
                  throw new RASOperationException("Failed to validate IP v6 addresses", RASErrorCategory.InvalidOperation);
              }
              break;
            case RASAdminEngine.Core.IPVersion.BothVersions:
              if ((ipn.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) ||
                  (ipn.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6))
              {
                nips += ipn.ToString();
              }
              else
              {
                throw new RASOperationException("Failed to validate IP v4 or IP v6 addresses", RASErrorCategory.InvalidOperation);
              }
              break;
          }
        }
        model.IPs = nips;
      }

      // special handling for change of IP Version with updated IPs when it's empty
      if (IPVersion != null && String.IsNullOrEmpty(IPs))
      {        
        // The result of resolveServerIPs for the server name and the new version forms the base
        // list. Previous IPs are then appended if they parse, fit the version and are not already
        // in the list.
        String rwIps = ProcessHelpers.resolveServerIPs(model.Server, model.IPVersion);
        string[] prevIps = model.IPs.Split(',');
        foreach (string ip in prevIps)
        {
          IPAddress ipn;
          if (!IPAddress.TryParse(ip, out ipn))
            continue;

          if ((model.IPVersion == RASAdminEngine.Core.IPVersion.Version4)      && (ipn.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork))  continue;
          if ((model.IPVersion == RASAdminEngine.Core.IPVersion.Version6) && (ipn.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)) continue;

          // Presence is tested with Contains on the joined rwIps string, not entry by entry.
          if (!rwIps.Contains(ip))
          {
            if (rwIps.Length > 0) rwIps += ",";
            rwIps += ip.ToString();
          }
        }

        model.IPs = rwIps;
      }

      // Bind addresses are checked after the IP list is updated, so the value must equal one entry
      // of the new list exactly.
      if (!String.IsNullOrEmpty(BindV4Addresses))
      {
        if (BindV4Addresses.Equals("0.0.0.0"))
        {
          model.BindV4Addresses = "";
        }
        else
        {
          bool found = false;
          string[] all_ips = model.IPs.Split(',');
          foreach (string ip in all_ips)
          {
            if (ip.Equals(BindV4Addresses)) found = true;
          }

          if (found)
            model.BindV4Addresses = BindV4Addresses;
          else
            throw new RASOperationException("Binding IP for v4 does not exist in IPs listing", RASErrorCategory.InvalidOperation);
        }
      }

      if (!String.IsNullOrEmpty(OptimizeConnectionIPv4))
      {
        // A Version6 GW rejects any v4 optimize list; Version4 and BothVersions accept one.
        if (model.IPVersion == RASAdminEngine.Core.IPVersion.Version6) throw new RASOperationException("Optimize v4 Connection IPs: Cannot set V4 IPs since IP version is set for v6!", RASErrorCategory.InvalidOperation);

        string[] all_ips = OptimizeConnectionIPv4.Split(',');
        foreach (string ip in all_ips)
        {
          if (!model.IPs.Contains(ip) && !ip.Equals("127.0.0.1"))
            throw new RASOperationException("Optimize v4 Connection IPs: IP address not listed in GW IPs list!", RASErrorCategory.InvalidOperation);
        }
        model.OptimizeConnectionIPv4 = OptimizeConnectionIPv4.Replace(',', ';');
      }

      if (!String.IsNullOrEmpty(BindV6Addresses))
      {
        // "::" stores an empty v6 binding; any other value must equal one entry of model.IPs
        // exactly.
        if (BindV6Addresses.Equals("::"))
        {
          model.BindV6Addresses = "";
        }
        else
        {
          bool found = false;
          string[] all_ips = model.IPs.Split(',');
          foreach (string ip in all_ips)
          {
            if (ip.Equals(BindV6Addresses)) found = true;
          }

          if (found)
            model.BindV6Addresses = BindV6Addresses;
          else
            throw new RASOperationException("Binding IP for v6 does not exist in IPs listing", RASErrorCategory.InvalidOperation);
        }
      }

      if (!String.IsNullOrEmpty(OptimizeConnectionIPv6))
      {
        // The v6 list mirrors the v4 one: it is refused under Version4, each entry must be in
        // model.IPs or be "::1", and commas become ";".
        if (model.IPVersion == RASAdminEngine.Core.IPVersion.Version4) throw new RASOperationException("Optimize v4 Connection IPs: Cannot set V6 IPs since IP version is set for v4!", RASErrorCategory.InvalidOperation);

        string[] all_ips = OptimizeConnectionIPv6.Split(',');
        foreach (string ip in all_ips)
        {
          if (!model.IPs.Contains(ip) && !ip.Equals("::1"))
            throw new RASOperationException("Optimize v4 Connection IPs: IP address not listed in GW IPs list!", RASErrorCategory.InvalidOperation);
        }
        model.OptimizeConnectionIPv6 = OptimizeConnectionIPv6.Replace(',', ';');
      }
      #endregion

      #region Gateway inherit defaults
      // GetValueOrDefault with the current model value as fallback keeps the stored setting when
      // the parameter is null. Most nullable parameters below use this pattern.
      model.InheritDefaultModeSettings        = InheritDefaultModeSettings.GetValueOrDefault(model.InheritDefaultModeSettings);
      model.InheritDefaultNetworkSettings     = InheritDefaultNetworkSettings.GetValueOrDefault(model.InheritDefaultNetworkSettings);
      model.InheritDefaultSslTlsSettings      = InheritDefaultSslTlsSettings.GetValueOrDefault(model.InheritDefaultSslTlsSettings);
      model.InheritDefaultHTML5Settings       = InheritDefaultHTML5Settings.GetValueOrDefault(model.InheritDefaultHTML5Settings);
      model.InheritDefaultWyseSettings        = InheritDefaultWyseSettings.GetValueOrDefault(model.InheritDefaultWyseSettings);
      model.InheritDefaultSecuritySettings    = InheritDefaultSecuritySettings.GetValueOrDefault(model.InheritDefaultSecuritySettings);
      model.InheritDefaultWebSettings         = InheritDefaultWebSettings.GetValueOrDefault(model.InheritDefaultWebSettings);
      #endregion

      #region Gateway mode params
      model.GWMode                  = GWMode.GetValueOrDefault(model.GWMode);
      model.NormalModeForwarding    = NormalModeForwarding.GetValueOrDefault(model.NormalModeForwarding);

      // Entries without a colon get ":80", empty entries are dropped and the rest are joined with
      // ";". For example, "gw1,,gw2:8080" becomes "gw1:80;gw2:8080", and an empty parameter leaves
      // an empty list.
      if (ForwardGatewayServers != null)
      {
        string fserv_str = "";
        string[] fwdsrv_arr = ForwardGatewayServers.Split(',');

        foreach (string fserv in fwdsrv_arr)
        {
          if (String.IsNullOrEmpty(fserv)) continue;

          string hostVal = fserv;
          int columnPos = fserv.IndexOf(':');

          if (columnPos == -1) hostVal = fserv + ":" + 80;

          if (fserv_str.Length > 0) fserv_str += ";";
          fserv_str += hostVal;
        }
        model.ForwardGatewayServers = fserv_str;
      }
      if (AutoPreferredPA)
      {
        model.PreferredPAId = 0;
      }
      else
      {
        // PreferredPAObj takes precedence over PreferredPAId; a resulting 0 leaves the stored
        // PreferredPAId unchanged.
        uint tmpPrefPA = PreferredPAObj != null ? PreferredPAObj.Id : PreferredPAId.GetValueOrDefault(0);
        if (tmpPrefPA != 0)
        {
          ListsProcessHelper libhelper = new ListsProcessHelper(intsession);
          // The PA is fetched by id through the session's list helper before the id is stored.
          PA pa = (PA)libhelper.GetListObjByID(RASObjects.PA, tmpPrefPA);

          model.PreferredPAId = tmpPrefPA;
        }
      }

      // This uses the same transform as the gateway servers, with default port 81. An empty string
      // is ignored here instead of clearing the list; for example, "web1,web2:90" becomes
      // "web1:81;web2:90".
      if (!String.IsNullOrEmpty(ForwardHttpServers))
      {
        string fserv_str = "";
        string[] fwdsrv_arr = ForwardHttpServers.Split(',');

        foreach (string fserv in fwdsrv_arr)
        {
          if (String.IsNullOrEmpty(fserv)) continue;

          string hostVal = fserv;
          int columnPos = fserv.IndexOf(':');

          if (columnPos == -1) hostVal = fserv + ":" + 81; // there is no port set, we need to set it to 81

          if (fserv_str.Length > 0) fserv_str += ";";
          fserv_str += hostVal;
        }
        model.ForwardHttpServers = fserv_str;
      }
      #endregion
      #region Gateway network params
      // The ports were limited to 1..65535 at binding. Each enable flag and its port are set
      // independently, so a port can change while its flag stays off.
      model.EnableGWPort                  = EnableGWPort.GetValueOrDefault(model.EnableGWPort);
      model.GWPort                        = GWPort.GetValueOrDefault(model.GWPort);

      model.EnableRDP                     = EnableRDP.GetValueOrDefault(model.EnableRDP);
      model.RDPPort                       = RDPPort.GetValueOrDefault(model.RDPPort);

      model.Broadcast                     = Broadcast.GetValueOrDefault(model.Broadcast);

      model.EnableRDPUDP                  = EnableRDPUDP.GetValueOrDefault(model.EnableRDPUDP);

      model.EnableClientManagerPort       = EnableClientManagerPort.GetValueOrDefault(model.EnableClientManagerPort);

      model.DOSPro                        = DOSPro.GetValueOrDefault(model.DOSPro);

      #endregion

      #region Gateway SSL Certificate settings
      model.EnableSSL     = EnableSSL.GetValueOrDefault(model.EnableSSL);
      model.SSLPort       = SSLPort.GetValueOrDefault(model.SSLPort);
      model.MinSSLVersion = MinSSLVersion.GetValueOrDefault(model.MinSSLVersion);

      // A Cipher given without CipherStrength switches the strength to Custom. Otherwise a
      // supplied strength is used, or the stored one is kept.
      if(!String.IsNullOrEmpty(Cipher) && CipherStrength == null)
        model.CipherStrength = RASAdminEngine.Core.OutputModels.CipherStrength.Custom;
      else
      {
        model.CipherStrength = CipherStrength.GetValueOrDefault(model.CipherStrength);
      }

      // The cipher string is rebuilt whenever MinSSLVersion, CipherStrength or Cipher is given,
      // even when Cipher itself is null or empty. A false result from SetCipherStr aborts the
      // update.
      if ((MinSSLVersion != null) || (CipherStrength != null) || !String.IsNullOrEmpty(Cipher))
      {
        if (!model.SetCipherStr(Cipher))
          throw new RASOperationException("Failed to update Cipher string", RASErrorCategory.InvalidOperation);
      }

      // The certificate source is chosen in this order: AutoCertificate, then CertificateObj or
      // CertificateId, then PfxFile, then CertificateFile with an optional PrivateKeyFile. If none
      // applies, the stored CertificateId stays.
      CertificateProcessHelper certHelper = new CertificateProcessHelper(intsession);

      if (AutoCertificate)
      {
        model.CertificateId = 0;
      }
      else
      {
        // CertificateObj takes precedence over CertificateId, mirroring the preferred PA handling
        // above.
        uint certId = CertificateObj != null ? CertificateObj.Id : CertificateId.GetValueOrDefault(0);

        if (certId != 0)
        {
          Certificate csrCert = certHelper.GetCertObjByID(certId);
          // A certificate in Request status is refused before CertificateId is changed.
          if (csrCert.Status == CertificateStatus.Request)
            throw new RASOperationException("Failed to update CertificateId - Certificate Requests cannot be assigned", RASErrorCategory.InvalidOperation);
          model.CertificateId = certId;
        }
        // since certificate object is not set nor certificateId - we need to import it either via pfx or
        // cert / key files.
        else if (!String.IsNullOrEmpty(PfxFile))
        {
          // The imported certificate is named after the GW object and its SiteId, and the new
          // certificate's id is assigned to the model.
          Certificate impcert = certHelper.ImportPfx(model.GetObjectName(), model.SiteId, "", PfxFile, PfxPassword);
          model.CertificateId = impcert.Id;
        }
        else
        {
          // A private key file without a certificate file is reported as an invalid argument.
          if (!String.IsNullOrEmpty(PrivateKeyFile) && String.IsNullOrEmpty(CertificateFile))
          {
            throw new RASOperationException("Missing certificate", RASErrorCategory.InvalidArgument);
          }
          else if(!String.IsNullOrEmpty(CertificateFile))
          {
             String TruePrivateKey = (!String.IsNullOrEmpty(PrivateKeyFile)) ? PrivateKeyFile : CertificateFile; // if no PrivateKeyFile is given, we expect a PFX - CertificateFile
             // For example, CertificateFile "gw.pfx" given alone passes "gw.pfx" as both the key
             // file and the certificate file.
             Certificate impcert = certHelper.ImportCertificate(model.GetObjectName(), model.SiteId, "", TruePrivateKey, CertificateFile);
             model.CertificateId = impcert.Id;
          }
        }
      }

      // HSTSMaxAge was limited to 4..120 at binding. The HSTS values are stored whether or not
      // EnableHSTS is on.
      model.EnableHSTS              = EnableHSTS.GetValueOrDefault(model.EnableHSTS);
      model.HSTSMaxAge              = HSTSMaxAge.GetValueOrDefault(model.HSTSMaxAge);
      model.HSTSIncludeSubdomains   = HSTSIncludeSubdomains.GetValueOrDefault(model.HSTSIncludeSubdomains);
      model.HSTSPreload             = HSTSPreload.GetValueOrDefault(model.HSTSPreload);
      #endregion

      #region HTML5 config settings
      // HTML5 settings are direct copies; each keeps its stored value when the parameter is null.
      model.EnableHTML5                 = EnableHTML5.GetValueOrDefault(model.EnableHTML5);
      model.HTML5Port                   = HTML5Port.GetValueOrDefault(model.HTML5Port);
      model.LaunchMethod                = LaunchMethod.GetValueOrDefault(model.LaunchMethod);
      model.AllowLaunchMethod           = AllowLaunchMethod.GetValueOrDefault(model.AllowLaunchMethod);
      model.AllowAppsInNewTab           = AllowAppsInNewTab.GetValueOrDefault(model.AllowAppsInNewTab);
      model.UsePreWin2000LoginFormat    = UsePreWin2000LoginFormat.GetValueOrDefault(model.UsePreWin2000LoginFormat);
      model.AllowEmbed                  = AllowEmbed.GetValueOrDefault(model.AllowEmbed);
      model.AllowFileTransfer           = AllowFileTransfer.GetValueOrDefault(model.AllowFileTransfer);
      model.AllowClipboard              = AllowClipboard.GetValueOrDefault(model.AllowClipboard);

      #endregion

      #region WYSE config settings
      model.EnableAlternateNLBHost      = EnableAlternateNLBHost.GetValueOrDefault(model.EnableAlternateNLBHost);
      // AlternateNLBHost replaces the stored host only when non-empty, so it cannot be cleared
      // here.
      if (!String.IsNullOrEmpty(AlternateNLBHost))
        model.AlternateNLBHost          = AlternateNLBHost;
      model.EnableAlternateNLBPort      = EnableAlternateNLBPort.GetValueOrDefault(model.EnableAlternateNLBPort);
      model.AlternateNLBPort            = AlternateNLBPort.GetValueOrDefault(model.AlternateNLBPort);
      model.EnableWyseSupport           = EnableWyseSupport.GetValueOrDefault(model.EnableWyseSupport);
      #endregion
      #region Security settings
      // The security mode is applied before the MAC lists so the warnings below compare against
      // the new mode.
      model.SecurityMode                = SecurityMode.GetValueOrDefault(model.SecurityMode);
      if (MACAllowExcept != null)       
      {
          // Setting the except list while the mode is AllowOnly only logs a warning; the list is
          // still stored.
          if (model.SecurityMode == GWSecurityMode.AllowOnly)
          {
            string msg = "Update Security 'MACAllowExceptLst' is not effective - Security mode is set to: " + model.SecurityMode + ".";
            intsession.Log(msg, LogLevel.Warning);            
          }
          model.MACAllowExcept = MACAllowExcept.ToList();
      }
        
      if (MACAllowOnly != null)         
      {
          // Likewise, the allow-only list is stored under AllowAllExcept after a warning.
          if (model.SecurityMode == GWSecurityMode.AllowAllExcept)
          {
             string msg = "Update Security 'MACAllowOnly' is not effective - Security mode is set to: " + model.SecurityMode + ".";
             intsession.Log(msg, LogLevel.Warning);                        
          }
         model.MACAllowOnly  = MACAllowOnly.ToList();
      } 
      #endregion

      #region Web config settings
      if (!String.IsNullOrEmpty(WebRequestsURL))
      {
          StringBuilder urlBuilder = new StringBuilder();

          if (WebRequestsURL.Contains("www.") && !WebRequestsURL.StartsWith("http://") && !WebRequestsURL.StartsWith("https://"))
            urlBuilder.Append("http://");

          urlBuilder.Append(WebRequestsURL);

          // The check runs on the final string, and a failure throws before WebRequestsURL is
          // assigned.
          if (!ProcessHelpers.CheckURLValid(urlBuilder.ToString()))
            throw new RASOperationException("Not a valid URL format", RASErrorCategory.InvalidArgument);

          model.WebRequestsURL = urlBuilder.ToString();
      }
        
      if (!String.IsNullOrEmpty(WebCookie)) model.WebCookie = WebCookie;
      #endregion

      // SettingVer is incremented by one on each call that reaches this point, whatever was
      // changed.
      model.SettingVer++;

      return true;
    }


    /// <summary>
    /// Rejects a call that supplies no update parameter; the selector parameters Server, SiteId, Id
    /// and InputObject are not counted. Strings count only when non-empty, except the two forward
    /// server lists, which count when non-null.
    /// </summary>
    public override bool Validate()
    {
      if (Enabled == null &&
          String.IsNullOrEmpty(NewServer) &&
          String.IsNullOrEmpty(Description) &&
          IPVersion == null &&
          String.IsNullOrEmpty(IPs) &&
          String.IsNullOrEmpty(BindV4Addresses) &&
          String.IsNullOrEmpty(OptimizeConnectionIPv4) &&
          String.IsNullOrEmpty(BindV6Addresses) &&
          String.IsNullOrEmpty(OptimizeConnectionIPv6) &&
          InheritDefaultModeSettings == null &&
          InheritDefaultNetworkSettings == null &&
          InheritDefaultSslTlsSettings == null &&
          InheritDefaultHTML5Settings == null &&
          InheritDefaultWyseSettings == null &&
          InheritDefaultSecuritySettings == null &&
          InheritDefaultWebSettings == null &&
          GWMode == null &&
          NormalModeForwarding == null &&
          ForwardGatewayServers == null &&
          AutoPreferredPA == false &&
          PreferredPAObj == null &&
          PreferredPAId == null &&
          ForwardHttpServers == null &&
          EnableGWPort == null &&
          GWPort == null &&
          EnableRDP == null &&
          RDPPort == null &&
          Broadcast == null &&
          EnableRDPUDP == null &&
          EnableClientManagerPort == null &&
          DOSPro == null &&
          EnableSSL == null &&
          SSLPort == null &&
          MinSSLVersion == null &&
          CipherStrength == null &&
          String.IsNullOrEmpty(Cipher) &&
          String.IsNullOrEmpty(PfxFile) &&
          String.IsNullOrEmpty(CertificateFile) &&
          String.IsNullOrEmpty(PrivateKeyFile) &&
          AutoCertificate == false &&
          CertificateObj == null &&
          CertificateId == null &&
          EnableHSTS == null &&
          HSTSMaxAge == null &&
          HSTSIncludeSubdomains == null &&
          HSTSPreload == null &&
          EnableHTML5 == null &&
          HTML5Port == null &&
          LaunchMethod == null &&
          AllowLaunchMethod == null &&
          AllowAppsInNewTab == null &&
          UsePreWin2000LoginFormat == null &&
          AllowEmbed == null &&
          AllowFileTransfer == null &&
          AllowClipboard == null &&
          EnableAlternateNLBHost == null &&
          String.IsNullOrEmpty(AlternateNLBHost) &&
          EnableAlternateNLBPort == null &&
          AlternateNLBPort == null &&
          EnableWyseSupport == null &&
          SecurityMode == null &&
          MACAllowExcept == null &&
          MACAllowOnly == null &&
          String.IsNullOrEmpty(WebRequestsURL) &&
          String.IsNullOrEmpty(WebCookie)) throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

      // An automatic PA and an explicit PA object or id cannot be combined; the certificate check
      // below applies the same rule to AutoCertificate.
      if (AutoPreferredPA && (PreferredPAObj != null || PreferredPAId != null)) 
        throw new RASOperationException("Cannot update preferred PA. Either choose to set it to 'Automatically' or else set it to an existing PA but cannot be passed both at once.", 
          RASErrorCategory.InvalidOperation);

      if (AutoCertificate && (CertificateObj != null || CertificateId != null)) 
        throw new RASOperationException("Cannot update Certificate. Either choose to set it to 'Automatically' or else set it to an existing Certificate but cannot be passed both at once.",
          RASErrorCategory.InvalidOperation);

      return true;
    }
    #endregion
  }
}
