/*
 * Guest agent diagnostic model adding state, DHCP, protocol version, RDSH mode and Terminal
 * Services flags. ClientOS and OSSupported are internal: Serialize reads and writes them, but they
 * are not public.
 */
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;
using System;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class GuestAgentDiagnostic : AgentDiagnostic
    {
        [FormatTableView(columnNum: 4, width: 24)]
        public DiagnosticState State
        {
            get;
            internal set;
        }

        internal bool ClientOS
        {
            get;
            set;
        }

        [FormatTableView(columnNum: 5, width: 6)]
        public bool DHCP
        {
            get;
            internal set;
        }

        internal bool OSSupported
        {
            get;
            set;
        }

        /// <summary>
        /// ProtocolVersion has no table column attribute and is read from the XML "Ver" node.
        /// </summary>
        public UInt32 ProtocolVersion
        {
            get;
            internal set;
        }

        public bool RDSHMode
        {
            get;
            internal set;
        }

        public bool TerminalServicesInstalled
        {
            get;
            internal set;
        }

        internal override string GetObjectTableDesc()
        {
            return "Guest Agent Diagnostic";
        }

        #region constructors
        public GuestAgentDiagnostic() : base(RASAgentDiagnosticType.Guest) { }
        #endregion

        /// <summary>
        /// Some XML names differ from the property names: DHCP is "IsDHCP", RDSHMode is
        /// "IsRDSHMode" and TerminalServicesInstalled is "IsTS".
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            this.State = RASSerialize.Property(this.State, bLoad, ref parentNode, "State", true);
            this.ClientOS = RASSerialize.Property(this.ClientOS, bLoad, ref parentNode, "ClientOS", true);
            this.DHCP = RASSerialize.Property(this.DHCP, bLoad, ref parentNode, "IsDHCP", true);
            this.OSSupported = RASSerialize.Property(this.OSSupported, bLoad, ref parentNode, "OSSupported", true);
            this.RDSHMode = RASSerialize.Property(this.RDSHMode, bLoad, ref parentNode, "IsRDSHMode", true);
            this.TerminalServicesInstalled = RASSerialize.Property(this.TerminalServicesInstalled, bLoad, ref parentNode, "IsTS", true);
            this.ProtocolVersion = RASSerialize.Property(this.ProtocolVersion, bLoad, ref parentNode, "Ver", true);
        }
    }
}
