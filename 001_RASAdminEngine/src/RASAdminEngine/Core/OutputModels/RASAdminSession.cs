/*
 * Describes one administrator session: who logged on, when, from which address and computer, and
 * whether the session is still connected. The IP and connection state are kept as raw unsigned
 * values that Serialize reads and writes directly. The public IP and State properties convert
 * those values on each access. Comparison and hashing use every stored and derived value.
 */
using RASAdminEngine.Core.Process;
using System;
using System.Net;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASAdminSession : RASBaseObjWithId, IComparable<RASAdminSession>
    {
        public uint UserId { get; internal set; }
        public DateTime LogonTime { get; internal set; }

        /// <summary>
        /// IPv4 address packed into a uint in the machine's byte order, as read from and written to
        /// the "IP" element.
        /// </summary>
        internal uint m_IP { get; set; }
        public  string IP
        {
            get { return new IPAddress(BitConverter.GetBytes(m_IP)).ToString(); } 
            internal set { m_IP = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0); }
        }

        /// <summary>
        /// Any nonzero value means the session is disconnected.
        /// </summary>
        internal uint m_DisconnectTime { get; set; }
        public SessionState State 
        {
            get { return (m_DisconnectTime > 0) ? SessionState.Disconnected : SessionState.Connected; }
            // Setting State stores only 0 or 1, so a real disconnect value read from XML is
            // replaced. For example, 1700 reads as Disconnected and becomes 1 once State is set.
            internal set { m_DisconnectTime = value == SessionState.Connected ? 0u : 1u; }
        }


        public string ComputerName { get; internal set; }
        
        

        internal override uint GetDBTableID()
        {
            return 0;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Admin Session";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_SiteId = RASSerialize.Property(m_SiteId, bLoad, ref parentNode, "SiteID");
            UserId = RASSerialize.Property(UserId, bLoad, ref parentNode, "UserID");
            m_IP = RASSerialize.Property(m_IP, bLoad, ref parentNode, "IP");
            m_DisconnectTime= RASSerialize.Property(m_DisconnectTime, bLoad, ref parentNode, "State");
            ComputerName = RASSerialize.Property(ComputerName, bLoad, ref parentNode, "ComputerName");

            // On load, Time counts seconds since 1 January 1970; it is added to that date and
            // converted to local time. ToLocalTime treats the unspecified-kind date as UTC, so a
            // value of 0 gives midnight UTC on that date shown in local time.
            var time = (ulong)0;
            time = RASSerialize.Property(time, bLoad, ref parentNode, "Time", false);
            var logonTime = new DateTime(1970, 1, 1);
            logonTime = logonTime.AddSeconds(time);
            LogonTime = logonTime.ToLocalTime();
             

        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
     
        }

        protected override int CompareToValues(RASBaseObj other)
        {
            int retVal = base.CompareToValues(other);
            if (retVal != 0)
                return retVal;

            if (!(other is RASAdminSession))
                return CompareTypes(other);

            var o = other as RASAdminSession;
            retVal = UserId.CompareTo(o.UserId);
            if (retVal != 0)
                return retVal;
            retVal = LogonTime.CompareTo(o.LogonTime);
            if (retVal != 0)
                return retVal;
            retVal = m_IP.CompareTo(o.m_IP);
            if (retVal != 0)
                return retVal;
            retVal = IP.CompareTo(o.IP);
            if (retVal != 0)
                return retVal;
            retVal = State.CompareTo(o.State);
            if (retVal != 0)
                return retVal;
            retVal = m_DisconnectTime.CompareTo(o.m_DisconnectTime);
            if (retVal != 0)
                return retVal;
            // Null computer names compare as empty strings, so a null name and an empty name are
            // equal here.
            var compName = ComputerName ?? string.Empty;
            var compNameB = o.ComputerName ?? string.Empty;
            retVal = compName.CompareTo(compNameB);
            return retVal;
        }

        public override int GetHashCode()
        {
            var compName = ComputerName ?? string.Empty;
            return base.GetHashCode() ^ UserId.GetHashCode() ^ LogonTime.GetHashCode() ^ m_IP.GetHashCode() ^ IP.GetHashCode() ^ State.GetHashCode()
                ^ m_DisconnectTime.GetHashCode() ^ compName.GetHashCode();
        }

        public new int CompareTo(RASAdminSession other)
        {
            return base.CompareTo(other);
        }
    }
}
