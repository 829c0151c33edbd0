/*
 * Shared base for session-host diagnostic models. In Serialize it handles DEInstalled and
 * WIAServiceEnabled after the base fields and before the subclass fields. It has no parameterless
 * constructor, so subclasses must supply their diagnostic type.
 */
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class SessionAwareAgentDiagnostic : AgentDiagnostic
    {
        [FormatTableView(columnNum: 4, width: 6)]
        public bool DEInstalled
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 5, width: 6)]
        public bool WIAServiceEnabled
        {
            get;
            internal set;
        }
        internal override string GetObjectTableDesc()
        {
            return "Session Aware Agent Diagnostic";
        }

        #region constructors
        public SessionAwareAgentDiagnostic(RASAgentDiagnosticType agentDiagnosticType) : base(agentDiagnosticType) { }
        #endregion

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            this.DEInstalled = RASSerialize.Property(this.DEInstalled, bLoad, ref parentNode, "DEInstalled", true);
            this.WIAServiceEnabled = RASSerialize.Property(this.WIAServiceEnabled, bLoad, ref parentNode, "WIAServiceEnabled", true);
        }
    }
}
