/*
 * Gateway diagnostic model that adds state, extended info, FIPS mode and the gateway's local IP
 * list to the base fields. Serialize handles all of them after the base fields.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class GatewayAgentDiagnostic : AgentDiagnostic
    {
        [FormatTableView(columnNum: 5, width: 24)]
        public DiagnosticState State
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 6, width: 18)]
        public string ExtendedInfo
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 7, width: 12)]
        public FIPSMode FIPSMode
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 4, width: 12)]
        public List<string> IPs
        {
            get;
            internal set;
        }

        internal override string GetObjectTableDesc()
        {
            return "Gateway Agent Diagnostic";
        }

        #region constructors
        public GatewayAgentDiagnostic() : base(RASAgentDiagnosticType.Gateway)
        {
            // IPs starts as an empty list, so it is non-null before Serialize assigns it.
            this.IPs = new List<string>();
        }
        #endregion

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            this.State = RASSerialize.Property(this.State, bLoad, ref parentNode, "State", true);
            this.ExtendedInfo = RASSerialize.Property(this.ExtendedInfo, bLoad, ref parentNode, "ExtInfo", true);
            this.FIPSMode = RASSerialize.Property(this.FIPSMode, bLoad, ref parentNode, "FIPSMode", true);
            this.IPs = RASSerialize.CSVList(this.IPs, bLoad, ref parentNode, "LocalIPList", ';');
        }
    }
}
