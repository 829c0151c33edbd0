/*
 * Enrollment server diagnostic model with a state, the connected broker IP and a version. The IP
 * is kept in m_IPInUse as a uint, serialized as "IPInUse". ConnectedBrokerIP converts it to and
 * from dotted text using BitConverter in machine byte order.
 */
using System;
using System.Net;
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class EnrollmentServerAgentDiagnostic : AgentDiagnostic
    {
        [FormatTableView(columnNum: 5, width: 24)]
        public DiagnosticState State
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 4, width: 18)]
        public string ConnectedBrokerIP
        {
            internal set
            {
                // IPAddress.Parse throws FormatException for text that is not an address.
                this.m_IPInUse = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0);
            }
            get
            {
                return this.m_IPInUse == 0 ? "" : new IPAddress(BitConverter.GetBytes(this.m_IPInUse)).ToString();
            }
        }

        [FormatTableView(columnNum: 6, width: 12)]
        public UInt32 Version
        {
            get;
            internal set;
        }

        internal UInt32 m_IPInUse
        {
            get;
            set;
        }

        internal override string GetObjectTableDesc()
        {
            return "Enrollment Server Agent Diagnostic";
        }

        #region constructors
        public EnrollmentServerAgentDiagnostic() : base(RASAgentDiagnosticType.EnrollmentServer) { }
        #endregion

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            this.State = RASSerialize.Property(this.State, bLoad, ref parentNode, "State", true);
            this.m_IPInUse = RASSerialize.Property(this.m_IPInUse, bLoad, ref parentNode, "IPInUse", true);
            // Version is stored under the XML name "Ver".
            this.Version = RASSerialize.Property(this.Version, bLoad, ref parentNode, "Ver", true);
        }
    }
}
