using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
	/// <summary>
	/// Represents a status information object for AVD host server.
	/// </summary>
	public class AVDHostSysInfo : Status.HostSysInfo
	{
		/// <summary>
		/// AVD agent version.
		/// </summary>
		public string AVDAgent { get; internal set; }

		/// <summary>
		/// VDI subnet name.
		/// </summary>
		public string SubnetName { get; internal set; }

		/// <summary>
		/// Alternate constructor.
		/// </summary>
		public AVDHostSysInfo(AVDRDPSession session) : base(session)
		{
			// Set after the base constructor runs, so it overrides whatever server type the base
			// assigned.
			this.ServerType = RASServerType.AVDHost;
		}

		/// <summary>
		/// Alternate constructor.
		/// </summary>
		public AVDHostSysInfo() : base()
		{
			this.ServerType = RASServerType.AVDHost;
		}

		#region TestSerialize.ITestSerializable implemeentation
		internal override uint GetStatusObjType() { return (uint)RASServerType.AVDHost; }

		internal override string GetObjectTableDesc() { return "AVD Host System Information"; }
		#endregion

		#region RASSerializeLib.ISerialize implementation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// Base fields are handled first. The AVD fields below are read from or written to the
			// same node.
			base.Serialize(bLoad, ref parentNode);

			// Serialize the server ID
			m_IdStr = RASSerialize.Property(m_IdStr, true, ref parentNode, "ID");
			SubnetName = RASSerialize.Property(SubnetName, bLoad, ref parentNode, "VDI_SUBNET", true);
			AVDAgent = RASSerialize.Property(AVDAgent, bLoad, ref parentNode, "RemoteDesktopServicesInfrastructureAgent", true);
		}
		#endregion
	}

	/// <summary>
	/// Represents a status information object for session apps on AVD host server.
	/// </summary>
	public class AVDHostSysSessionApp : AVDHostSysInfo
	{
		/// <summary>
		/// Session associated with the object.
		/// </summary>
		public AVDSessionApp Session
		{
			// The cast throws InvalidCastException if m_Session holds a session that is not an
			// AVDSessionApp.
			get { return (AVDSessionApp)m_Session; }
			set { m_Session = value; }
		}

		/// <summary>
		/// Alternate constructor.
		/// </summary>
		public AVDHostSysSessionApp() : base(new AVDSessionApp())
		{
			this.ServerType = RASServerType.AVDHost;
		}

		#region RASSerializeLib.ISerialize implementation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);

			// Create server id strings for server apps
			if (this.Session.Applications != null && this.Session.Applications.Count > 0)
				foreach (ServerAppInfo app in this.Session.Applications)
					app.ServerID = this.Session.ServerID;
		}
		#endregion
	}

	/// <summary>
	/// Represents a status information object for AVD host server.
	/// </summary>
	public class AVDHostSysSessionInfo : AVDHostSysInfo
	{
		/// <summary>
		/// Session associated with the object.
		/// </summary>
		public AVDRDPSession Session
		{
			// Each read builds a new AVDRDPSession from m_Session. A null session stays null.
			get { return m_Session != null ? new AVDRDPSession(m_Session) : null; }
			internal set { m_Session = value; }
		}

		/// <summary>
		/// Alternate constructor.
		/// </summary>
		public AVDHostSysSessionInfo() : base()
		{
			this.ServerType = RASServerType.AVDHost;
		}

		#region TestSerialize.ITestSerializable implemeentation
		internal override uint GetStatusObjType() { return (uint)RASServerType.AVDHost; }

		internal override string GetObjectTableDesc() { return "AVD Host System Session Information"; }
		#endregion

		#region RASSerializeLib.ISerialize implementation
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);
		}
		#endregion
	}
}
