/*
 * Models the gateway default settings as one aggregate made of seven sub-settings objects, each
 * created in the constructor and kept for the object's lifetime. The aggregate's public properties
 * read and write those sub-objects directly, so the sub-objects hold the only copy of every value.
 * Serialize, comparison and hashing all visit the sub-objects in the same fixed order: mode,
 * network, SSL/TLS, HTML5, and then the remaining three. The site variant adds a site id that
 * takes part only in comparison and hashing. The SSL/TLS part re-derives its cipher string after
 * each load.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using RASAdminEngine.Core.Process;
using static RASAdminEngine.Core.OutputModels.RASSerialize;
namespace RASAdminEngine.Core.OutputModels
{
    #region Gateway

    #region GW Default Settings

    #region GW Default Site Settings

    /// <summary>
    /// Inherits all settings and serialization from GWDefaultSettings. SiteId is read and written
    /// through m_SiteId, which is declared in a base class, and this class's own code uses it only
    /// in comparison and hashing.
    /// </summary>
    public class GWDefaultSiteSettings : GWDefaultSettings, IComparable<GWDefaultSiteSettings>
    {
        public uint SiteId { get { return m_SiteId; } internal set { m_SiteId = value; } }

        #region Construction

        internal override string GetObjectTableDesc()
        {
            return "GW Default Settings";
        }

        #endregion Construction

        #region Comparison

        /// <summary>
        /// First runs the whole inherited comparison, including every sub-settings object, and
        /// falls back to SiteId only when all of that is equal. For example, two otherwise
        /// identical objects with SiteId 1 and 2 compare as negative.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int cmp = base.CompareToValues(other);
            if (cmp != 0) return cmp;

            // An argument of any other type is ordered by CompareTypes instead of by value.
            if (!(other is GWDefaultSiteSettings tOther))
                return CompareTypes(other);
            else
            {
                cmp = SiteId.CompareTo(tOther.SiteId);

                return cmp;
            }
        }

        /// <summary>
        /// Extends the aggregate hash with SiteId, so two sites with identical settings hash
        /// differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SiteId.GetHashCode();
        }

        /// <summary>
        /// Hides the inherited typed CompareTo so the class can implement
        /// IComparable&lt;GWDefaultSiteSettings&gt;. It forwards to the base implementation.
        /// </summary>
        public new int CompareTo(GWDefaultSiteSettings other)
        {
            return base.CompareTo(other);
        }

        #endregion Comparison
    }

    #endregion GW Default Site Settings

    #region GW Default Settings

    /// <summary>
    /// Aggregate of the seven sub-settings objects. It holds no setting values of its own and only
    /// forwards to, serializes, compares and hashes its parts.
    /// </summary>
    public class GWDefaultSettings : RASBaseGenericObj, IComparable<GWDefaultSettings>
    {
        #region Private Class Variables

        /// <summary>
        /// These fields are assigned only in the constructor. The forwarding properties dereference
        /// them without checks, so they must never be null.
        /// </summary>
        private GWDefaultModeSettings ModeSettings;
        private GWDefaultNetworkSettings NetworkSettings;
        private GWDefaultSslTlsSettings SslTlsSettings;
        private GWDefaultHTML5Settings HTML5Settings;
        private GWDefaultWyseSettings WyseSettings;
        private GWDefaultSecuritySettings SecuritySettings;
        private GWDefaultWebSettings WebSettings;
        #endregion Private Class Variables

        #region SubClasses Getters & Setters

        #region ModeSettings

        /// <summary>
        /// Each forwarding property goes straight to the sub-object. A value set here is the same
        /// value seen through GetDefModeSettings, and the reverse also holds.
        /// </summary>
        public GatewayMode GWMode { get { return ModeSettings.GWMode; } internal set { ModeSettings.GWMode = value; } }

        public bool NormalModeForwarding { get { return ModeSettings.NormalModeForwarding; } internal set { ModeSettings.NormalModeForwarding = value; } }

        public string ForwardGatewayServers { get { return ModeSettings.ForwardGatewayServers; } internal set { ModeSettings.ForwardGatewayServers = value; } }

        public uint PreferredPAId { get { return ModeSettings.PreferredPAId; } internal set { ModeSettings.PreferredPAId = value; } }

        public string ForwardHttpServers { get { return ModeSettings.ForwardHttpServers; } internal set { ModeSettings.ForwardHttpServers = value; } }

        #endregion ModeSettings

        #region NetworkSettings

        public bool EnableGWPort { get { return NetworkSettings.EnableGWPort; } internal set { NetworkSettings.EnableGWPort = value; } }

        public uint GWPort { get { return NetworkSettings.GWPort; } internal set { NetworkSettings.GWPort = value; } }

        public bool EnableRDP { get { return NetworkSettings.EnableRDP; } internal set { NetworkSettings.EnableRDP = value; } }

        public uint RDPPort { get { return NetworkSettings.RDPPort; } internal set { NetworkSettings.RDPPort = value; } }

        public bool Broadcast { get { return NetworkSettings.Broadcast; } internal set { NetworkSettings.Broadcast = value; } }

        public bool EnableRDPUDP { get { return NetworkSettings.EnableRDPUDP; } internal set { NetworkSettings.EnableRDPUDP = value; } }

        public bool EnableClientManagerPort { get { return NetworkSettings.EnableClientManagerPort; } internal set { NetworkSettings.EnableClientManagerPort = value; } }

        public bool DOSPro { get { return NetworkSettings.DOSPro; } internal set { NetworkSettings.DOSPro = value; } }

        #endregion NetworkSettings

        #region SslTlsSettings

        /// <summary>
        /// The setter stores whatever is passed and does not re-derive Cipher. Call SetCipherStr
        /// after changing CipherStrength or MinSSLVersion if Cipher must follow them.
        /// </summary>
        public bool EnableSSL { get { return SslTlsSettings.EnableSSL; } internal set { SslTlsSettings.EnableSSL = value; } }

        public uint SSLPort { get { return SslTlsSettings.SSLPort; } internal set { SslTlsSettings.SSLPort = value; } }

        public AcceptedSSLVersions MinSSLVersion { get { return SslTlsSettings.MinSSLVersion; } internal set { SslTlsSettings.MinSSLVersion = value; } }

        public CipherStrength CipherStrength { get { return SslTlsSettings.CipherStrength; } internal set { SslTlsSettings.CipherStrength = value; } }

        /// <summary>
        /// Setting this directly bypasses SetCipherStr. The value sticks only until the next load,
        /// which recomputes Cipher from CipherStrength.
        /// </summary>
        public string Cipher { get { return SslTlsSettings.Cipher; } internal set { SslTlsSettings.Cipher = value; } }

        public uint CertificateId { get { return SslTlsSettings.CertificateId; } internal set { SslTlsSettings.CertificateId = value; } }

        public bool EnableHSTS { get { return SslTlsSettings.EnableHSTS; } internal set { SslTlsSettings.EnableHSTS = value; } }

        public uint HSTSMaxAge { get { return SslTlsSettings.HSTSMaxAge; } internal set { SslTlsSettings.HSTSMaxAge = value; } }

        public bool HSTSIncludeSubdomains { get { return SslTlsSettings.HSTSIncludeSubdomains; } internal set { SslTlsSettings.HSTSIncludeSubdomains = value; } }

        public bool HSTSPreload { get { return SslTlsSettings.HSTSPreload; } internal set { SslTlsSettings.HSTSPreload = value; } }

        #endregion SslTlsSettings

        #region HTML5Settings

        public bool EnableHTML5 { get { return HTML5Settings.EnableHTML5; } internal set { HTML5Settings.EnableHTML5 = value; } }

        public uint HTML5Port { get { return HTML5Settings.HTML5Port; } internal set { HTML5Settings.HTML5Port = value; } }

        public LaunchMethod LaunchMethod { get { return HTML5Settings.LaunchMethod; } internal set { HTML5Settings.LaunchMethod = value; } }

        public bool AllowLaunchMethod { get { return HTML5Settings.AllowLaunchMethod; } internal set { HTML5Settings.AllowLaunchMethod = value; } }

        public bool AllowAppsInNewTab { get { return HTML5Settings.AllowAppsInNewTab; } internal set { HTML5Settings.AllowAppsInNewTab = value; } }

        public bool UsePreWin2000LoginFormat { get { return HTML5Settings.UsePreWin2000LoginFormat; } internal set { HTML5Settings.UsePreWin2000LoginFormat = value; } }

        public bool AllowEmbed { get { return HTML5Settings.AllowEmbed; } internal set { HTML5Settings.AllowEmbed = value; } }

        public bool AllowFileTransfer { get { return HTML5Settings.AllowFileTransfer; } internal set { HTML5Settings.AllowFileTransfer = value; } }

        public bool AllowClipboard { get { return HTML5Settings.AllowClipboard; } internal set { HTML5Settings.AllowClipboard = value; } }

        public bool EnableAlternateNLBHost { get { return HTML5Settings.EnableAlternateNLBHost; } internal set { HTML5Settings.EnableAlternateNLBHost = value; } }

        public string AlternateNLBHost { get { return HTML5Settings.AlternateNLBHost; } internal set { HTML5Settings.AlternateNLBHost = value; } }

        public bool EnableAlternateNLBPort { get { return HTML5Settings.EnableAlternateNLBPort; } internal set { HTML5Settings.EnableAlternateNLBPort = value; } }

        public uint AlternateNLBPort { get { return HTML5Settings.AlternateNLBPort; } internal set { HTML5Settings.AlternateNLBPort = value; } }

        #endregion HTML5Settings

        #region WyseSettings

        public bool EnableWyseSupport { get { return WyseSettings.EnableWyseSupport; } internal set { WyseSettings.EnableWyseSupport = value; } }

        #endregion WyseSettings

        #region SecuritySettings

        public GWSecurityMode SecurityMode { get { return SecuritySettings.SecurityMode; } internal set { SecuritySettings.SecurityMode = value; } }

        /// <summary>
        /// Returns the list instance held by the security sub-object, not a copy, so adding to it
        /// changes these settings.
        /// </summary>
        public List<string> MACAllowExcept { get { return SecuritySettings.MACAllowExcept; } internal set { SecuritySettings.MACAllowExcept = value; } }

        public List<string> MACAllowOnly { get { return SecuritySettings.MACAllowOnly; } internal set { SecuritySettings.MACAllowOnly = value; } }

        #endregion SecuritySettings

        #region WebSettings

        public string WebRequestsURL { get { return WebSettings.WebRequestsURL; } internal set { WebSettings.WebRequestsURL = value; } }

        public string WebCookie { get { return WebSettings.WebCookie; } internal set { WebSettings.WebCookie = value; } }

        #endregion WebSettings

        #endregion SubClasses Getters & Setters

        #region Construction

        /// <summary>
        /// Every sub-object must exist before any forwarding property, Serialize or comparison
        /// runs. All of them depend on the fields set here.
        /// </summary>
        public GWDefaultSettings()
        {
            ModeSettings = new GWDefaultModeSettings();
            NetworkSettings = new GWDefaultNetworkSettings();
            SslTlsSettings = new GWDefaultSslTlsSettings();
            HTML5Settings = new GWDefaultHTML5Settings();
            WyseSettings = new GWDefaultWyseSettings();
            SecuritySettings = new GWDefaultSecuritySettings();
            WebSettings = new GWDefaultWebSettings();
        }

        #region Internal Getters for Sub Settings

        /// <summary>
        /// These getters return the live sub-objects, so changes made through them, such as
        /// CopyFrom, change this aggregate.
        /// </summary>
        internal GWDefaultModeSettings GetDefModeSettings()
        {
            return ModeSettings;
        }

        internal GWDefaultNetworkSettings GetDefNetworkSettings()
        {
            return NetworkSettings;
        }

        internal GWDefaultSslTlsSettings GetDefSslTlsSettings()
        {
            return SslTlsSettings;
        }

        internal GWDefaultHTML5Settings GetDefHTML5Settings()
        {
            return HTML5Settings;
        }

        internal GWDefaultWyseSettings GetDefWyseSettings()
        {
            return WyseSettings;
        }

        internal GWDefaultSecuritySettings GetDefSecuritySettings()
        {
            return SecuritySettings;
        }

        internal GWDefaultWebSettings GetDefWebSettings()
        {
            return WebSettings;
        }

        #endregion Internal Getters for Sub Settings

        #endregion Construction

        #region Base Class Implementation

        /// <summary>
        /// The sub-settings classes shown here return the same table id as the aggregate.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 3;
        }

        internal override uint GetDefaultType()
        {
            return 42;
        }

        internal override string GetObjectTableDesc()
        {
            return "GW Default Settings";
        }

        /// <summary>
        /// All seven parts read from or write to the same parent node, each under its own key
        /// names. The node is passed by ref, so a node that one callee assigns is what the later
        /// parts and the caller see.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ModeSettings.Serialize(bLoad, ref parentNode);
            NetworkSettings.Serialize(bLoad, ref parentNode);
            SslTlsSettings.Serialize(bLoad, ref parentNode);
            HTML5Settings.Serialize(bLoad, ref parentNode);
            WyseSettings.Serialize(bLoad, ref parentNode);
            SecuritySettings.Serialize(bLoad, ref parentNode);
            WebSettings.Serialize(bLoad, ref parentNode);
        }

        #endregion Base Class Implementation

        /// <summary>
        /// Forwards to the SSL/TLS part and passes back its success flag. See that method for how
        /// each strength chooses the cipher string.
        /// </summary>
        internal bool SetCipherStr(string customCipher)
        {
            return SslTlsSettings.SetCipherStr(customCipher);
        }

        #region Comparison

        /// <summary>
        /// Runs the base comparison first and the type check second. It then compares the parts in
        /// the same order Serialize uses and returns the first non-zero result, so an earlier part
        /// decides before any later one is looked at.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int cmp = base.CompareToValues(other);
            if (cmp != 0) return cmp;


            if (!(other is GWDefaultSettings tOther))
                return CompareTypes(other);
            else
            {
                cmp = ModeSettings.CompareTo(tOther.ModeSettings);
                if (cmp != 0) return cmp;

                cmp = NetworkSettings.CompareTo(tOther.NetworkSettings);
                if (cmp != 0) return cmp;

                cmp = SslTlsSettings.CompareTo(tOther.SslTlsSettings);
                if (cmp != 0) return cmp;

                cmp = HTML5Settings.CompareTo(tOther.HTML5Settings);
                if (cmp != 0) return cmp;

                cmp = WyseSettings.CompareTo(tOther.WyseSettings);
                if (cmp != 0) return cmp;

                cmp = SecuritySettings.CompareTo(tOther.SecuritySettings);
                if (cmp != 0) return cmp;

                cmp = WebSettings.CompareTo(tOther.WebSettings);
                if (cmp != 0) return cmp;


                return cmp;
            }
        }
        /// <summary>
        /// XOR of the base hash with the hash of every part. A change in any single part changes
        /// the result.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode()
                       ^ ModeSettings.GetHashCode()
                       ^ NetworkSettings.GetHashCode()
                       ^ SslTlsSettings.GetHashCode()
                       ^ HTML5Settings.GetHashCode()
                       ^ WyseSettings.GetHashCode()
                       ^ SecuritySettings.GetHashCode()
                       ^ WebSettings.GetHashCode();
        }

        public new int CompareTo(GWDefaultSettings other)
        {
            return base.CompareTo(other);
        }

        #endregion Comparison
    }

    #endregion GW Default Settings

    #region GW Default Settings Mode

    /// <summary>
    /// Holds the gateway mode and the forwarding targets. Its values are stored under keys that
    /// differ from the property names.
    /// </summary>
    public class GWDefaultModeSettings : RASBaseGenericObj, IComparable<GWDefaultModeSettings>
    {
        #region Public Properties

        public GatewayMode GWMode { get; internal set; }

        public bool NormalModeForwarding { get; internal set; }

        public string ForwardGatewayServers { get; internal set; }

        public uint PreferredPAId { get; internal set; }

        public string ForwardHttpServers { get; internal set; }

        #endregion Public Properties

        #region Base Class Implementation

        internal override uint GetDBTableID()
        {
            return 3;
        }

        internal override string GetObjectTableDesc()
        {
            return "GW Mode Settings";
        }


        /// <summary>
        /// On load each property takes the value Property returns for its key. Several keys differ
        /// from the property names: GWMode uses ProxyMode, ForwardGatewayServers uses CGW_FGWs,
        /// PreferredPAId uses PrefPAIDOverride, and ForwardHttpServers uses CGW_HTTPs. Renaming a
        /// property does not change its stored key.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            GWMode = Property(GWMode, bLoad, ref parentNode, "ProxyMode", true);
            NormalModeForwarding = Property(NormalModeForwarding, bLoad, ref parentNode, "NormalModeForwarding", true);
            ForwardGatewayServers = Property(ForwardGatewayServers, bLoad, ref parentNode, "CGW_FGWs", true);
            PreferredPAId = Property(PreferredPAId, bLoad, ref parentNode, "PrefPAIDOverride", true);
            ForwardHttpServers = Property(ForwardHttpServers, bLoad, ref parentNode, "CGW_HTTPs", true);
        }

        #endregion Base Class Implementation

        #region Comparison

        /// <summary>
        /// Compares the fields in declaration order. Null strings are treated as empty, so null and
        /// "" compare equal. string.CompareTo uses culture-sensitive ordering.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int cmp = base.CompareToValues(other);
            if (cmp != 0) return cmp;

            if (!(other is GWDefaultModeSettings tOther))
                return CompareTypes(other);
            else
            {
                cmp = GWMode.CompareTo(tOther.GWMode);
                if (cmp != 0) return cmp;

                cmp = NormalModeForwarding.CompareTo(tOther.NormalModeForwarding);
                if (cmp != 0) return cmp;

                string thisValue = ForwardGatewayServers ?? string.Empty;
                string otherValue = tOther.ForwardGatewayServers ?? string.Empty;
                cmp = thisValue.CompareTo(otherValue);
                if (cmp != 0) return cmp;

                cmp = PreferredPAId.CompareTo(tOther.PreferredPAId);
                if (cmp != 0) return cmp;

                thisValue = ForwardHttpServers ?? string.Empty;
                otherValue = tOther.ForwardHttpServers ?? string.Empty;
                cmp = thisValue.CompareTo(otherValue);


                return cmp;
            }
        }

        #endregion Comparison

        /// <summary>
        /// Copies only the five mode values. other must be non-null, or the first line throws
        /// NullReferenceException.
        /// </summary>
        public void CopyFrom(GWDefaultModeSettings other)
        {
            GWMode = other.GWMode;
            NormalModeForwarding = other.NormalModeForwarding;
            ForwardGatewayServers = other.ForwardGatewayServers;
            PreferredPAId = other.PreferredPAId;
            ForwardHttpServers = other.ForwardHttpServers;
        }
        /// <summary>
        /// Maps null strings to empty before hashing, the same way comparison does. A null and an
        /// empty server string therefore hash alike as well as compare equal.
        /// </summary>
        public override int GetHashCode()
        {
            string strGWs = ForwardGatewayServers ?? string.Empty;
            string strForwardHttp = ForwardHttpServers ?? string.Empty;
            return GWMode.GetHashCode()
                ^ NormalModeForwarding.GetHashCode()
                ^ strGWs.GetHashCode()
                ^ PreferredPAId.GetHashCode()
                ^ strForwardHttp.GetHashCode();
        }

        public new int CompareTo(GWDefaultModeSettings other)
        {
            return base.CompareTo(other);
        }
    }

    #endregion GW Default Settings Mode

    #region GW Default Settings Network

    /// <summary>
    /// Holds the port and protocol switches. They are serialized, compared, copied and hashed in
    /// one fixed field order.
    /// </summary>
    public class GWDefaultNetworkSettings : RASBaseGenericObj, IComparable<GWDefaultNetworkSettings>
    {
        #region Public Properties

        public bool EnableGWPort { get; internal set; }

        public uint GWPort { get; internal set; }

        public bool EnableRDP { get; internal set; }

        public uint RDPPort { get; internal set; }

        public bool Broadcast { get; internal set; }

        public bool EnableRDPUDP { get; internal set; }

        public bool EnableClientManagerPort { get; internal set; }

        public bool DOSPro { get; internal set; }

        #endregion Public Properties

        #region Base Class Implementation

        internal override uint GetDBTableID()
        {
            return 3;
        }

        internal override string GetObjectTableDesc()
        {
            return "GW Network Settings";
        }


        /// <summary>
        /// Key names differ from several property names: EnableGWPort uses UseGW, GWPort uses
        /// ProxyPort, EnableRDP uses UseRDP, EnableRDPUDP uses RDPUDP and EnableClientManagerPort
        /// uses UseCMP.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            EnableGWPort = Property(EnableGWPort, bLoad, ref parentNode, "UseGW", true);
            GWPort = Property(GWPort, bLoad, ref parentNode, "ProxyPort", true);
            EnableRDP = Property(EnableRDP, bLoad, ref parentNode, "UseRDP", true);
            RDPPort = Property(RDPPort, bLoad, ref parentNode, "RDPPort", true);
            Broadcast = Property(Broadcast, bLoad, ref parentNode, "Broadcast", true);
            EnableRDPUDP = Property(EnableRDPUDP, bLoad, ref parentNode, "RDPUDP", true);
            EnableClientManagerPort = Property(EnableClientManagerPort, bLoad, ref parentNode, "UseCMP", true);
            DOSPro = Property(DOSPro, bLoad, ref parentNode, "DOSPro", true);
        }
        #endregion Base Class Implementation

        #region Comparison

        /// <summary>
        /// Each enable flag is compared before its port. An object with the flag off sorts before
        /// one with it on whatever the ports are, because false compares below true.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int cmp = base.CompareToValues(other);
            if (cmp != 0) return cmp;

            if (!(other is GWDefaultNetworkSettings tOther))
                return CompareTypes(other);
            else
            {
                cmp = EnableGWPort.CompareTo(tOther.EnableGWPort);
                if (cmp != 0) return cmp;

                cmp = GWPort.CompareTo(tOther.GWPort);
                if (cmp != 0) return cmp;

                cmp = EnableRDP.CompareTo(tOther.EnableRDP);
                if (cmp != 0) return cmp;

                cmp = RDPPort.CompareTo(tOther.RDPPort);
                if (cmp != 0) return cmp;

                cmp = Broadcast.CompareTo(tOther.Broadcast);
                if (cmp != 0) return cmp;

                cmp = EnableRDPUDP.CompareTo(tOther.EnableRDPUDP);
                if (cmp != 0) return cmp;

                cmp = EnableClientManagerPort.CompareTo(tOther.EnableClientManagerPort);
                if (cmp != 0) return cmp;

                cmp = DOSPro.CompareTo(tOther.DOSPro);


                return cmp;
            }
        }

        #endregion Comparison

        /// <summary>
        /// Copies all eight network values. A null other throws NullReferenceException.
        /// </summary>
        public void CopyFrom(GWDefaultNetworkSettings other)
        {
            EnableGWPort = other.EnableGWPort;
            GWPort = other.GWPort;
            EnableRDP = other.EnableRDP;
            RDPPort = other.RDPPort;
            Broadcast = other.Broadcast;
            EnableRDPUDP = other.EnableRDPUDP;
            EnableClientManagerPort = other.EnableClientManagerPort;
            DOSPro = other.DOSPro;
        }

        public override int GetHashCode()
        {
            return EnableGWPort.GetHashCode()
                ^ GWPort.GetHashCode()
                ^ EnableRDP.GetHashCode()
                ^ RDPPort.GetHashCode()
                ^ Broadcast.GetHashCode()
                ^ EnableRDPUDP.GetHashCode()
                ^ EnableClientManagerPort.GetHashCode()
                ^ DOSPro.GetHashCode();
        }

        public new int CompareTo(GWDefaultNetworkSettings other)
        {
            return base.CompareTo(other);
        }
    }

    #endregion GW Default Settings Network

    #region GW Default Settings SSL/TLS

    /// <summary>
    /// Holds the TLS port, protocol floor, cipher choice, certificate and HSTS values. Cipher is
    /// partly derived from CipherStrength and MinSSLVersion.
    /// </summary>
    public class GWDefaultSslTlsSettings : RASBaseGenericObj, IComparable<GWDefaultSslTlsSettings>
    {
        #region Public Properties

        public bool EnableSSL { get; internal set; }

        public uint SSLPort { get; internal set; }

        public AcceptedSSLVersions MinSSLVersion { get; internal set; }

        public CipherStrength CipherStrength { get; internal set; }

        public string Cipher { get; internal set; }

        /// <summary>
        /// Unlike the other properties, this setter is public, so code outside the assembly can
        /// change the certificate id.
        /// </summary>
        public uint CertificateId { get; set; }

        public bool EnableHSTS { get; internal set; }

        public uint HSTSMaxAge { get; internal set; }

        public bool HSTSIncludeSubdomains { get; internal set; }

        public bool HSTSPreload { get; internal set; }

        #endregion Public Properties

        #region Base Class Implementation

        internal override uint GetDBTableID()
        {
            return 3;
        }


        internal override string GetObjectTableDesc()
        {
            return "GW SSL/TLS Settings";
        }

        /// <summary>
        /// Key names differ from several property names: MinSSLVersion uses MinSSLVer,
        /// CipherStrength uses SSLStrong, Cipher uses StrongStr and EnableHSTS uses HSTSEnabled.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            EnableSSL = Property(EnableSSL, bLoad, ref parentNode, "UseSSL", true);
            SSLPort = Property(SSLPort, bLoad, ref parentNode, "SSLPort", true);
            MinSSLVersion = Property(MinSSLVersion, bLoad, ref parentNode, "MinSSLVer", true);
            CipherStrength = Property(CipherStrength, bLoad, ref parentNode, "SSLStrong", true);
            Cipher = Property(Cipher, bLoad, ref parentNode, "StrongStr", true);
            CertificateId = Property(CertificateId, bLoad, ref parentNode, "CertificateID", true);
            EnableHSTS = Property(EnableHSTS, bLoad, ref parentNode, "HSTSEnabled", true);
            HSTSMaxAge = Property(HSTSMaxAge, bLoad, ref parentNode, "HSTSMaxAge", true);
            HSTSIncludeSubdomains = Property(HSTSIncludeSubdomains, bLoad, ref parentNode, "HSTSSubdomains", true);
            HSTSPreload = Property(HSTSPreload, bLoad, ref parentNode, "HSTSPreload", true);
            // This must run after CipherStrength and MinSSLVersion are loaded because SetCipherStr
            // reads both. The loaded StrongStr value survives only when the strength is Custom,
            // and the returned flag is ignored here.
            if (bLoad)
                SetCipherStr(Cipher);
        }
        #endregion Base Class Implementation

        /// <summary>
        /// Custom stores the caller's string. Low and Medium each store a fixed string, and High
        /// asks ProcessHelpers for a string based on MinSSLVersion. The method returns false for an
        /// unlisted strength and leaves Cipher unchanged in that case.
        /// </summary>
        internal bool SetCipherStr(string customCipher)
        {
            if (CipherStrength == CipherStrength.Custom)
            {
                Cipher = customCipher;
            }
            else
            {
                switch (CipherStrength)
                {
                    case CipherStrength.Low:
                        Cipher = "ALL:!aNULL:!eNULL";
                        break;
                    case CipherStrength.Medium:
                        Cipher = "ALL:!aNULL:!ADH:!eNULL:!LOW:!EXP:RC4+RSA:+HIGH:+MEDIUM";
                        break;
                    case CipherStrength.High:
                        // Cipher is overwritten before the check. A false return here leaves
                        // Cipher null or empty, not its earlier value.
                        Cipher = ProcessHelpers.GetHighCipherStr(MinSSLVersion);
                        if (string.IsNullOrEmpty(Cipher))
                            return false;
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }

        #region Comparison

        /// <summary>
        /// Same field order as Serialize. The derived Cipher string is compared only after
        /// CipherStrength, so objects with different strengths are ordered by strength alone.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int cmp = base.CompareToValues(other);
            if (cmp != 0) return cmp;

            if (!(other is GWDefaultSslTlsSettings tOther))
                return CompareTypes(other);
            else
            {
                cmp = EnableSSL.CompareTo(tOther.EnableSSL);
                if (cmp != 0) return cmp;

                cmp = SSLPort.CompareTo(tOther.SSLPort);
                if (cmp != 0) return cmp;

                cmp = MinSSLVersion.CompareTo(tOther.MinSSLVersion);
                if (cmp != 0) return cmp;

                cmp = CipherStrength.CompareTo(tOther.CipherStrength);
                if (cmp != 0) return cmp;

                // Null and empty cipher strings compare equal, and the comparison uses
                // culture-sensitive ordering.
                string thisValue = Cipher ?? string.Empty;
                string otherValue = tOther.Cipher ?? string.Empty;
                cmp = thisValue.CompareTo(otherValue);
                if (cmp != 0) return cmp;

                cmp = CertificateId.CompareTo(tOther.CertificateId);
                if (cmp != 0) return cmp;

                cmp = EnableHSTS.CompareTo(tOther.EnableHSTS);
                if (cmp != 0) return cmp;

                cmp = HSTSMaxAge.CompareTo(tOther.HSTSMaxAge);
                if (cmp != 0) return cmp;

                cmp = HSTSIncludeSubdomains.CompareTo(tOther.HSTSIncludeSubdomains);
                if (cmp != 0) return cmp;

                cmp = HSTSPreload.CompareTo(tOther.HSTSPreload);


                return cmp;
            }
        }

        #endregion Comparison

        /// <summary>
        /// Copies all ten values, including Cipher as it is, without calling SetCipherStr. The copy
        /// keeps the source's cipher string even if it no longer matches the strength.
        /// </summary>
        public void CopyFrom(GWDefaultSslTlsSettings other)
        {
            EnableSSL = other.EnableSSL;
            SSLPort = other.SSLPort;
            MinSSLVersion = other.MinSSLVersion;
            CipherStrength = other.CipherStrength;
            Cipher = other.Cipher;
            CertificateId = other.CertificateId;
            EnableHSTS = other.EnableHSTS;
            HSTSMaxAge = other.HSTSMaxAge;
            HSTSIncludeSubdomains = other.HSTSIncludeSubdomains;
            HSTSPreload = other.HSTSPreload;
        }

        /// <summary>
        /// Maps a null Cipher to empty so the hash agrees with comparison, which treats null and ""
        /// as equal.
        /// </summary>
        public override int GetHashCode()
        {
            string strCipher = Cipher ?? string.Empty;
            return EnableSSL.GetHashCode()
                ^ SSLPort.GetHashCode()
                ^ MinSSLVersion.GetHashCode()
                ^ CipherStrength.GetHashCode()
                ^ strCipher.GetHashCode()
                ^ CertificateId.GetHashCode()
                ^ EnableHSTS.GetHashCode()
                ^ HSTSMaxAge.GetHashCode()
                ^ HSTSIncludeSubdomains.GetHashCode()
                ^ HSTSPreload.GetHashCode();
        }

        public new int CompareTo(GWDefaultSslTlsSettings other)
        {
            return base.CompareTo(other);
        }
    }

    #endregion GW Default Settings SSL/TLS



    #endregion GW Default Settings

    #endregion Gateway
}
