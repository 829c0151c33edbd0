/*
 * Models a published RDS application on top of PubApp. Display and licensing values live in two
 * inner settings objects, and the public properties forward to them, so when
 * LoadOverriddenSettings replaces those objects, every forwarding property reports the new values.
 * Serialize handles the global Data and Replicate nodes. SerializePerSiteSett runs one shared
 * routine against the site-zero node and then the current-site node. In that routine the Replicate
 * flags, isCreate and the site-zero argument decide, through CanSerializePerSiteSettings, which
 * setting groups are touched. AddServerAttributes keeps per-server attribute entries unique by
 * ServerId.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using System.Xml;
using RASAdminEngine.Core.Interfaces;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels
{
    public class PubRDSApp : PubApp
    {
        [FormatTableView(Order = 6, Width = 18)]
        public List<uint> PublishFromServer { get; internal set; }

        [FormatTableView(Order = 5, Width = 18)]
        public List<uint> PublishFromHostPool { get; internal set; }

        /// <summary>
        /// Backs StartMaximized, StartFullscreen, WaitForPrinters, WaitForPrintersTimeout and
        /// ColorDepth. The constructor creates it, and LoadOverriddenSettings replaces it with the
        /// site default when InheritDisplayDefaultSettings is set.
        /// </summary>
        [NoEmission]
        internal PubDisplayDefaultSettings DefPubDisplaySettings;

        /// <summary>
        /// Backs DisableSessionSharing, OneInstancePerUser, ConCurrentLicenses and
        /// LicenseLimitNotify. LoadOverriddenSettings replaces it with the site default when
        /// InheritLicenseDefaultSettings is set.
        /// </summary>
        [NoEmission]
        internal PubLicenseDefaultSettings DefPubLicenseSettings;

        public List<PubAppAttr> PerServerAttributes { get; internal set; }
        public PublishFrom PublishFrom { get; internal set; }
        public bool EnableFileExtensions { get; internal set; }

        /// <summary>
        /// When true, LoadOverriddenSettings swaps in the site's default display group. The flag is
        /// read and written in the same gated per-site group as the display settings themselves.
        /// </summary>
        public bool InheritDisplayDefaultSettings { get; internal set; }
        public bool ReplicateDisplaySettings { get; internal set; }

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

        public bool WaitForPrinters
        {
            get => DefPubDisplaySettings.WaitForPrinters;
            internal set => DefPubDisplaySettings.WaitForPrinters = value;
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
        
        public bool InheritLicenseDefaultSettings { get; internal set; }
        /// <summary>
        /// These Replicate flags come from the global Replicate node, as does
        /// ReplicateDisplaySettings. Each one is passed to CanSerializePerSiteSettings to decide
        /// whether its group (license, file extensions or AppAttributes) is handled at a given site
        /// node.
        /// </summary>
        public bool ReplicateLicenseSettings { get; internal set; }
        public bool ReplicateFileExtensionSettings { get; internal set; }
        public bool ReplicateDefaultServerSettings { get; internal set; }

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

        public List<PubFileExtSettings> FileExtensions { get; internal set; }

        /// <summary>
        /// Selects which entry RemoveServerAttributes drops; it starts at 0.
        /// </summary>
        [NoEmission]
        internal uint ServerId { get; set; } = 0;

        [NoEmission]
        internal string CustomFilter { get; set; }

        /// <summary>
        /// Creates every list and both settings objects up front, so the forwarding properties and
        /// the serialization routines find them present on a fresh object.
        /// </summary>
        public PubRDSApp()
        {
            Type = RASPubObject.RDSApp;
            PublishFromServer = new List<uint>();
            PublishFromHostPool = new List<uint>();
            FileExtensions = new List<PubFileExtSettings>();
            DefPubDisplaySettings = new PubDisplayDefaultSettings();
            DefPubLicenseSettings = new PubLicenseDefaultSettings();
            PerServerAttributes = new List<PubAppAttr>();
        }

        /// <summary>
        /// Appends a per-server entry unless one with the same ServerId is already present, in
        /// which case it throws an invalid-argument error carrying this application's Name.
        /// Example: with entries for servers 3 and 5, adding one for server 5 throws and adding one
        /// for server 7 appends.
        /// </summary>
        internal void AddServerAttributes(PubAppAttr attributes)
        {
            var tmp = PerServerAttributes.Find(x => x.ServerId == attributes.ServerId);
            if (tmp != null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_APPLICATION_ALREADY_CONTAINS_THIS_SETTING, Name);

            PerServerAttributes.Add(attributes);
        }

        /// <summary>
        /// Removes the first entry whose ServerId equals this object's ServerId; if none matches,
        /// the list is left as is.
        /// </summary>
        internal void RemoveServerAttributes()
        {
            foreach (var item in PerServerAttributes)
                if (item.ServerId == ServerId)
                {
                    PerServerAttributes.Remove(item);
                    // Leaving the loop right after Remove is required, because continuing to
                    // enumerate a List<T> that was just changed makes the enumerator throw
                    // InvalidOperationException.
                    break;
                }
        }
        
        #region RAS Internal Functions

        internal override string GetObjectTableDesc()
        {
            return "Published RDS Application";
        }

        /// <summary>
        /// Lets the base class apply its own inheritance first. Then, only when display or license
        /// inheritance is on, it uses the given defaults or fetches them, and takes each inherited
        /// group from them.
        /// </summary>
        internal override void LoadOverriddenSettings(IRemoteSettings session, PubDefaultSettings pubDef)
        {
            base.LoadOverriddenSettings(session, pubDef);

            if (!InheritDisplayDefaultSettings && !InheritLicenseDefaultSettings)
                return;

            // A caller that already holds the defaults can pass them in; null makes the method
            // look them up for this object's site.
            if(pubDef == null)
                pubDef = GetPubDefaultSettings(session, m_SiteId);

            if (InheritDisplayDefaultSettings)
                DefPubDisplaySettings = pubDef.DefPubDisplaySettings;

            if (InheritLicenseDefaultSettings)
                DefPubLicenseSettings = pubDef.DefPubLicenseSettings;
        }
        
        #endregion

        #region RASSerializable

        /// <summary>
        /// Each RASSerialize.Property call gets the current value and its result is assigned back,
        /// so the same lines serve loading and saving according to bLoad. A missing Global, Data or
        /// Replicate node leaves the related members unchanged.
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
                    WinType = RASSerialize.Property(WinType, bLoad, ref dataNode, "WinType");
                    CustomFilter = RASSerialize.Property(CustomFilter, bLoad, ref dataNode, "CustomFilter");
                }

                XmlNode replNode = node.SelectSingleNode("Replicate");

                if (replNode != null)
                {
                    ReplicateDisplaySettings = RASSerialize.Property(ReplicateDisplaySettings, bLoad, ref replNode, "RepDisplay");
                    ReplicateLicenseSettings = RASSerialize.Property(ReplicateLicenseSettings, bLoad, ref replNode, "RepLicensing");
                    ReplicateFileExtensionSettings = RASSerialize.Property(ReplicateFileExtensionSettings, bLoad, ref replNode, "RepExtensions");
                    ReplicateDefaultServerSettings = RASSerialize.Property(ReplicateDefaultServerSettings, bLoad, ref replNode, "RepServer");
                }
            }
        }

        /// <summary>
        /// Runs the RDS per-site routine twice: first on the site-zero node, flagged as site zero,
        /// then on the current site. For ungated items such as PublishFrom, both calls assign, so
        /// the current-site call is the last to set the value.
        /// </summary>
        internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
        {
            base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
            SerializePubRDSAppPerSiteSettings(bLoad, ref zeroSiteNode, isCreate, true);
            SerializePubRDSAppPerSiteSettings(bLoad, ref currSiteNode, isCreate);
        }

        /// <summary>
        /// The publishing source lists, PublishFrom and the per-server attributes are handled on
        /// every call. AppAttributes and the display, license and file-extension groups are handled
        /// only when CanSerializePerSiteSettings allows it for the matching Replicate flag.
        /// </summary>
        private void SerializePubRDSAppPerSiteSettings(bool bLoad, ref XmlNode node, bool isCreate, bool isSiteZero = false)
        {
            RASSerialize.List(PublishFromServer, bLoad, ref node, "Server/item_0");
            RASSerialize.List(PublishFromHostPool, bLoad, ref node, "Group/item_0");

            PublishFrom = RASSerialize.Property(PublishFrom, bLoad, ref node, "PublishType");
            
            RASSerialize.List(PerServerAttributes, bLoad, ref node, "SrvAtt/item_0000", 1);

            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateDefaultServerSettings))
                AppAttributes.Serialize(bLoad, ref node);

            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateDisplaySettings))
            {
                // The inherit flag travels with the settings it governs, so when this group is
                // skipped neither one is read or written.
                InheritDisplayDefaultSettings = RASSerialize.Property(InheritDisplayDefaultSettings, bLoad, ref node, "InheritDisplay");
                DefPubDisplaySettings.Serialize(bLoad, ref node);
            }

            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateLicenseSettings))
            {
                InheritLicenseDefaultSettings = RASSerialize.Property(InheritLicenseDefaultSettings, bLoad, ref node, "InheritLicening");
                DefPubLicenseSettings.Serialize(bLoad, ref node);
            }

            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateFileExtensionSettings))
            {
                RASSerialize.List(FileExtensions, bLoad, ref node, "Ext/Ext0000", 1);
                EnableFileExtensions = RASSerialize.Property(EnableFileExtensions, bLoad, ref node, "EnableExt");
            }
        }

        #endregion
    }
}
