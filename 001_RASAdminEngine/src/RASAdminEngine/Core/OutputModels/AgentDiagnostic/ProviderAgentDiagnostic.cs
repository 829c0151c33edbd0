/*
 * Provider agent diagnostic model with state, connected broker IP, provider port, version and an
 * internal provider type. The IP is held as a uint in m_IPInUse, and ConnectedBrokerIP shows it as
 * dotted text; 0 shows as empty.
 */
using System;
using System.Net;
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class ProviderAgentDiagnostic : AgentDiagnostic
    {
        [FormatTableView(columnNum: 5, width: 24)]
        public ProviderDiagnosticState State
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 4, width: 18)]
        public string ConnectedBrokerIP
        {
            internal set
            {
                // IPAddress.Parse throws FormatException for text that is not an address. The
                // bytes are packed in machine byte order, and the getter unpacks them the same
                // way.
                this.m_IPInUse = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0);
            }
            get
            {
                return this.m_IPInUse == 0 ? "" : new IPAddress(BitConverter.GetBytes(this.m_IPInUse)).ToString();
            }
        }

        [FormatTableView(columnNum: 6, width: 8)]
        public UInt32 ProviderPort
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 7, width: 8)]
        public uint Version
        {
            get;
            internal set;
        }

        internal UInt32 m_IPInUse
        {
            get;
            set;
        }

        /// <summary>
        /// Internal only: it is loaded from "VDIHostType" and has no table column.
        /// </summary>
        internal Provider.ProviderMajorTypeAll m_ProviderType
        {
            get;
            set;
        }

        internal override string GetObjectTableDesc()
        {
            return "Provider Agent Diagnostic";
        }

        #region constructors
        public ProviderAgentDiagnostic() : base(RASAgentDiagnosticType.Provider) { }
        #endregion

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            this.State = RASSerialize.Property(this.State, bLoad, ref parentNode, "State", true);
            this.m_IPInUse = RASSerialize.Property(this.m_IPInUse, bLoad, ref parentNode, "IPInUse", true);
            // ProviderPort maps to the XML name "VDIHstPrt" and Version to "Ver".
            this.ProviderPort = RASSerialize.Property(this.ProviderPort, bLoad, ref parentNode, "VDIHstPrt", true);
            this.m_ProviderType = RASSerialize.Property(this.m_ProviderType, bLoad, ref parentNode, "VDIHostType", true);
            this.Version = RASSerialize.Property(this.Version, bLoad, ref parentNode, "Ver", true);
        }
    }
}
