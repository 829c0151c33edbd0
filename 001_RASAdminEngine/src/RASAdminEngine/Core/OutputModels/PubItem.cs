/*
 * Base for every published resource. It holds the shared identity, maintenance, site, routing and
 * filter fields and maps them to and from XML. SerializePubObject runs the inherited object
 * serialization and, after an unlocked load, applies inherited maintenance defaults. Serialize
 * covers the global part, with Name and Description under Global/Data. SerializePerSiteSett covers
 * per-site values, also using the zero-site node on create, and subclasses extend it by calling
 * the base first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.OutputModels.Publishing;
using RASAdminEngine.Core.OutputModels.Core;
using RASAdminEngine.Core.OutputModels.Assignment;

using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
	public abstract class PubItem : RASListObj
	{
        #region Properties
        [FormatTableView(2, 18)]
        public string Name
        {
            get { return m_Name; }
            internal set { m_Name = value; }
        }

        public MaintenanceMessages MaintenanceMessages { get; internal set; }

        public bool InheritMaintenance { get; internal set; }

        public bool ReplicateMaintenance { get; internal set; }

        [FormatTableView(3, 18)]
        public RASPubObject Type { get; internal set; }

        public uint ParentId { get; internal set; }

        public uint PreviousId { get; internal set; }

        public string Description { get; internal set; }

        public PubResourceEnabledMode EnabledMode { get; internal set; }

        public bool Enabled { get; internal set; }

        public List<uint> PublishToSite { get; internal set; }

        public bool PreferredRoutingEnabled { get; internal set; }

        public List<PubPreferredRoute> PreferredRoutes { get; internal set; }

        
        /// <summary>
        /// Internal, but marked JsonProperty so Json.NET includes it. Json.NET also calls
        /// ShouldSerializeIconId by naming convention, so the value is emitted only when
        /// bExposeIconIds is true. HDIconId follows the same pair of rules.
        /// </summary>
        [JsonProperty]
        internal uint IconId { get; set; }
        public bool ShouldSerializeIconId() { return bExposeIconIds; }
        

        [JsonProperty]
        internal uint HDIconId { get; set; }
        public bool ShouldSerializeHDIconId() { return bExposeIconIds; }
        #endregion Properties

        /// <summary>
        /// Defaults to false, which keeps both icon ids out of JSON output until it is set.
        /// </summary>
        internal bool bExposeIconIds=false;

        public PubItemFilter Filter { get; internal set; }

        internal uint m_ID { get; set; }

        internal uint m_Type { get; set; }

        internal uint Useless_SiteId { get; set; }

        internal string IconModule { get; set; }

        internal bool m_PerSiteRepMaintenance { get; set; }

        /// <summary>
        /// Creates the lists, messages and filter up front, because the serialize methods call into
        /// them directly.
        /// </summary>
        public PubItem()
        {
            PublishToSite = new List<uint>();
            MaintenanceMessages = new MaintenanceMessages();
            PreferredRoutes = new List<PubPreferredRoute>();
            Filter = new PubItemFilter();
        }

        internal override uint GetDBTableID()
        {
            return 74;
        }

        /// <summary>
        /// Replaces MaintenanceMessages with the site defaults only when InheritMaintenance is set.
        /// When pubDef is null, the defaults are fetched for this item's m_SiteId; passing an
        /// already loaded instance reuses it across items.
        /// </summary>
        internal virtual void LoadOverriddenSettings(IRemoteSettings session, PubDefaultSettings pubDef)
        {
            if (!InheritMaintenance)
                return;

            if (pubDef == null)
                pubDef = GetPubDefaultSettings(session, m_SiteId);

            MaintenanceMessages = pubDef.MaintenanceMessages;
        }

        /// <summary>
        /// Loads the publishing defaults object for a site through GenericProcessHelper and casts
        /// the result to PubDefaultSettings.
        /// </summary>
        internal static PubDefaultSettings GetPubDefaultSettings(IRemoteSettings session, uint siteId)
        {
            var pubPro = new Process.GenericProcessHelper(session);
            var pubDef = (PubDefaultSettings)pubPro.GetGenObjSettings(typeof(PubDefaultSettings),
                       siteId, false, false);

            return pubDef;
        }
        internal override void LoadOverriddenSetings(IRemoteSettings session)
		{
           
        }

        /// <summary>
        /// Returns false as soon as the inherited SerializeObject fails, with no overrides applied.
        /// Inherited maintenance is applied only on a load where bLock comes back false.
        /// </summary>
        protected internal bool SerializePubObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc,
		ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, PubDefaultSettings pubDef, bool comingFromNewProc = false)
		{
			if (!base.SerializeObject(session, bLoad, ref xmlDoc, ref objId, ref objSiteId, ref bLock, ref error, null, true, comingFromNewProc))
				return false;

			if (!bLock && bLoad)
			{
				LoadOverriddenSettings(session, pubDef);
           }

			return true;
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// In memory, a PreviousId of 0 means no previous item, while the stored form uses
			// UInt32.MaxValue. For example, 0 is written as 4294967295, and a stored 4294967295 is
			// read back as 0; other values pass through unchanged.
			if (this.PreviousId == 0)
				this.PreviousId = UInt32.MaxValue;

			this.PreviousId = RASSerialize.Property<uint>(this.PreviousId, bLoad, ref parentNode, "Previous", true);

			if (this.PreviousId == UInt32.MaxValue)
				this.PreviousId = 0;

			this.ParentId = RASSerialize.Property<uint>(this.ParentId, bLoad, ref parentNode, "ParentID", true);
            IconId = RASSerialize.Property<uint>(IconId, bLoad, ref parentNode, "IconID", true);
            HDIconId = RASSerialize.Property<uint>(HDIconId, bLoad, ref parentNode, "HDIconID", true);
            this.m_ID = RASSerialize.Property<uint>(this.m_ID, bLoad, ref parentNode, "ID", true);
			RASSerialize.List(this.PublishToSite, bLoad, ref parentNode, "Site/Site0000/Site");
		
			//Global
			XmlNode globalData = parentNode.SelectSingleNode("Global");
			if (globalData != null)
			{
				XmlNode node = globalData.SelectSingleNode("Data");
				if (node != null)
				{
					this.Name = RASSerialize.Property<string>(this.Name, bLoad, ref node, "Name", true);
					this.Description = RASSerialize.Property<string>(this.Description, bLoad, ref node, "Description", true);
					this.m_Type = RASSerialize.Property<uint>(this.m_Type, bLoad, ref node, "Type", true);
                    this.IconModule = RASSerialize.Property<string>(IconModule, bLoad, ref node, "IconModule", true);
                }

                // This global ReplicateMaintenance is separate from the per-site RepMaintenance
                // value held in m_PerSiteRepMaintenance.
                XmlNode replicate = globalData.SelectSingleNode("Replicate");
				if (replicate != null)
				{
					this.ReplicateMaintenance = RASSerialize.Property<bool>(this.ReplicateMaintenance, bLoad, ref replicate, "RepMaintenance", true);
				}
			}
		}

		/// <summary>
		/// Only PubResourceEnabledMode.Enabled gives true; any other mode gives false.
		/// </summary>
		private bool ConvertEnabledModeToBool(PubResourceEnabledMode enabledMode)
		{
			if (enabledMode == PubResourceEnabledMode.Enabled)
				return true;
			else
				return false;
		}

		internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
		{
			if (isCreate)
				SerializePubBasePerSiteSettings(bLoad, ref zeroSiteNode);

			SerializePubBasePerSiteSettings(bLoad, ref currSiteNode);
		}

		private void SerializePubBasePerSiteSettings(bool bLoad, ref XmlNode node)
		{
			this.MaintenanceMessages.Serialize(bLoad, ref node);
			InheritMaintenance = RASSerialize.Property<bool>(InheritMaintenance, bLoad, ref node, "InheritMaintenance", true);
			this.m_PerSiteRepMaintenance = RASSerialize.Property<bool>(this.m_PerSiteRepMaintenance, bLoad, ref node, "RepMaintenance", true);
			this.EnabledMode = RASSerialize.Property<PubResourceEnabledMode>(this.EnabledMode, bLoad, ref node, "Enabled", true);
            // Enabled is not read from a key; it is recomputed from EnabledMode each time this
            // runs.
            this.Enabled = ConvertEnabledModeToBool(this.EnabledMode);
            this.Useless_SiteId = RASSerialize.Property<uint>(this.Useless_SiteId, bLoad, ref node, "SiteID", true);

            // AVD apps, AVD desktops and local apps skip the routing flag and route list, so those
            // fields keep their current values for these types.
            if (this.Type != RASPubObject.AVDApp && this.Type != RASPubObject.AVDDesktop && this.Type != RASPubObject.LocalApp)
			{
				this.PreferredRoutingEnabled = RASSerialize.Property<bool>(this.PreferredRoutingEnabled, bLoad, ref node, "EnableOptimalRouting", true);
				RASSerialize.List(this.PreferredRoutes, bLoad, ref node, "Routes/Obj0000");
			}

			// Assignments

			Filter.Serialize(bLoad, ref node);
		}

		/// <summary>
		/// Returns false only when updating site zero without replication. For example, isCreate
		/// false, isSiteZero true and Replicate false gives false, and flipping any one of them
		/// gives true.
		/// </summary>
		protected internal bool CanSerializePerSiteSettings(bool isCreate, bool isSiteZero, bool Replicate)
		{
			if (isCreate)
				return true;

			if (isSiteZero == false)
				return true;

			if (Replicate == true)
				return true;

			return false;
		}
	}
}
