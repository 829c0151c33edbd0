/*
 * Agent status record that adds join status, backup addresses and OS to the base server-agent
 * data, read and written through the base Serialize and then three extra XML elements.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Tenant;
using System.Globalization;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class JoinedBrokerStatus : RASBaseServerAgentInfo
    {
        [FormatTableView(Order = 4, MinWidthToDisplay = 12)]
        public JoinStatus JoinStatus { get; set; }

        [FormatTableView(Order = 5, MinWidthToDisplay = 18)]
        public string BackupAddresses { get; set; }

        public string AgentOS { get; set; }

        internal string Id
        {
            // Prefers the string id and falls back to the numeric id. The setter writes only the
            // string, so an empty string brings back the numeric form.
            get { return !string.IsNullOrEmpty(m_IdStr) ? m_IdStr : m_IdInt.ToString(CultureInfo.CurrentCulture); }
            set { m_IdStr = value; }
        }

        internal override uint GetStatusObjType()
        {
            return 45;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Base fields are handled before the extra elements.
            base.Serialize(bLoad, ref parentNode);

            AgentOS = RASSerialize.Property<string>(AgentOS, bLoad, ref parentNode, "AgentOS");

            JoinStatus = RASSerialize.Property<JoinStatus>(JoinStatus, bLoad, ref parentNode, "JoinStatus");

            // The property name differs from its element, "BrokerBackupAddresses".
            BackupAddresses = RASSerialize.Property<string>(BackupAddresses, bLoad, ref parentNode, "BrokerBackupAddresses");            
        }
    }
}
