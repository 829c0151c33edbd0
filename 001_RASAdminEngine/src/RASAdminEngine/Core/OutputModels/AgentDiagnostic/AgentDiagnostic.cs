/*
 * Base model for agent diagnostic results: it holds the fields shared by every agent type and
 * reads or writes them as XML properties. Subclasses call base.Serialize before handling their own
 * fields, and pass their diagnostic type to the constructor.
 */
using System.Xml;
using RASAdminEngine.Core.Services;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public class AgentDiagnostic : RASBaseGenericObj
    {
        [FormatTableView(columnNum: 0, width: 12)]
        public string Server
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 1, width: 16)]
        public RASAgentDiagnosticType AgentDiagnosticType
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 2, width: 12)]
        public string AgentVersion
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 3, width: 12)]
        public string OSVersion
        {
            get;
            internal set;
        }

        #region constructors
        public AgentDiagnostic()
        {
        }

        public AgentDiagnostic(RASAgentDiagnosticType agentDiagnosticType)
        {
            // Serialize never touches AgentDiagnosticType, so its value comes from this
            // constructor or the internal setter.
            this.AgentDiagnosticType = agentDiagnosticType;
        }
        #endregion

        internal override string GetObjectTableDesc()
        {
            return "Agent Status";
        }

        /// <summary>
        /// Maps Server, AgentVersion and OSVersion to the XML names "Server", "AgentVer" and
        /// "AgentOS". bLoad chooses between reading and writing.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            this.Server = RASSerialize.Property(this.Server, bLoad, ref parentNode, "Server", true);
            this.AgentVersion = RASSerialize.Property(this.AgentVersion, bLoad, ref parentNode, "AgentVer", true);
            this.OSVersion = RASSerialize.Property(this.OSVersion, bLoad, ref parentNode, "AgentOS", true);
        }
    }
}
