/*
 * Holds the cost insights enabled flag and port, and maps both to XML in one Serialize method used
 * for load and save.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class CostInsightsSettings : RASBaseGenericObj
    {
        [FormatTableView((uint)ETableViewOrder.Order0, (uint)ETableViewGroups.Generic)]
        public bool Enabled { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order2, (uint)ETableViewGroups.PrimaryData)]
        public uint Port { get; internal set; }

        public CostInsightsSettings()
            : base()
        {
        }

        /// <summary>
        /// Identifies this object by RASObject.Reporting rather than by a value specific to cost
        /// insights.
        /// </summary>
        internal override uint GetUniqueObjectIdentifier()
        {
            return (uint)RASObject.Reporting;
        }

        internal override string GetObjectTableDesc()
        {
            return "Reporting - Cost Insights Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Both values are stored under cost-insights keys, so they stay separate from other
            // data kept for the same identifier.
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, Defines.XML_STR_CostInsightsEnabled);
            Port = RASSerialize.Property<uint>(Port, bLoad, ref parentNode, Defines.XML_STR_CostInsightsPort);
        }


    }
}
