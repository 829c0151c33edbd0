/*
 * Describes one administrator session loaded from XML: site, user, packed IP address, connection
 * state, computer name, language and logon time. IP and State are views over raw stored numbers
 * and convert on every get and set.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System;
using System.Net;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class AdminSession : RASBaseObjWithId
    {
        [FormatTableView(2, 18)]
        public UInt32 UserId { get; internal set; }
        public DateTime LogonTime { get; internal set; }
        internal uint m_IP { get; set; }
        [FormatTableView(3, 18)]
        public string IP
        {
            get => new IPAddress(BitConverter.GetBytes(m_IP)).ToString();
            internal set => m_IP = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0);
        }

        internal uint m_DisconnectTime { get; set; }
        [FormatTableView(4, 24)]
        public SessionState State
        {
            // Any nonzero stored State counts as Disconnected. The setter stores only 0 or 1, so
            // any other stored value is lost after a set.
            get => (SessionState)(uint)(m_DisconnectTime > 0 ? SessionState.Disconnected : SessionState.Connected);
            internal set => m_DisconnectTime = (uint)(value == SessionState.Connected ? 0 : 1);
        }
        public string ComputerName { get; internal set; }
        public Language Language { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "RAS Admin Session";
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_SiteId = RASSerialize.Property(m_SiteId, bLoad,
                        ref parentNode, "SiteID");

            UserId = RASSerialize.Property(UserId, bLoad,
                                    ref parentNode, "UserID");

            m_IP = RASSerialize.Property(m_IP, bLoad,
                                ref parentNode, "IP");

            m_DisconnectTime = RASSerialize.Property(m_DisconnectTime, bLoad,
                               ref parentNode, "State");

            ComputerName = RASSerialize.Property(ComputerName, bLoad,
                              ref parentNode, "ComputerName");

            Language = RASSerialize.Property(Language, bLoad,
                               ref parentNode, "Lang");

            // Time holds seconds since the Unix epoch. The base DateTime has Unspecified kind,
            // which ToLocalTime treats as UTC, so t = 3600 becomes one hour past the epoch in UTC,
            // shown in local time.
            ulong t = 0;
            t = RASSerialize.Property(t, bLoad, ref parentNode, "Time", false);
            DateTime time = new DateTime(1970, 1, 1);
            time = time.AddSeconds(t);
            LogonTime = time.ToLocalTime();
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }
    }
}
