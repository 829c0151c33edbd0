/*
 * Defines supporting models for published items: allowed IPv4 and IPv6 ranges, a set of allowed
 * client platforms, and localized maintenance messages. It also holds the abstract PubConnItem,
 * which adds start and shortcut settings, and PubDefaultSettings, which holds a site's default
 * shortcut, display, license and maintenance groups. PubConnItem follows the pattern of the
 * application models: public properties forward to an inner settings object, and
 * LoadOverriddenSettings swaps in the group from PubDefaultSettings when inheritance is on. Its
 * per-site serialization runs for site zero and then the current site, gated by a Replicate flag.
 * PubDefaultSettings serializes all its groups directly against the node it is given.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels
{
    public class AllowedIPs : RASBaseGenericObj
    {
        public List<IP4Range> AllowedIP4s { get; internal set; }
        public List<IP6Range> AllowedIP6s { get; internal set; }

        /// <summary>
        /// Starts with both range lists empty.
        /// </summary>
        public AllowedIPs()
        {
            AllowedIP4s = new List<IP4Range>();
            AllowedIP6s = new List<IP6Range>();
        }
        internal override string GetObjectTableDesc()
        {
            return "AllowedIPs";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new System.NotSupportedException();
        }
    }

    /// <summary>
    /// Holds seven per-platform flags. The parameterless constructor leaves them all false, while
    /// the bool constructor sets all seven to the given value through FillAllValues.
    /// </summary>
    public class AllowedOperatingSystems : RASBaseGenericObj
    {
        public AllowedOperatingSystems()
        {
        }

        public AllowedOperatingSystems(bool defaultValue)
        {
            FillAllValues(defaultValue);
        }

        [FormatTableView(Order = 0, Width = 6)]
        public bool Windows { get; internal set; }
        public bool Android { get; internal set; }
        [FormatTableView(Order = 1, Width = 6)]
        public bool Linux { get; internal set; }
        public bool WebClient { get; internal set; }
        public bool Mac { get; internal set; }
        public bool iOS { get; internal set; }
        public bool Wyse { get; internal set; }

        /// <summary>
        /// Any new platform flag must be added here as well as in Serialize to be covered by both
        /// the bool constructor and the XML mapping.
        /// </summary>
        internal void FillAllValues(bool value)
        {
            Android = value;
            WebClient = value;
            iOS = value;
            Linux = value;
            Mac = value;
            Wyse = value;
            Windows = value;
        }

        /// <summary>
        /// Some flags are stored under a key that differs from the property name, for example
        /// WebClient under html5 and Android under droid. The assign-back pattern makes the same
        /// lines load or save according to bLoad.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Android = RASSerialize.Property(Android, bLoad, ref parentNode, "droid");
            WebClient = RASSerialize.Property(WebClient, bLoad, ref parentNode, "html5");
            iOS = RASSerialize.Property(iOS, bLoad, ref parentNode, "ios");
            Linux = RASSerialize.Property(Linux, bLoad, ref parentNode, "linux");
            Mac = RASSerialize.Property(Mac, bLoad, ref parentNode, "mac");
            Windows = RASSerialize.Property(Windows, bLoad, ref parentNode, "win");
            Wyse = RASSerialize.Property(Wyse, bLoad, ref parentNode, "wyse");
        }

        #region RAS Internal Functions

        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        #endregion
    }

    /// <summary>
    /// Holds eleven locale-specific message strings. Each is kept in the Msg value of a
    /// MaintenanceMsgs child named after its locale, such as en_US.
    /// </summary>
    public class MaintenanceMessages : RASBaseGenericObj
    {
        public string MaintenanceMessage_en_US { get; internal set; }
        public string MaintenanceMessage_ja_JP { get; internal set; }
        public string MaintenanceMessage_fr_FR { get; internal set; }
        public string MaintenanceMessage_es_ES { get; internal set; }
        public string MaintenanceMessage_it_IT { get; internal set; }
        public string MaintenanceMessage_pt_BR { get; internal set; }
        public string MaintenanceMessage_nl_NL { get; internal set; }        
        public string MaintenanceMessage_zh_TW { get; internal set; }
        public string MaintenanceMessage_zh_CN { get; internal set; }
        public string MaintenanceMessage_ko_KR { get; internal set; }
        public string MaintenanceMessage_de_DE { get; internal set; }
        #region RAS Internal Functions

        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        private void SerializeLang(string lang, bool bLoad, ref XmlNode parentNode)
        {
            XmlNode msgNode = RASSerialize.GetNode(lang, ref parentNode);
            MaintenanceMessage_en_US = RASSerialize.Property(MaintenanceMessage_en_US, bLoad, ref msgNode, "Msg");
        }

        /// <summary>
        /// Static helper for one language. It gets the language's child of parentNode through
        /// RASSerialize.GetNode and returns the Msg value for the caller to assign back.
        /// </summary>
        public static string SerializeLang(string Message, string lang, bool bLoad, ref XmlNode parentNode)
        {
            XmlNode msgNode = RASSerialize.GetNode(lang, ref parentNode);
            return RASSerialize.Property(Message, bLoad, ref msgNode, "Msg");
        }

        /// <summary>
        /// All eleven languages sit under one MaintenanceMsgs node. Each call's result is assigned
        /// back to its own property, so a load refreshes every language and a save covers every
        /// one.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode mainNodes = RASSerialize.GetNode("MaintenanceMsgs", ref parentNode);
            MaintenanceMessage_en_US = SerializeLang(MaintenanceMessage_en_US, "en_US", bLoad, ref mainNodes);
            MaintenanceMessage_es_ES = SerializeLang(MaintenanceMessage_es_ES, "es_ES", bLoad, ref mainNodes);
            MaintenanceMessage_fr_FR = SerializeLang(MaintenanceMessage_fr_FR, "fr_FR", bLoad, ref mainNodes);
            MaintenanceMessage_it_IT = SerializeLang(MaintenanceMessage_it_IT, "it_IT", bLoad, ref mainNodes);
            MaintenanceMessage_ja_JP = SerializeLang(MaintenanceMessage_ja_JP, "ja_JP", bLoad, ref mainNodes);
            MaintenanceMessage_ko_KR = SerializeLang(MaintenanceMessage_ko_KR, "ko_KR", bLoad, ref mainNodes);
            MaintenanceMessage_de_DE = SerializeLang(MaintenanceMessage_de_DE, "de_DE", bLoad, ref mainNodes);
            MaintenanceMessage_nl_NL = SerializeLang(MaintenanceMessage_nl_NL, "nl_NL", bLoad, ref mainNodes);
            MaintenanceMessage_pt_BR = SerializeLang(MaintenanceMessage_pt_BR, "pt_BR", bLoad, ref mainNodes);            
            MaintenanceMessage_zh_CN = SerializeLang(MaintenanceMessage_zh_CN, "zh_CN", bLoad, ref mainNodes);
            MaintenanceMessage_zh_TW = SerializeLang(MaintenanceMessage_zh_TW, "zh_TW", bLoad, ref mainNodes);
        }

        /// <summary>
        /// Each Set method below assigns exactly one language, the same as that property's internal
        /// setter.
        /// </summary>
        internal void SetMaintenanceMessage_ZH_TW(string message)
        {
            MaintenanceMessage_zh_TW = message;
        }

        internal void SetMaintenanceMessage_ZH_CN(string message)
        {
            MaintenanceMessage_zh_CN = message;
        }

        internal void SetMaintenanceMessage_PT_BR(string message)
        {
            MaintenanceMessage_pt_BR = message;
        }

        internal void SetMaintenanceMessage_NL_NL(string message)
        {
            MaintenanceMessage_nl_NL = message;
        }

        internal void SetMaintenanceMessage_KO_KR(string message)
        {
            MaintenanceMessage_ko_KR = message;
        }

        internal void SetMaintenanceMessage_JA_JP(string message)
        {
            MaintenanceMessage_ja_JP = message;
        }

        internal void SetMaintenanceMessage_IT_IT(string message)
        {
            MaintenanceMessage_it_IT = message;
        }

        internal void SetMaintenanceMessage_FR_FR(string message)
        {
            MaintenanceMessage_fr_FR = message;
        }

        internal void SetMaintenanceMessage_ES_ES(string message)
        {
            MaintenanceMessage_es_ES = message;
        }

        internal void SetMaintenanceMessage_EN_US(string message)
        {
            MaintenanceMessage_en_US = message;
        }

        internal void SetMaintenanceMessage_DE_DE(string message)
        {
            MaintenanceMessage_de_DE = message;
        }
        #endregion
    }

    /// <summary>
    /// Abstract base for connectable published items, adding start-on-logon, prelaunch exclusion
    /// and shortcut settings. The shortcut properties forward to DefPubShrtSettings, so once
    /// shortcuts are inherited they report the site defaults.
    /// </summary>
    public abstract class PubConnItem : PubItem
    {
        public bool StartOnLogon { get; internal set; }
        public bool ExcludePrelaunch { get; internal set; }
        public bool InheritShortcutDefaultSettings { get; internal set; }

        public bool CreateShortcutOnDesktop
        {
            get => DefPubShrtSettings.CreateShortcutOnDesktop;
            internal set => DefPubShrtSettings.CreateShortcutOnDesktop = value;
        }

        public bool CreateShortcutInStartFolder
        {
            get => DefPubShrtSettings.CreateShortcutInStartFolder;
            internal set => DefPubShrtSettings.CreateShortcutInStartFolder = value;
        }

        public string StartPath
        {
            get => DefPubShrtSettings.StartPath;
            internal set => DefPubShrtSettings.StartPath = value;
        }

        public bool CreateShortcutInStartUpFolder
        {
            get => DefPubShrtSettings.CreateShortcutInStartUpFolder;
            internal set => DefPubShrtSettings.CreateShortcutInStartUpFolder = value;
        }

        public bool ReplicateShortcutSettings { get; internal set; }

        /// <summary>
        /// Backs the four shortcut properties above; it is replaced by
        /// PubDefaultSettings.DefPubShrtSettings when shortcuts are inherited.
        /// </summary>
        [RASAdminEngine.Core.CodeEmission.NoEmission]
        internal PubShortcutDefaultSettings DefPubShrtSettings;

        public PubConnItem()
        {
            DefPubShrtSettings = new PubShortcutDefaultSettings();
        }

        #region RAS Internal Functions

        /// <summary>
        /// Base settings load first. The defaults are fetched for m_SiteId only when shortcut
        /// inheritance is on and the caller passed none, and then the whole shortcut group is taken
        /// from them.
        /// </summary>
        internal override void LoadOverriddenSettings(IRemoteSettings session, PubDefaultSettings pubDef)
        {
            base.LoadOverriddenSettings(session, pubDef);

            if (!InheritShortcutDefaultSettings)
                return;

            if(pubDef == null)
                pubDef = GetPubDefaultSettings(session, m_SiteId);

            DefPubShrtSettings = pubDef.DefPubShrtSettings;
        }

        #endregion

        #region RASSerializable

        /// <summary>
        /// StartOnLogon and ExcludePrelaunch live in Global/Data, and the shortcut replicate flag
        /// lives in Global/Replicate; a missing node leaves the related values unchanged. The
        /// replicate flag handled here is the one the per-site routine checks.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            XmlNode node = parentNode.SelectSingleNode("Global");

            if (node != null)
            {
                XmlNode dataNode = node.SelectSingleNode("Data");

                if (dataNode != null)
                {
                    StartOnLogon = RASSerialize.Property(StartOnLogon, bLoad, ref dataNode, "StartOnLogon");
                    ExcludePrelaunch = RASSerialize.Property(ExcludePrelaunch, bLoad, ref dataNode, "ExcludePrelaunch");
                }

                XmlNode replNode = node.SelectSingleNode("Replicate");

                if (replNode != null)
                {
                    ReplicateShortcutSettings = RASSerialize.Property(ReplicateShortcutSettings, bLoad, ref replNode, "RepShortcut");
                }
            }
        }

        /// <summary>
        /// Handles the site-zero node, flagged as such, before the current site, following the same
        /// order as the application models.
        /// </summary>
        internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
        {
            base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
            SerializeShortcutPerSiteSettings(bLoad, ref zeroSiteNode, isCreate, true);
            SerializeShortcutPerSiteSettings(bLoad, ref currSiteNode, isCreate);
        }

        /// <summary>
        /// InheritShortcutDefaultSettings and the shortcut values are processed together. Both are
        /// handled only when CanSerializePerSiteSettings allows it for these arguments and
        /// ReplicateShortcutSettings.
        /// </summary>
        private void SerializeShortcutPerSiteSettings(bool bLoad, ref XmlNode node, bool isCreate, bool isSiteZero = false)
        {
            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateShortcutSettings))
            {
                InheritShortcutDefaultSettings = RASSerialize.Property(InheritShortcutDefaultSettings, bLoad, ref node, "InheritShortcuts");
                DefPubShrtSettings.Serialize(bLoad, ref node);
            }
        }
        #endregion
    }

    /// <summary>
    /// Site-level defaults that published items inherit from. LoadOverriddenSettings in PubConnItem
    /// and PubRDSApp takes the shortcut, display and license groups from here.
    /// </summary>
    public class PubDefaultSettings : RASBaseGenericListObj
    {
        [RASAdminEngine.Core.CodeEmission.NoEmission]
        internal PubShortcutDefaultSettings DefPubShrtSettings;

        [RASAdminEngine.Core.CodeEmission.NoEmission]
        internal PubDisplayDefaultSettings DefPubDisplaySettings;

        [RASAdminEngine.Core.CodeEmission.NoEmission]
        internal PubLicenseDefaultSettings DefPubLicenseSettings;

        [RASAdminEngine.Core.CodeEmission.NoEmission]
        internal PubMaintenanceSettings DefMaintenanceSettings;

        /// <summary>
        /// Reads and writes the base m_SiteId field directly.
        /// </summary>
        [FormatTableView(Order = 0, Width = 6)]
        public uint SiteId
        {
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        /// <summary>
        /// Site-level inherit flags. They are kept internal and are stored by Serialize under
        /// InheritShortcuts, InheritDisplay and InheritLicening.
        /// </summary>
        [NoEmission]
        internal bool InheritShortcuts { get; set; }
        [NoEmission]
        internal bool InheritDisplay { get; set; }
        [NoEmission]
        internal bool InheritLicening { get; set; }

        [FormatTableView(Order = 1, Width = 18)]
        public string StartPath
        {
            get => DefPubShrtSettings.StartPath;
            internal set => DefPubShrtSettings.StartPath = value;
        }

        public bool CreateShortcutOnDesktop
        {
            get => DefPubShrtSettings.CreateShortcutOnDesktop;
            internal set => DefPubShrtSettings.CreateShortcutOnDesktop = value;
        }

        public bool CreateShortcutInStartFolder
        {
            get => DefPubShrtSettings.CreateShortcutInStartFolder;
            internal set => DefPubShrtSettings.CreateShortcutInStartFolder = value;
        }

        public bool CreateShortcutInStartUpFolder
        {
            get => DefPubShrtSettings.CreateShortcutInStartUpFolder;
            internal set => DefPubShrtSettings.CreateShortcutInStartUpFolder = value;
        }

        /// <summary>
        /// Here the Replicate properties forward into the group objects, whereas PubConnItem and
        /// PubRDSApp keep their Replicate flags as plain properties.
        /// </summary>
        public bool ReplicateShortcutSettings
        {
            get => DefPubShrtSettings.ReplicateShortcutSettings;
            internal set => DefPubShrtSettings.ReplicateShortcutSettings = value;
        }

        public bool ReplicateDisplaySettings
        {
            get => DefPubDisplaySettings.ReplicateDisplaySettings;
            internal set => DefPubDisplaySettings.ReplicateDisplaySettings = value;
        }

        public bool WaitForPrinters
        {
            get => DefPubDisplaySettings.WaitForPrinters;
            internal set => DefPubDisplaySettings.WaitForPrinters = value;
        }

        public bool StartMaximized
        {
            get => DefPubDisplaySettings.StartMaximized;
            internal set => DefPubDisplaySettings.StartMaximized = value;
        }

        public bool StartFullscreen
        {
            get => DefPubDisplaySettings.StartFullscreen;
            internal set => DefPubDisplaySettings.StartFullscreen = value;
        }

        public uint WaitForPrintersTimeout
        {
            get => DefPubDisplaySettings.WaitForPrintersTimeout;
            internal set => DefPubDisplaySettings.WaitForPrintersTimeout = value;
        }

        public ColorDepth ColorDepth
        {
            get => DefPubDisplaySettings.ColorDepth;
            internal set => DefPubDisplaySettings.ColorDepth = value;
        }

        public bool DisableSessionSharing
        {
            get => DefPubLicenseSettings.DisableSessionSharing;
            internal set => DefPubLicenseSettings.DisableSessionSharing = value;
        }

        public bool OneInstancePerUser
        {
            get => DefPubLicenseSettings.OneInstancePerUser;
            internal set => DefPubLicenseSettings.OneInstancePerUser = value;
        }

        public uint ConCurrentLicenses
        {
            get => DefPubLicenseSettings.ConCurrentLicenses;
            internal set => DefPubLicenseSettings.ConCurrentLicenses = value;
        }

        public LimitNotify LicenseLimitNotify
        {
            get => DefPubLicenseSettings.LicenseLimitNotify;
            internal set => DefPubLicenseSettings.LicenseLimitNotify = value;
        }

        public bool ReplicateLicenseSettings
        {
            get => DefPubLicenseSettings.ReplicateLicenseSettings;
            internal set => DefPubLicenseSettings.ReplicateLicenseSettings = value;
        }

        public bool ReplicateMaintenance
        {
            get => DefMaintenanceSettings.Replicate;
            internal set => DefMaintenanceSettings.Replicate = value;
        }

        public MaintenanceMessages MaintenanceMessages
        {
            get => DefMaintenanceSettings.Messages;
            internal set => DefMaintenanceSettings.Messages = value;
        }
        /// <summary>
        /// Creates all four group objects, so every forwarding property works on a fresh instance.
        /// </summary>
        public PubDefaultSettings()
        {
            DefPubShrtSettings = new PubShortcutDefaultSettings();
            DefPubDisplaySettings = new PubDisplayDefaultSettings();
            DefPubLicenseSettings = new PubLicenseDefaultSettings();
            DefMaintenanceSettings = new PubMaintenanceSettings();
        }

        internal override uint GetDBTableID()
        {
            return 38;
        }

        #region RAS Internal Functions

        internal override string GetObjectTableDesc()
        {
            return "Publishing default Settings";
        }

        #endregion

        #region RASSerializable

        /// <summary>
        /// Unlike the item classes, this works straight against parentNode with no Global/Data
        /// lookup. It handles the maintenance settings first, then the three inherit flags, then
        /// the shortcut, display and license groups.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            DefMaintenanceSettings.Serialize(bLoad, ref parentNode);
            InheritDisplay = RASSerialize.Property(InheritDisplay, bLoad, ref parentNode, "InheritDisplay");
            InheritLicening = RASSerialize.Property(InheritLicening, bLoad, ref parentNode, "InheritLicening");
            InheritShortcuts = RASSerialize.Property(InheritShortcuts, bLoad, ref parentNode, "InheritShortcuts");

            DefPubShrtSettings.Serialize(bLoad, ref parentNode);
            DefPubDisplaySettings.Serialize(bLoad, ref parentNode);
            DefPubLicenseSettings.Serialize(bLoad, ref parentNode);
        }

        #endregion
    }
}
