/*
 * Carries the status of one template: agent information extended with provider, desktop IDs,
 * template state, power state, agent version, clone and distribution flags. Serialize reads the
 * base agent fields first, then each template field from its own element, and takes AgentVer from
 * an optional AgentInfo child. The server type given to the constructor is what GetStatusObjType
 * reports, and the template name doubles as the agent server name.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Template.TemplateStatus
{
    public class TemplateStatus : RASAgentInfo
    {
        [FormatTableView(4, 18)]
        public string Name { get { return m_ServerName; } internal set { m_ServerName = value; } }

        [FormatTableView(5, 6)]
        public uint ProviderId { get; internal set; }

        public string DesktopId { get; internal set; }

        internal string DesktopNativeId { get; set; }

        public TemplateState Status { get; internal set; }

        public HostPowerState PowerState { get; internal set; }

        public string AgentVer { get; internal set; }

        public bool TemplateHasClones { get; internal set; }

        public DistributionState? Distribution
        {
            // Example: with GuestDistribution false this returns null, whatever DistrState holds.
            // With it true, it returns the stored state, which is Unknown until a state is loaded.
            get
            {
                if (m_DistributionEnabled)
                    return m_Distribution;
                else
                    return null;
            }
            // PSv2 requires both get and set in order to recognize the property -- "propertycmdlet" is not listed as an attribute!
            internal set { }
        }

        internal bool m_DistributionEnabled { get; set; } = false;

        internal DistributionState m_Distribution { get; set; } = DistributionState.Unknown;

        public bool TemplateVMExist { get; internal set; }

        internal uint AnyCloneInProg { get; set; }

        internal uint MaintenanceMode { get; set; }

        internal string RASServerType { get; set; }

        public TemplateStatus() : base()
        {
        }

        public TemplateStatus(RASServerType srvType) : base()
        {
            // Sets the base ServerType used by GetStatusObjType; the parameterless constructor
            // leaves it at its base default.
            ServerType = srvType;
        }

        internal override string GetObjectTableDesc()
        {
            return "Template Status Information";
        }

        internal override string GetAgentServerName()
        {
            return Name;
        }

        internal override uint GetStatusObjType()
        {
            return (uint)ServerType;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            ProviderId = RASSerialize.Property(ProviderId, bLoad, ref parentNode, "ProviderID", false);
            DesktopId = RASSerialize.Property(DesktopId, bLoad, ref parentNode, "VDIGuestID", false);
            DesktopNativeId = RASSerialize.Property(DesktopNativeId, bLoad, ref parentNode, "GuestNativeID", false);
            Status = RASSerialize.Property(Status, bLoad, ref parentNode, "VDI_TEMPLATE_STATE");
            TemplateHasClones = RASSerialize.Property(TemplateHasClones, bLoad, ref parentNode, "TemplateHasClones", false);
            TemplateVMExist = RASSerialize.Property(TemplateVMExist, bLoad, ref parentNode, "TemplateVMExist", false);
            // AgentVer is read only when an AgentInfo child exists; otherwise it stays as it was.
            XmlNode node = parentNode.SelectSingleNode("AgentInfo");
            if (node != null)
            {
                AgentVer = RASSerialize.Property(AgentVer, bLoad, ref node, "AgentVer", false);
            }
            // Both distribution values are loaded separately and combined only when Distribution
            // is read.
            m_DistributionEnabled = RASSerialize.Property(m_DistributionEnabled, bLoad, ref parentNode, "GuestDistribution", false);
            m_Distribution = RASSerialize.Property(m_Distribution, bLoad, ref parentNode, "DistrState", false);
            AnyCloneInProg = RASSerialize.Property(AnyCloneInProg, bLoad, ref parentNode, "AnyCloneInProg", false);
            MaintenanceMode = RASSerialize.Property(MaintenanceMode, bLoad, ref parentNode, "MaintenanceMode", false);
            RASServerType = RASSerialize.Property(RASServerType, bLoad, ref parentNode, "RASServerType", false);
        }
    }
}
