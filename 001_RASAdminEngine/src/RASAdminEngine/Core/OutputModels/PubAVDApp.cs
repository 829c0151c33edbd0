/*
 * Models a published AVD application on top of PubApp, adding a host pool ID, file extension
 * settings, and display and license settings held in two settings objects. Several public
 * properties forward to those two objects. Serialize reads the global Replicate flags, and
 * SerializePerSiteSett then writes per-site values, using those flags to decide whether the
 * display, license and file-extension groups are handled. After loading, LoadOverriddenSettings
 * can swap either settings object for the site's publishing defaults when the matching Inherit
 * flag is set.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Represents a Published AVD Application.
    /// More details see <see cref="PubAVDApp"/>.
    /// </summary>
    public class PubAVDApp : PubApp
    {
        /// <summary>
        /// Both fields are created in the constructor and may later be replaced by the objects
        /// taken from the publishing defaults in LoadOverriddenSettings. The forwarding properties
        /// below always read and write whichever object is current.
        /// </summary>
        internal PubLicenseDefaultSettings DefPubLicenseSettings;
        internal PubDisplayDefaultSettings DefPubDisplaySettings;

        /// <summary>
        /// Gets a AVD Host Pool ID.
        /// </summary>
        [FormatTableView(5, 18)]
        public uint AVDHostPoolID
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the Enable Static Assignment to Host flag.
        /// </summary>
        internal bool EnableStaticAssignmentToHost
        {
            get;
            set;
        }
        /// <summary>
        /// Declared here but not read or written by this class's own serialization.
        /// </summary>
        internal bool UseAvailableArea
        {
            get;
            set;
        }

        public bool EnableFileExtensions
        {
            get;
            internal set;
        }
        public List<PubFileExtSettings> FileExtensions
        {
            get;
            internal set;
        }
        /// <summary>
        /// Set from Global/Replicate in Serialize. When per-site data is serialized, it decides
        /// whether the file extension group is handled.
        /// </summary>
        public bool ReplicateFileExtensionSettings  //global
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets a flag that indicates if <see cref="RASLicenseDefaultSettings"/> are used
        /// </summary>
        /// <remarks>When true, <see cref="RASLicenseDefaultSettings"/> will be used otherwise a local copy.</remarks>
        public bool InheritLicenseDefaultSettings
        {
            get;
            internal set;
        }

        /// <summary>
        /// Forwards to DefPubLicenseSettings. After an inherit swap in LoadOverriddenSettings, the
        /// value comes from the defaults object.
        /// </summary>
        public bool DisableSessionSharing
        {
            get { return DefPubLicenseSettings.DisableSessionSharing; }
            internal set { DefPubLicenseSettings.DisableSessionSharing = value; }
        }

        public bool OneInstancePerUser
        {
            get { return DefPubLicenseSettings.OneInstancePerUser; }
            internal set { DefPubLicenseSettings.OneInstancePerUser = value; }
        }

        public uint ConCurrentLicenses
        {
            get { return DefPubLicenseSettings.ConCurrentLicenses; }
            internal set { DefPubLicenseSettings.ConCurrentLicenses = value; }
        }

        public LimitNotify LicenseLimitNotify
        {
            get { return DefPubLicenseSettings.LicenseLimitNotify; }
            internal set { DefPubLicenseSettings.LicenseLimitNotify = value; }
        }
        /// <summary>
        /// Set from Global/Replicate. It gates the license group in per-site serialization.
        /// </summary>
        public bool ReplicateLicenseSettings
        {
            get;
            internal set;
        }

        public bool InheritDisplayDefaultSettings
        {
            get;
            internal set;
        }

        /// <summary>
        /// Forwards to DefPubDisplaySettings. When InheritDisplayDefaultSettings applied, it
        /// reflects the defaults object.
        /// </summary>
        public bool WaitForPrinters
        {
            get { return DefPubDisplaySettings.WaitForPrinters; }
            internal set { DefPubDisplaySettings.WaitForPrinters = value; }

        }

        public uint WaitForPrintersTimeout
        {
            get { return DefPubDisplaySettings.WaitForPrintersTimeout; }
            internal set { DefPubDisplaySettings.WaitForPrintersTimeout = value; }
        }

        public ColorDepth ColorDepth
        {
            get { return DefPubDisplaySettings.ColorDepth; }
            internal set { DefPubDisplaySettings.ColorDepth = value; }
        }

        public bool StartMaximized
        {
            get { return DefPubDisplaySettings.StartMaximized; }
            internal set { DefPubDisplaySettings.StartMaximized = value; }
        }

        public bool StartFullscreen
        {
            get { return DefPubDisplaySettings.StartFullscreen; }
            internal set { DefPubDisplaySettings.StartFullscreen = value; }
        }
        public bool ReplicateDisplaySettings    //global
        {
            get;
            internal set;
        }

        public PubAVDApp() : base()
        {
            // Both settings objects are created before any load, so every forwarding property
            // works on a fresh instance.
            Type = RASPubObject.AVDApp;
            FileExtensions = new List<PubFileExtSettings>();
            DefPubDisplaySettings = new PubDisplayDefaultSettings();
            DefPubLicenseSettings = new PubLicenseDefaultSettings();
        }

        #region Internal Interface
        internal override string GetObjectTableDesc()
        {
            return "Published Azure Virtual Desktop Application";
        }

        /// <summary>
        /// Runs the base logic first, then returns early when neither inherit flag is set. The
        /// defaults are fetched from the session only when pubDef is null, so a caller can pass one
        /// defaults object for many apps. Each inherit flag replaces only its own settings object.
        /// </summary>
        internal override void LoadOverriddenSettings(IRemoteSettings session, PubDefaultSettings pubDef)
        {
            base.LoadOverriddenSettings(session, pubDef);
            if (!InheritDisplayDefaultSettings && !InheritLicenseDefaultSettings)
                return;
            if (pubDef == null)
                pubDef = GetPubDefaultSettings(session, m_SiteId);
            if (InheritDisplayDefaultSettings)
                this.DefPubDisplaySettings = pubDef.DefPubDisplaySettings;
            if (InheritLicenseDefaultSettings)
                this.DefPubLicenseSettings = pubDef.DefPubLicenseSettings;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // If either Global or Global/Replicate is missing, all three Replicate flags keep
            // their current values and nothing is written for them.
            XmlNode globalNode = parentNode.SelectSingleNode("Global");
            if (globalNode != null)
            {
                XmlNode replicateNode = globalNode.SelectSingleNode("Replicate");

                if (replicateNode != null)
                {
                    ReplicateDisplaySettings = RASSerialize.Property<bool>(ReplicateDisplaySettings, bLoad, ref replicateNode, "RepDisplay", true);
                    ReplicateLicenseSettings = RASSerialize.Property<bool>(ReplicateLicenseSettings, bLoad, ref replicateNode, "RepLicensing", true);
                    ReplicateFileExtensionSettings = RASSerialize.Property(ReplicateFileExtensionSettings, bLoad, ref replicateNode, "RepExtensions", true);
                }
            }
        }

        internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
        {
            // Base per-site data is handled before this class's own per-site data.
            base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
            // On create, the site-zero node is also filled, with isSiteZero true, before the
            // current site node. Otherwise only the current site node is touched.
            if (isCreate)
                SerializePubAVDAppPerSiteSettings(bLoad, ref zeroSiteNode, isCreate, true);
            SerializePubAVDAppPerSiteSettings(bLoad, ref currSiteNode, isCreate);

        }

        /// <summary>
        /// The host pool ID, the static assignment flag, the window type and the app attributes are
        /// always serialized for the node. The display, license and file-extension groups are
        /// handled only when CanSerializePerSiteSettings allows it for the matching Replicate flag.
        /// </summary>
        private void SerializePubAVDAppPerSiteSettings(bool bLoad, ref XmlNode node, bool isCreate, bool isSiteZero = false)
        {
            // AVDHostPoolID lives under "WorkspaceID" and EnableStaticAssignmentToHost under
            // "Prsistnt". These element names must stay as they are.
            AVDHostPoolID = RASSerialize.Property<uint>(AVDHostPoolID, bLoad, ref node, "WorkspaceID", true);
            EnableStaticAssignmentToHost = RASSerialize.Property<bool>(EnableStaticAssignmentToHost, bLoad, ref node, "Prsistnt", true);
            WinType = RASSerialize.Property<WindowType>(WinType, bLoad, ref node, "WinType", true);
            AppAttributes.Serialize(bLoad, ref node);

            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateDisplaySettings))
            {
                // The Inherit flag is serialized together with its settings, so both are skipped
                // or handled as one group.
                InheritDisplayDefaultSettings = RASSerialize.Property<bool>(InheritDisplayDefaultSettings, bLoad, ref node, "InheritDisplay", true);
                DefPubDisplaySettings.Serialize(bLoad, ref node);
            }

            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateLicenseSettings))
            {
                // The element name is "InheritLicening" as written here. It must match the stored
                // data.
                InheritLicenseDefaultSettings = RASSerialize.Property<bool>(InheritLicenseDefaultSettings, bLoad, ref node, "InheritLicening", true);
                DefPubLicenseSettings.Serialize(bLoad, ref node);
            }

            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateFileExtensionSettings))
            {
                // The extension list is serialized before the flag that enables it, under the path
                // "Ext/Ext0000".
                RASSerialize.List(FileExtensions, bLoad, ref node, "Ext/Ext0000", 1);
                EnableFileExtensions = RASSerialize.Property(EnableFileExtensions, bLoad, ref node, "EnableExt", true);
            }
        }
        #endregion
    }
}
