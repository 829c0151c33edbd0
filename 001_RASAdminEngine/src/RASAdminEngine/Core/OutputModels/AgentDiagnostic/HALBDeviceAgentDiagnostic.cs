/*
 * HALB device diagnostic model holding state, initialized and logging flags, IP and MAC addresses,
 * and a supported flag. Serialize handles these after the base fields.
 */
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class HALBDeviceAgentDiagnostic : AgentDiagnostic
    {
        [FormatTableView(columnNum: 6, width: 24)]
        public DiagnosticState State
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 7, width: 6)]
        public bool Initialized
        {
            get;
            internal set;
        }

        /// <summary>
        /// Unlike the broker, provider, enrollment and RDS models, this IP is kept as text and
        /// serialized directly under "IPInUse" with no uint conversion.
        /// </summary>
        [FormatTableView(columnNum: 4, width: 18)]
        public string IPAddress
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 8, width: 6)]
        public bool Logging
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 5, width: 12)]
        public string MACAddress
        {
            get;
            internal set;
        }

        /// <summary>
        /// Supported has no table column attribute, so it is serialized but not given a column.
        /// </summary>
        public bool Supported
        {
            get;
            internal set;
        }

        internal override string GetObjectTableDesc()
        {
            return "HALB Device Agent Diagnostic";
        }

        #region constructors
        public HALBDeviceAgentDiagnostic() : base(RASAgentDiagnosticType.HALBDevice) { }
        #endregion

        /// <summary>
        /// Column numbers put IP and MAC at 4 and 5, then state, initialized and logging at 6 to 8.
        /// MACAddress uses the XML name "MACAddr".
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            this.State = RASSerialize.Property(this.State, bLoad, ref parentNode, "State", true);
            this.Initialized = RASSerialize.Property(this.Initialized, bLoad, ref parentNode, "Initialized", true);
            this.IPAddress = RASSerialize.Property(this.IPAddress, bLoad, ref parentNode, "IPInUse", true);
            this.Logging = RASSerialize.Property(this.Logging, bLoad, ref parentNode, "Logging", true);
            this.MACAddress = RASSerialize.Property(this.MACAddress, bLoad, ref parentNode, "MACAddr", true);
            this.Supported = RASSerialize.Property(this.Supported, bLoad, ref parentNode, "Supported", true);
        }
    }
}
