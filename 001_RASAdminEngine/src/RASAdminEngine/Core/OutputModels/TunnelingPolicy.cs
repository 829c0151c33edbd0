/*
 * A tunneling policy keyed by an IP address, listing the RD session host pools and hosts it
 * applies to. Serialize maps the IP, the publish type and both ID lists. It then handles internal
 * enabled, default and name fields that are not exposed publicly.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class TunnelingPolicy : RASListObj
	{
		#region InputOnly/InputOutput Primary Key Properties

		/// <summary>
		/// The IP is stored in the base name field, so it acts as the list object's key. The Name
		/// element goes to m_Name2 instead.
		/// </summary>
		[FormatTableView((uint)TableViewProperties.IPAddress, 18)]
		public string IP { get { return m_Name; } internal set { m_Name = value; } }

		#endregion

		#region Properties

		[FormatTableView((uint)TableViewProperties.RDShostsPublishType, 24)]
		public RDSessionHostsType PublishType { get; internal set; }

		[FormatTableView((uint)TableViewProperties.RDShostsPoolIds, 24)]
		public List<uint> RDSHostPoolIds { get; internal set; }

		[FormatTableView((uint)TableViewProperties.RDShostsIds, 24)]
		public List<uint> RDSHostIds { get; internal set; }

		#endregion

		#region Internals properties

		internal bool m_Enabled { get; set; }
		internal bool m_IsDefault { get; set; }
		internal string m_Name2 { get; set; }

		#endregion

		public TunnelingPolicy() : base()
		{
			// Both ID lists start empty so the list serializer can add to them on load.
			RDSHostPoolIds = new List<uint>();
			RDSHostIds = new List<uint>();
		}

		internal override uint GetDBTableID()
		{
            return (uint)RASObject.TunnelingPolicy;
		}

		internal override string GetObjectTableDesc()
		{
			return "Tunneling Policy";
		}

		internal override void LoadOverriddenSetings(IRemoteSettings session)
		{
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			IP = RASSerialize.Property(IP, bLoad, ref parentNode, "IP");
			PublishType = RASSerialize.Property(PublishType, bLoad, ref parentNode, "PublishType");
			// Pool IDs come from the Group items and host IDs from the Server items.
			RASSerialize.List(RDSHostPoolIds, bLoad, ref parentNode, "Group/item_0");
			RASSerialize.List(RDSHostIds, bLoad, ref parentNode, "Server/item_0");
            m_Enabled = RASSerialize.Property(m_Enabled, bLoad, ref parentNode, "Enabled");
            m_IsDefault = RASSerialize.Property(m_IsDefault, bLoad, ref parentNode, "Def");
            m_Name2 = RASSerialize.Property(m_Name2, bLoad, ref parentNode, "Name");
        }
    }
}
