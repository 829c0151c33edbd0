/*
 * Defines the output models for published desktops, folders, preferred routes, servers and generic
 * settings objects, and maps each one to and from a settings document. Every Serialize method
 * takes bLoad: when true it copies node values into properties, and when false it writes
 * properties back into the same nodes, so one method handles both directions. SerializeObject on
 * the base classes is the entry point. It saves or restores the document, site id and lock flag,
 * runs the virtual Serialize on the root node, then per-site settings, and calls
 * LoadOverriddenSetings only when the object was not obtained with a lock. Subclasses call the
 * base Serialize first and then handle their own Global/Data or per-site nodes.
 * RASBaseObjWithPriority and RASListObjWithOrder move an item one position within an ordered list.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASSerializeLib;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using RASAdminEngine.Core.CodeEmission;

namespace RASAdminEngine.Core.OutputModels
{
	public class PubRDSDesktop : PubDesktop
	{
		public bool ConnectToConsole { get; internal set; }

		[FormatTableView(4u, 24u)]
		public List<uint> PublishFromServer { get; internal set; }

		public List<uint> PublishFromHostPool { get; internal set; }

		[FormatTableView(5u, 18u)]
		public PublishFrom PublishFrom { get; internal set; }

		public PubRDSDesktop()
		{
			Type = RASPubObject.RDSDesktop;
			PublishFromServer = new List<uint>();
			PublishFromHostPool = new List<uint>();
		}

		internal override string GetObjectTableDesc()
		{
			return "Published RDS Desktop";
		}

		/// <summary>
		/// Reads or writes ConnectToConsole under Global/Data after the base fields. If either node
		/// is missing, the property is skipped and keeps its current value.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);
			XmlNode xmlNode = parentNode.SelectSingleNode("Global");
			if (xmlNode != null)
			{
				XmlNode xmlNode2 = xmlNode.SelectSingleNode("Data");
				if (xmlNode2 != null)
				{
					ConnectToConsole = RASSerialize.Property(ConnectToConsole, bLoad, ref xmlNode2, "ConnectToConsole");
				}
			}
		}

		/// <summary>
		/// isCreate comes from SerializeObject's comingFromNewProc. On create, the same fields also
		/// go to the site-0 node. The current-site pass runs last, so on load its values win.
		/// </summary>
		internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
		{
			base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
			if (isCreate)
				SerializePubDesktopPerSiteSett(bLoad, ref zeroSiteNode);
			SerializePubDesktopPerSiteSett(bLoad, ref currSiteNode);
		}

		/// <summary>
		/// Handles the server and host-pool id lists, the publish type and the display fields on
		/// one per-site node. DesktopSize is recomputed only after Width, Height and
		/// UseAvailableArea have been handled, so it always reflects this node's values.
		/// </summary>
		private void SerializePubDesktopPerSiteSett(bool bLoad, ref XmlNode node)
		{
			RASSerialize.List((System.Collections.IList)PublishFromServer, bLoad, ref node, "Server/item_0");
			RASSerialize.List((System.Collections.IList)PublishFromHostPool, bLoad, ref node, "Group/item_0");
			PublishFrom = RASSerialize.Property(PublishFrom, bLoad, ref node, "PublishType");
			AllowMultiMonitor = RASSerialize.Property(AllowMultiMonitor, bLoad, ref node, "AllowMultiMonitor");
			Width = RASSerialize.Property(Width, bLoad, ref node, "Width");
			Height = RASSerialize.Property(Height, bLoad, ref node, "Height");
			UseAvailableArea = RASSerialize.Property(UseAvailableArea, bLoad, ref node, "UseAvailableArea");
			DesktopSize = PubProcessHelper.TranslateToDesktopSize(Width, Height, UseAvailableArea);
		}
	}

	[LegacyName("PubVDIDesktop_v4", APIVersion.v4)]
	public class PubVDIDesktop : PubDesktop
	{
		[FormatTableView(4u, 12u)]
		public uint VDIHostPoolId { get; internal set; }

		[LegacyName("Persistent", APIVersion.v4)]
		public bool EnableStaticAssignmentToHost { get; internal set; }

		public VDIMatchingMode ConnectTo { get; internal set; }

		internal VDINameRule NameRule { get; set; }

		internal List<PubVDIDesktopObj> SelectedDesktops { get; set; }

		internal bool HostOS { get; set; }

		public PubVDIDesktop()
		{
			Type = RASPubObject.VDIDesktop;
			SelectedDesktops = new List<PubVDIDesktopObj>();
		}

		internal override string GetObjectTableDesc()
		{
			return "Published VDI Desktop";
		}

		/// <summary>
		/// Handles the display fields from Global/Data for VDI desktops; RDS desktops handle them
		/// per site. DesktopSize is derived after the three inputs have been read or written.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);
			XmlNode xmlNode = parentNode.SelectSingleNode("Global");
			if (xmlNode != null)
			{
				XmlNode xmlNode2 = xmlNode.SelectSingleNode("Data");
				if (xmlNode2 != null)
				{
					AllowMultiMonitor = RASSerialize.Property(AllowMultiMonitor, bLoad, ref xmlNode2, "AllowMultiMonitor");
					Width = RASSerialize.Property(Width, bLoad, ref xmlNode2, "Width");
					Height = RASSerialize.Property(Height, bLoad, ref xmlNode2, "Height");
					UseAvailableArea = RASSerialize.Property(UseAvailableArea, bLoad, ref xmlNode2, "UseAvailableArea");
					DesktopSize = PubProcessHelper.TranslateToDesktopSize(Width, Height, UseAvailableArea);
				}
			}
		}

		/// <summary>
		/// Applies the scalar per-site fields to the site-0 node only on create and always to the
		/// current-site node. The SelectedDesktops list is then handled with both nodes in a single
		/// call.
		/// </summary>
		internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
		{
			base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
			if (isCreate)
				SerializePubVDIDesktopPerSiteSettings(bLoad, ref zeroSiteNode);
			SerializePubVDIDesktopPerSiteSettings(bLoad, ref currSiteNode);
			RASSerialize.List((System.Collections.IList)SelectedDesktops, bLoad, false, ref zeroSiteNode, ref currSiteNode, "SelectedGuests/Guest0000", 1);
		}

		/// <summary>
		/// A pool id of 0 is stored as uint.MaxValue and turned back into 0 on load. For example,
		/// saving 0 writes 4294967295 under PoolID, and loading 4294967295 gives VDIHostPoolId 0.
		/// Any other id is stored unchanged.
		/// </summary>
		private void SerializePubVDIDesktopPerSiteSettings(bool bLoad, ref XmlNode node)
		{
			EnableStaticAssignmentToHost = RASSerialize.Property(EnableStaticAssignmentToHost, bLoad, ref node, "Prsistnt");
			if (!bLoad && VDIHostPoolId == 0)
				VDIHostPoolId = uint.MaxValue;
			VDIHostPoolId = RASSerialize.Property(VDIHostPoolId, bLoad, ref node, "PoolID");
			if (bLoad && VDIHostPoolId == uint.MaxValue)
				VDIHostPoolId = 0u;
			ConnectTo = RASSerialize.Property(ConnectTo, bLoad, ref node, "MatchingMode");
			NameRule = RASSerialize.Property(NameRule, bLoad, ref node, "NameRule");
			HostOS = RASSerialize.Property(HostOS, bLoad, ref node, "GuestOS");
		}
	}

	public class PubFolder : PubItem
	{
		[FormatTableView(4u, 6u)]
		public bool AdminOnly { get; internal set; }

		internal bool StartOnLogon { get; set; }

		internal bool ExcludePrelaunch { get; set; }

		public PubFolder()
		{
			Type = RASPubObject.Folder;
		}

		internal override string GetObjectTableDesc()
		{
			return "Published Folder";
		}

		/// <summary>
		/// Reads or writes AdminOnly, StartOnLogon and ExcludePrelaunch under Global/Data. If
		/// either node is missing, nothing is handled.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);
			XmlNode xmlNode = parentNode.SelectSingleNode("Global");
			if (xmlNode != null)
			{
				XmlNode xmlNode2 = xmlNode.SelectSingleNode("Data");
				if (xmlNode2 != null)
				{
					AdminOnly = RASSerialize.Property(AdminOnly, bLoad, ref xmlNode2, "AdminOnly");
					StartOnLogon = RASSerialize.Property(StartOnLogon, bLoad, ref xmlNode2, "StartOnLogon");
					ExcludePrelaunch = RASSerialize.Property(ExcludePrelaunch, bLoad, ref xmlNode2, "ExcludePrelaunch");
				}
			}
		}

		internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
		{
			base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);
		}
	}

	public class PubPreferredRoute : RASBaseObjWithPriority
	{
		[FormatTableView(2u, 18u)]
		public string Name { get; internal set; }

		public string Description { get; internal set; }

		[FormatTableView(3u, 6u)]
		public bool Enabled { get; internal set; }

		[FormatTableView(4u, 18u)]
		public RoutingType ReferenceType { get; internal set; }

		public uint ReferenceId { get; internal set; }

		internal override string GetObjectTableDesc()
		{
			return "Publishing Preferred Route";
		}

		/// <summary>
		/// Unlike the published items, the route fields live directly on the parent node with no
		/// Global/Data level. Id and Priority come from the base Serialize first.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);
			Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
			Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Description");
			Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "RouteEnabled");
			ReferenceType = RASSerialize.Property(ReferenceType, bLoad, ref parentNode, "ReferenceType");
			ReferenceId = RASSerialize.Property(ReferenceId, bLoad, ref parentNode, "ReferenceID");
		}

		/// <summary>
		/// Left empty, so loading a route without a lock has no extra step after Serialize.
		/// </summary>
		internal override void LoadOverriddenSetings(IRemoteSettings session)
		{
		}
	}

	/// <summary>
	/// Server is stored in the inherited m_Name and SiteId in the inherited m_SiteId. That lets the
	/// base SerializeObject and the name/site getters see the same values.
	/// </summary>
	public abstract class GenericServer : RASListObj
	{
		[FormatTableView(2u, 30u)]
		public string Server
		{
			get
			{
				return m_Name;
			}
			internal set
			{
				m_Name = value;
			}
		}

		[FormatTableView(3u, 8u)]
		public bool Enabled { get; internal set; }

		public string Description { get; internal set; }

		[FormatTableView(0u, 8u)]
		public uint SiteId
		{
			get
			{
				return m_SiteId;
			}
			set
			{
				m_SiteId = value;
			}
		}

		internal uint m_Flags { get; set; }

		/// <summary>
		/// Does not call the base Serialize, so Id and Priority from RASBaseObjWithPriority are not
		/// handled here.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			SiteId = RASSerialize.Property(SiteId, bLoad, ref parentNode, "SiteID");
			Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
			Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Desc");
			m_Flags = RASSerialize.Property(m_Flags, bLoad, ref parentNode, "Flags", false);
		}

		/// <summary>
		/// True when the single bit tested here is set in the value handled under Flags by
		/// Serialize. The result is only current after a load has filled m_Flags.
		/// </summary>
		internal bool IsMarkedForDeletion()
		{
			return (m_Flags & 536870912) != 0;
		}
	}

	/// <summary>
	/// Base for settings objects identified by site rather than object id. It may hold a native
	/// buffer in m_RawData, which the finalizer releases.
	/// </summary>
	public abstract class RASBaseGenericObj : RASSerilazableObj
	{
		internal IntPtr m_RawData;

		public RASBaseGenericObj()
		{
		}

		/// <summary>
		/// Frees the native buffer only when one was assigned; a zero pointer is left alone.
		/// </summary>
		~RASBaseGenericObj()
		{
			if (m_RawData != IntPtr.Zero)
			{
				NativeMethods.Sett_FreeMem(m_RawData);
			}
		}

		internal uint GetSiteId()
		{
			return m_SiteId;
		}

		internal void SetSiteId(uint siteId)
		{
			m_SiteId = siteId;
		}

		internal virtual void LoadOverriddenSetings(IRemoteSettings session)
		{
		}

		/// <summary>
		/// The default of uint.MaxValue applies to any subclass that does not override this.
		/// </summary>
		internal virtual uint GetStatusObjType()
		{
			return uint.MaxValue;
		}

		internal virtual uint GetUniqueObjectIdentifier()
		{
			return 0u;
		}

		/// <summary>
		/// Drops objId and the admin-document options and forwards to the XML overload that tracks
		/// only site and lock.
		/// </summary>
		internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
		{
			return SerializeObject(session, bLoad, ref xmlDoc, ref objSiteId, ref bLock, ref error);
		}

		internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref JToken jsonToken, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, JToken xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
		{
			return SerializeObject(session, bLoad, ref jsonToken, ref objSiteId, ref bLock, ref error);
		}

		/// <summary>
		/// On load, this stores the document, site id and lock flag so a later save can hand back
		/// the same document and values. On save, it writes them back through the ref parameters.
		/// Serialize then runs on /RootXML in both directions. A SerializationException is logged
		/// twice, once as a message and once as the whole document, and the method returns false.
		/// LoadOverriddenSetings runs only when the object was not locked.
		/// </summary>
		internal bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objSiteId, ref bool bLock, ref string error)
		{
			if (bLoad)
			{
				m_bObtainedWithLock = bLock;
				m_xmlDoc = xmlDoc;
				m_SiteId = objSiteId;
			}
			else
			{
				bLock = m_bObtainedWithLock;
				xmlDoc = m_xmlDoc;
				objSiteId = m_SiteId;
			}
			XmlNode parentNode = xmlDoc.SelectSingleNode("/RootXML");
			try
			{
				Serialize(bLoad, ref parentNode);
				if (bLoad)
				{
					UpdateNulls();
				}
			}
			catch (System.Runtime.Serialization.SerializationException ex)
			{
				error = ex.Message + " for " + GetObjectTableDesc();
				ProcessHelpers.WriteNativeError(session, PSErrorCodes.SerializationFailed, error);
				ProcessHelpers.WriteNativeError(session, PSErrorCodes.SerializationFailed, m_xmlDoc.OuterXml);
				return false;
			}
			if (!bLock)
			{
				LoadOverriddenSetings(session);
			}
			return true;
		}

		/// <summary>
		/// Mirrors the XML overload for JSON tokens. The logged dump is the current token text, not
		/// a stored document.
		/// </summary>
		internal bool SerializeObject(IRemoteSettings session, bool bLoad, ref JToken jsonToken, ref uint objSiteId, ref bool bLock, ref string error)
		{
			if (bLoad)
			{
				m_bObtainedWithLock = bLock;
				m_jsonToken = jsonToken;
				m_SiteId = objSiteId;
			}
			else
			{
				bLock = m_bObtainedWithLock;
				jsonToken = m_jsonToken;
				objSiteId = m_SiteId;
			}
			try
			{
				Serialize(bLoad, ref jsonToken);
				if (bLoad)
				{
					UpdateNulls();
				}
			}
			catch (System.Runtime.Serialization.SerializationException ex)
			{
				error = ex.Message + " for " + GetObjectTableDesc();
				ProcessHelpers.WriteNativeError(session, PSErrorCodes.SerializationFailed, error);
				ProcessHelpers.WriteNativeError(session, PSErrorCodes.SerializationFailed, jsonToken.ToString());
				return false;
			}
			if (!bLock)
			{
				LoadOverriddenSetings(session);
			}
			return true;
		}

		/// <summary>
		/// Builds a message from the runtime type name, for example "Foo has no table associated."
		/// for a class named Foo.
		/// </summary>
		internal string NoTableDesc()
		{
			return GetType().Name + " has no table associated.";
		}

		/// <summary>
		/// Throws unless overridden. RASBaseGenericListObj makes the override mandatory because its
		/// identifier depends on this value.
		/// </summary>
		internal virtual uint GetDBTableID()
		{
			throw new NotSupportedException();
		}

		internal virtual uint GetDefaultType()
		{
			throw new NotSupportedException();
		}

		public int CompareTo(RASBaseGenericObj other)
		{
			return CompareToValues(other);
		}

		protected virtual int CompareToValues(RASBaseGenericObj other)
		{
			return base.CompareTo(other);
		}
	}

	public abstract class RASBaseGenericListObj : RASBaseGenericObj
	{
		internal override uint GetUniqueObjectIdentifier()
		{
			return GetDBTableID();
		}

		/// <summary>
		/// Forces concrete list objects to supply a table id, which GetUniqueObjectIdentifier
		/// returns unchanged.
		/// </summary>
		internal abstract override uint GetDBTableID();
	}

	public abstract class RASBaseGenericDefaultObj : RASBaseGenericObj
	{
		/// <summary>
		/// Shifts the default type into the upper 16 bits. For example, a default type of 3 gives 3
		/// &lt;&lt; 16 = 196608.
		/// </summary>
		internal override uint GetUniqueObjectIdentifier()
		{
			return GetDefaultType() << 16;
		}

		internal abstract override uint GetDefaultType();
	}

	public abstract class RASBaseGenericMapObj : RASBaseGenericObj
	{
		internal string m_Id { get; set; }

		/// <summary>
		/// Builds the id key from this node's name: the text before the first '0', then the span
		/// from the first to the last '0', then "_F". For example, "Entry0000" gives "Entry0000_F".
		/// The key is read or written on the parent node, so the id sits beside the item. A name
		/// with no '0' makes IndexOf return -1, and Substring then throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			string text = parentNode.Name;
			int num = text.IndexOf("0", StringComparison.CurrentCultureIgnoreCase);
			int num2 = text.LastIndexOf("0", StringComparison.CurrentCultureIgnoreCase);
			string text2 = text.Substring(0, num);
			string text3 = "_F";
			string text4 = text.Substring(num, num2 - num + 1);
			string name = text2 + text4 + text3;
			XmlNode parentNode2 = parentNode.ParentNode;
			m_Id = RASSerialize.Property(m_Id, bLoad, ref parentNode2, name);
		}
	}

	public abstract class RasBaseGenNodeName : RASBaseGenericObj
	{
		public abstract string GetNodeName();

		public abstract void SetNodeName(string NodeName);

		/// <summary>
		/// Resolves to the six-argument RASBaseGenericObj overload, which runs Serialize and error
		/// logging.
		/// </summary>
		internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
		{
			return SerializeObject(session, bLoad, ref xmlDoc, ref objSiteId, ref bLock, ref error);
		}

		/// <summary>
		/// Only stores or restores the document, site id and lock flag. Unlike the session
		/// overloads, it never calls Serialize.
		/// </summary>
		internal bool SerializeObject(bool bLoad, ref XmlDocument xmlDoc, ref uint objSiteId, ref bool bLock)
		{
			if (bLoad)
			{
				m_bObtainedWithLock = bLock;
				m_xmlDoc = xmlDoc;
				m_SiteId = objSiteId;
			}
			else
			{
				bLock = m_bObtainedWithLock;
				xmlDoc = m_xmlDoc;
				objSiteId = m_SiteId;
			}
			return true;
		}
	}

	public abstract class RASBaseObj : RASSerilazableObj
	{
		protected uint m_Id { get; set; }

		internal string m_Name { get; set; }

		protected string m_AdminCreate { get; set; }

		protected string m_AdminLastMod { get; set; }

		protected uint m_TimeCreate { get; set; }

		protected uint m_TimeLastMod { get; set; }

		internal uint GetObjectId()
		{
			return m_Id;
		}

		internal string GetObjectName()
		{
			return m_Name;
		}

		internal void SetObjectName(string name)
		{
			m_Name = name;
		}

		internal abstract void LoadOverriddenSetings(IRemoteSettings session);

		internal virtual uint GetUniqueObjectIdentifier()
		{
			return 0u;
		}

		/// <summary>
		/// On load, the children of the admin document's RootXML are deep-imported into xmlDoc
		/// first, so audit nodes such as AdminCreate are found on the same root. The id, document,
		/// lock flag and site are then stored on load or returned on save. The steps run in this
		/// order: Serialize, then on load UpdateNulls (skipped for new objects), then the audit
		/// fields, then per-site settings, then the overrides.
		/// </summary>
		internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
		{
			if (bLoad && xmlAdminDoc != null)
			{
				XmlNodeList childNodes = xmlAdminDoc.SelectSingleNode("RootXML").ChildNodes;
				foreach (XmlNode item in childNodes)
				{
					xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(item, deep: true));
				}
			}
			if (bLoad)
			{
				m_Id = objId;
				m_xmlDoc = xmlDoc;
				m_bObtainedWithLock = bLock;
				m_SiteId = objSiteId;
			}
			else
			{
				objId = m_Id;
				xmlDoc = m_xmlDoc;
				bLock = m_bObtainedWithLock;
				objSiteId = m_SiteId;
			}
			XmlNode parentNode = xmlDoc.SelectSingleNode("/RootXML");
			try
			{
				Serialize(bLoad, ref parentNode);
				if (bLoad && !comingFromNewProc)
				{
					UpdateNulls();
				}
				// The audit fields are read only on load and only when an AdminCreate node exists.
				// Saving never writes them.
				if (bLoad && parentNode.SelectSingleNode("AdminCreate") != null)
				{
					m_AdminCreate = RASSerialize.Property(m_AdminCreate, bLoad, ref parentNode, "AdminCreate", false);
					m_AdminLastMod = RASSerialize.Property(m_AdminLastMod, bLoad, ref parentNode, "AdminLastMod", false);
					m_TimeCreate = RASSerialize.Property(m_TimeCreate, bLoad, ref parentNode, "TimeCreate", false);
					m_TimeLastMod = RASSerialize.Property(m_TimeLastMod, bLoad, ref parentNode, "TimeLastMod", false);
				}
			}
			catch (System.Runtime.Serialization.SerializationException ex)
			{
				error = ex.Message + " for " + GetObjectTableDesc();
				ProcessHelpers.WriteNativeError(session, PSErrorCodes.SerializationFailed, error);
				ProcessHelpers.WriteNativeError(session, PSErrorCodes.SerializationFailed, m_xmlDoc.OuterXml);
				return false;
			}
			// A site id of 0 is replaced by the session's current site, so for example objSiteId 0
			// with current site 2 selects the PerSiteSett child whose SiteID is '2'. Per-site
			// handling is skipped entirely when that node is missing. zeroSiteNode may still be
			// null, which matters only on create, when subclasses write to it.
			if (hasPerSiteSett)
			{
				uint num = objSiteId;
				if (num == 0)
					num = session.GetCurrentSiteId();
				XmlNode zeroSiteNode = parentNode.SelectSingleNode("//PerSiteSett/*[SiteID='0']");
				XmlNode currSiteNode = parentNode.SelectSingleNode("//PerSiteSett/*[SiteID='" + num.ToString() + "']");
				if (currSiteNode != null)
				{
					try
					{
						SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, comingFromNewProc);
					}
					catch (System.Runtime.Serialization.SerializationException ex2)
					{
						error = ex2.Message + " for " + GetObjectTableDesc();
						ProcessHelpers.WriteNativeError(session, PSErrorCodes.SerializationFailed, error);
						ProcessHelpers.WriteNativeError(session, PSErrorCodes.SerializationFailed, m_xmlDoc.OuterXml);
						return false;
					}
				}
			}
			if (!bLock)
			{
				LoadOverriddenSetings(session);
			}
			return true;
		}

		/// <summary>
		/// Does nothing by default. Subclasses with per-site data override it.
		/// </summary>
		internal virtual void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
		{
		}
	}

	public abstract class RASBaseObjWithId : RASBaseObjWithTableId
	{
		[FormatTableView(1u, 8u)]
		public uint Id
		{
			get
			{
				return m_Id;
			}
			internal set
			{
				m_Id = value;
			}
		}

		public int CompareTo(RASBaseObjWithId other)
		{
			return CompareToValues(other);
		}

		protected virtual int CompareToValues(RASBaseObjWithId other)
		{
			return base.CompareTo(other);
		}
	}

	public abstract class RASBaseObjWithPriority : RASBaseObjWithId
	{
		public uint Priority { get; internal set; }

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			Id = RASSerialize.Property(Id, bLoad, ref parentNode, "ID");
			Priority = RASSerialize.Property(Priority, bLoad, ref parentNode, "Priority");
		}

		/// <summary>
		/// Moves this item one step and moves the item that held the target priority the opposite
		/// way. For example, with priorities 0,1,2, moving item 1 Up sets it to 0 and the item that
		/// was 0 becomes 1. Moving Up from 0 or Down from list.Count-1 throws before anything
		/// changes. Only the first other item with the target priority is adjusted.
		/// </summary>
		internal void ChangePriority<T>(List<T> list, MoveDirection moveDirection) where T : RASBaseObjWithPriority
		{
			int num = (int)Priority;
			if (num == 0 && moveDirection == MoveDirection.Up || (num == list.Count - 1 && moveDirection == MoveDirection.Down))
				throw new RASAdminEngine.Core.Exceptions.RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_FAILED_TO_UPDATE_PRIORITY);
			// The check that the direction is Up or Down comes after the boundary check, so a
			// boundary error takes precedence.
			if (moveDirection == MoveDirection.Up)
				Priority--;
			else if (moveDirection == MoveDirection.Down)
				Priority++;
			else
				throw new RASAdminEngine.Core.Exceptions.RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INCORRECT_PRIORITY);
			int num2 = (int)Priority;
			foreach (T item in list)
			{
				RASBaseObjWithPriority rASBaseObjWithPriority = item;
				if (rASBaseObjWithPriority.Id != Id && rASBaseObjWithPriority.Priority == num2)
				{
					if (moveDirection == MoveDirection.Up)
						rASBaseObjWithPriority.Priority++;
					else if (moveDirection == MoveDirection.Down)
						rASBaseObjWithPriority.Priority--;
					break;
				}
			}
		}
	}

	public abstract class RASBaseObjWithTableId : RASBaseObj
	{
		/// <summary>
		/// Throws unless overridden, so GetUniqueObjectIdentifier also throws for subclasses that
		/// leave this alone.
		/// </summary>
		internal virtual uint GetDBTableID()
		{
			throw new NotSupportedException();
		}

		internal override uint GetUniqueObjectIdentifier()
		{
			return GetDBTableID();
		}
	}

	public abstract class RASListObj : RASBaseObjWithId
	{
		public string AdminCreate
		{
			get
			{
				return m_AdminCreate;
			}
			internal set
			{
				m_AdminCreate = value;
			}
		}

		public string AdminLastMod
		{
			get
			{
				return m_AdminLastMod;
			}
			internal set
			{
				m_AdminLastMod = value;
			}
		}

		/// <summary>
		/// Stored as Unix seconds in m_TimeCreate and converted to local time on read. The setter
		/// casts the converted value to uint.
		/// </summary>
		public DateTime TimeCreate
		{
			get
			{
				return ProcessHelpers.LocalDateTimeFromUnixTime(m_TimeCreate);
			}
			internal set
			{
				m_TimeCreate = (uint)ProcessHelpers.LocalDateTimeToUnixTime(value);
			}
		}

		public DateTime TimeLastMod
		{
			get
			{
				return ProcessHelpers.LocalDateTimeFromUnixTime(m_TimeLastMod);
			}
			internal set
			{
				m_TimeLastMod = (uint)ProcessHelpers.LocalDateTimeToUnixTime(value);
			}
		}
	}

	public abstract class RASListObjWithOrder : RASListObj
	{
		internal uint m_Priority { get; set; }

		/// <summary>
		/// moveup and movedown override the given newOrder relative to the item's current
		/// m_Priority. Moving up from 0 wraps 0u-1 to uint.MaxValue, which casts to int -1 and
		/// raises the highest-order error. An order at or beyond the list count raises the order
		/// error with the last valid index. A missing current item or a list with one element also
		/// raises it. The item that holds the target order must exist and differ from the current
		/// one. ListsProcessHelper then reorders the two ids for the site.
		/// </summary>
		public static void ChangeOrder(IRemoteSettings session, RASObject objTableId, uint siteId, uint currentId, uint newOrder, bool moveup = false, bool movedown = false)
		{
			ListsProcessHelper listsProcessHelper = new ListsProcessHelper(session);
			IEnumerable<RASListObjWithOrder> listOfListObj = listsProcessHelper.GetListOfListObj(objTableId, siteId).Cast<RASListObjWithOrder>();
			RASListObjWithOrder rASListObjWithOrder = Enumerable.SingleOrDefault(Enumerable.Where(listOfListObj, (RASListObjWithOrder x) => x.Id == currentId));
			if (rASListObjWithOrder == null || Enumerable.Count(listOfListObj) <= 1)
				throw new RASAdminEngine.Core.Exceptions.RASOperationExceptionWithParams(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_RASOBJECT_ORDER, new object[2]
				{
					objTableId,
					Enumerable.Count(listOfListObj) - 1
				});
			if (movedown)
				newOrder = rASListObjWithOrder.m_Priority + 1;
			else if (moveup)
				newOrder = rASListObjWithOrder.m_Priority - 1;
			if ((int)newOrder < Enumerable.Count(listOfListObj))
			{
				if ((int)newOrder < 0)
					throw new RASAdminEngine.Core.Exceptions.RASOperationExceptionWithParams(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_RASOBJECT_HIGHEST_ORDER, new object[1] { objTableId });
				RASListObjWithOrder rASListObjWithOrder2 = Enumerable.SingleOrDefault(Enumerable.Where(listOfListObj, (RASListObjWithOrder x) => x.m_Priority == newOrder));
				if (rASListObjWithOrder2 == null)
					throw new RASAdminEngine.Core.Exceptions.RASOperationExceptionWithParams(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_MOVE_RASOBJECT, new object[2]
					{
						objTableId,
						moveup ? "up" : "down"
					});
				if (rASListObjWithOrder2.Id == currentId)
					throw new RASAdminEngine.Core.Exceptions.RASOperationExceptionWithParams(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_RASOBJECT_HAS_ORDER, new object[1] { objTableId });
				listsProcessHelper.ReorderObjectsPriority(objTableId, currentId, rASListObjWithOrder2.Id, siteId, false);
			}
			else
				throw new RASAdminEngine.Core.Exceptions.RASOperationExceptionWithParams(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_RASOBJECT_ORDER, new object[2]
				{
					objTableId,
					Enumerable.Count(listOfListObj) - 1
				});
		}
	}
}
