/*
 * RDS agent diagnostic model built on the session-aware model. Serialize reads or writes state,
 * IP, port, version and a raw flag word. ParseAgentFlags then derives Terminal Services, logon
 * status, pending reboot, remote control consent and UPD status from that word. The derived values
 * are not serialized themselves, so the property initializers apply only until Serialize first
 * runs.
 */
using System;
using System.Net;
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class RDSAgentDiagnostic : SessionAwareAgentDiagnostic
    {
        [FormatTableView(columnNum: 7, width: 18)]
        public DiagnosticState State
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 6, width: 18)]
        public string ConnectedBrokerIP
        {
            internal set
            {
                this.m_IPInUse = BitConverter.ToUInt32(IPAddress.Parse(value).GetAddressBytes(), 0);
            }
            get
            {
                return this.m_IPInUse == 0 ? "" : new IPAddress(BitConverter.GetBytes(this.m_IPInUse)).ToString();
            }
        }

        public LogonStatus LogonStatus
        {
            get;
            internal set;
        } = LogonStatus.Disabled;

        public bool PendingReboot
        {
            get;
            internal set;
        }

        public bool TerminalServicesInstalled
        {
            get;
            internal set;
        } = false;

        public uint TerminalServicesPort
        {
            get;
            internal set;
        }

        public UPDStatus UPDStatus
        {
            get;
            internal set;
        } = UPDStatus.Unknown;

        public uint Version
        {
            get;
            internal set;
        }

        internal bool RemoteControlNoConsentPrompt
        {
            get;
            set;
        }

        internal UInt32 m_AgentFlags
        {
            get;
            set;

        }

        internal UInt32 m_IPInUse
        {
            get;
            set;

        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Agent Diagnostic";
        }

        #region constructors
        public RDSAgentDiagnostic() : base(RASAgentDiagnosticType.RDS) { }
        #endregion

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            this.State = RASSerialize.Property(this.State, bLoad, ref parentNode, "State", true);
            this.m_IPInUse = RASSerialize.Property(this.m_IPInUse, bLoad, ref parentNode, "IPInUse", true);
            this.TerminalServicesPort = RASSerialize.Property(this.TerminalServicesPort, bLoad, ref parentNode, "AgentTSPrt", true);
            this.Version = RASSerialize.Property(this.Version, bLoad, ref parentNode, "Ver", true);
            this.m_AgentFlags = RASSerialize.Property(this.m_AgentFlags, bLoad, ref parentNode, "AgentFlags", true);
            // ParseAgentFlags runs on save as well as load, so the derived properties are always
            // recomputed from m_AgentFlags and overwrite any value set through their setters.
            this.ParseAgentFlags();
        }

        private void ParseAgentFlags()
        {
            // Bit 0x1000 set means Terminal Services is not installed; clear means it is.
            this.TerminalServicesInstalled = !((this.m_AgentFlags & 0x1000) == 0x1000);

            // Logon bits are checked in priority order: 0x10000, then 0x20000, then 0x40000,
            // otherwise Enabled. For example, flags 0x30400 give DrainUntilReboot, PendingReboot
            // true and Terminal Services installed.
            if ((this.m_AgentFlags & 0x10000) == 0x10000)
            {
                this.LogonStatus = LogonStatus.DrainUntilReboot;
            }
            else if ((this.m_AgentFlags & 0x20000) == 0x20000)
            {
                this.LogonStatus = LogonStatus.Drain;
            }
            else if ((this.m_AgentFlags & 0x40000) == 0x40000)
            {
                this.LogonStatus = LogonStatus.Disabled;
            }
            else
            {
                this.LogonStatus = LogonStatus.Enabled;
            }

            this.PendingReboot = (this.m_AgentFlags & 0x400) == 0x400;
            this.RemoteControlNoConsentPrompt = (this.m_AgentFlags & 0x100000) == 0x100000;
            // UPD bits are also checked in priority order: 0x400000 gives Disabled, then 0x200000
            // Enabled, then 0x800000 NotSupported, otherwise Unknown.
            if ((this.m_AgentFlags & 0x400000) == 0x400000)
            {
                this.UPDStatus = UPDStatus.Disabled;
            }
            else if ((this.m_AgentFlags & 0x200000) == 0x200000)
            {
                this.UPDStatus = UPDStatus.Enabled;
            }
            else if ((this.m_AgentFlags & 0x800000) == 0x800000)
            {
                this.UPDStatus = UPDStatus.NotSupported;
            }
            else
            {
                this.UPDStatus = UPDStatus.Unknown;
            }
        }
    }
}
