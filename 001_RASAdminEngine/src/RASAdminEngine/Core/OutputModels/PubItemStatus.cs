/*
 * Describes one running published item within a session, filled from an XML node or a JSON token
 * by parallel Serialize overloads. Each overload first lets the base class load the server app
 * info. The session type then decides whether id, name and user come from the session's desktop
 * keys or from that base data. The session source picks the keys for host id, host name and pool,
 * and an active session flagged idle is reported as Idle.
 */
using System;

using System.Xml;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
	#region public class PubItemStatus : BaseServerAppInfo
	public class PubItemStatus : BaseServerAppInfo
	{
		#region Properties
		[FormatTableView(0, 12)]
		public uint Id { get; internal set; }
		[FormatTableView(1, 18)]
		public string Name { get; internal set; }
		public string ExecutablePath { get; internal set; }
		public SessionType SessionType { get; internal set; }
		public RDSessionSource Source { get; internal set; }
		[FormatTableView(2, 18)]
		public string SessionHostId { get; internal set; }
		[FormatTableView(3, 18)]
		public string SessionHostName { get; internal set; }
		public string PoolName { get; internal set; }
		public string User { get; internal set; }
		public uint ParentProcessID { get; internal set; }
		public UInt32 VDIDesktopRuntimeId { get; internal set; }
		public string IP { get; internal set; }
		public uint ThemeID { get; internal set; }
		public SessionState SessionState { get; internal set; }
        #endregion Properties
		
		internal string AppName { get; set; }
        #region Constructors
        public PubItemStatus()
		{
		}

		#endregion Constructors

		/// <summary>
		/// Splits on the first colon only and returns the trimmed last part. "Srv: Notepad" gives
		/// "Notepad", "a:b:c" gives "b:c", and a name with no colon comes back trimmed.
		/// </summary>
		internal string GetAppName(string name)
		{
			string[] arr = name.Split(new char[] { ':' }, 2);
			return arr[arr.Length-1].Trim();
		}
		/// <summary>
		/// The base Serialize must run first, because the default branch and ParentProcessID copy
		/// AppID, Name, User and ParentProcID from it.
		/// </summary>
		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			base.Serialize(bLoad, ref parentNode);
			SessionType = RASSerialize.Property<SessionType>(SessionType, bLoad, ref parentNode, "SessionType", false);
            switch (SessionType)
			{
				// Desktop, VDI, PC and Admin sessions read id, name and user from the session's
				// published-desktop keys. Other types take them from the base app info, keeping
				// only the name after the first colon.
				case SessionType.Desktop:
				case SessionType.VDI:
				case SessionType.PC:
				case SessionType.Admin:
					Id = RASSerialize.Property<uint>(Id, bLoad, ref parentNode, "SessionPubDeskID", false);
					Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "SessionPubDeskName", false);
					User = RASSerialize.Property<string>(User, bLoad, ref parentNode, "SessionUser", false);
					break;
				default:
					Id = base.AppID;
					Name = GetAppName(base.Name);
					User = base.User;
					break;
			}
			ParentProcessID = base.ParentProcID;
			ExecutablePath = RASSerialize.Property<string>(ExecutablePath, bLoad, ref parentNode, "ExecPath", false);
			Source = RASSerialize.Property<RDSessionSource>(Source, bLoad, ref parentNode, "Source", true);
			VDIDesktopRuntimeId = RASSerialize.Property<uint>(VDIDesktopRuntimeId, bLoad, ref parentNode, "VDIGuestRuntimeID", false);
			IP = RASSerialize.Property<string>(IP, bLoad, ref parentNode, "SessionIP", false);
			ThemeID = RASSerialize.Property<uint>(ThemeID, bLoad, ref parentNode, "SessionTheme", false);
			SessionState = RASSerialize.Property<SessionState>(SessionState, bLoad, ref parentNode, "SessionState", false);
			SessionStatesExt stateExt = SessionStatesExt.SessionStateNone;
			stateExt = RASSerialize.Property<SessionStatesExt>(stateExt, bLoad, ref parentNode, "SessionStatesExt", false);
			// Idle is a bit within SessionStatesExt, tested with a mask. An Active state with that
			// bit set becomes Idle; any other state is kept as read.
			bool isIdle = ((stateExt & SessionStatesExt.SessionStateIdle) == SessionStatesExt.SessionStateIdle);
            if ((SessionState == RASAdminEngine.Core.SessionState.Active) && (isIdle == true))
                SessionState = RASAdminEngine.Core.SessionState.Idle;

            // VDI and AVD read the host fields from the VDIGuest keys, and RDS reads them from the
            // server and group keys. Any other source leaves SessionHostId, SessionHostName and
            // PoolName unchanged.
            switch (this.Source)
			{
				case RASAdminEngine.Core.RDSessionSource.VDI:
				case RASAdminEngine.Core.RDSessionSource.AVD:
					SessionHostId = RASSerialize.Property<string>(SessionHostId, bLoad, ref parentNode, "VDIGuestID", false);
					SessionHostName = RASSerialize.Property<string>(SessionHostName, bLoad, ref parentNode, "VDIGuestName", false);
					PoolName = RASSerialize.Property<string>(PoolName, bLoad, ref parentNode, "VDIGuestPoolName", false);
					break;
				case RDSessionSource.RDS:
					SessionHostId = RASSerialize.Property<string>(SessionHostId, bLoad, ref parentNode, "ServerID", false);
					SessionHostName = RASSerialize.Property<string>(SessionHostName, bLoad, ref parentNode, "ServerName", false);
					PoolName = RASSerialize.Property<string>(PoolName, bLoad, ref parentNode, "RasGroupName", false);
					break;

            }
		}

        /// <summary>
        /// Mirrors the XML overload step by step with JSON key names: the same session-type branch,
        /// idle adjustment and source branch. Keep the two overloads in step when changing either.
        /// </summary>
        internal override void Serialize(bool bLoad, ref JToken parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            SessionType = RASJsonSerialize.Property<SessionType>(SessionType, bLoad, ref parentNode, "sessionType", false);
            switch (SessionType)
            {
                case SessionType.Desktop:
                case SessionType.VDI:
                case SessionType.PC:
                case SessionType.Admin:
                    Id = RASJsonSerialize.Property<uint>(Id, bLoad, ref parentNode, "sessionPubDeskID", false);
                    Name = RASJsonSerialize.Property<string>(Name, bLoad, ref parentNode, "SessionPubDeskName", false);
                    User = RASJsonSerialize.Property<string>(User, bLoad, ref parentNode, "SessionUser", false);
                    break;
                default:
                    Id = base.AppID;
                    Name = GetAppName(base.Name);
                    User = base.User;
                    break;
            }
            ParentProcessID = base.ParentProcID;
            ExecutablePath = RASJsonSerialize.Property<string>(ExecutablePath, bLoad, ref parentNode, "executablePath", false);
            Source = RASJsonSerialize.Property<RDSessionSource>(Source, bLoad, ref parentNode, "Source", true);
            VDIDesktopRuntimeId = RASJsonSerialize.Property<uint>(VDIDesktopRuntimeId, bLoad, ref parentNode, "vdiDesktopRuntimeID", false);
            IP = RASJsonSerialize.Property<string>(IP, bLoad, ref parentNode, "ip", false);
            ThemeID = RASJsonSerialize.Property<uint>(ThemeID, bLoad, ref parentNode, "themeID", false);
            SessionState = RASJsonSerialize.Property<SessionState>(SessionState, bLoad, ref parentNode, "sessionState", false);
            SessionStatesExt stateExt = SessionStatesExt.SessionStateNone;
            stateExt = RASJsonSerialize.Property<SessionStatesExt>(stateExt, bLoad, ref parentNode, "sessionStatesExt", false);
            // Same mask as the XML path: Active plus the SessionStateIdle bit becomes Idle.
            bool isIdle = ((stateExt & SessionStatesExt.SessionStateIdle) == SessionStatesExt.SessionStateIdle);
            if ((SessionState == RASAdminEngine.Core.SessionState.Active) && (isIdle == true))
                SessionState = RASAdminEngine.Core.SessionState.Idle;

            // VDI and AVD share one key set and RDS another; both branches read the pool name from
            // "poolName".
            switch (this.Source)
            {
                case RASAdminEngine.Core.RDSessionSource.VDI:
                case RASAdminEngine.Core.RDSessionSource.AVD:
                    SessionHostId = RASJsonSerialize.Property<string>(SessionHostId, bLoad, ref parentNode, "vdiDesktopId", false);
                    SessionHostName = RASJsonSerialize.Property<string>(SessionHostName, bLoad, ref parentNode, "VDIGuestName", false);
                    PoolName = RASJsonSerialize.Property<string>(PoolName, bLoad, ref parentNode, "poolName", false);
                    break;
                case RDSessionSource.RDS:
                    SessionHostId = RASJsonSerialize.Property<string>(SessionHostId, bLoad, ref parentNode, "ServerID", false);
                    SessionHostName = RASJsonSerialize.Property<string>(SessionHostName, bLoad, ref parentNode, "ServerName", false);
                    PoolName = RASJsonSerialize.Property<string>(PoolName, bLoad, ref parentNode, "poolName", false);
                    break;

            }
        }
        internal override string GetObjectTableDesc()
		{
			return NoTableDesc();
		}
	}
	#endregion public class PubItemStatus : BaseServerAppInfo
}
