/*
 * Holds the settings of an AVD-type provider and moves them between the object and an XML node.
 * Serialize first handles the base provider fields, then four of its own fields, then passes the
 * same node to the two nested Azure info objects. The constructor creates those two objects, so
 * Serialize always has something to call.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class AVDProvider : Provider
    {
        [FormatTableView(5, 18)]
        public AVDVersion Version
        {
            // Version is a typed view over the inherited raw uint m_Version: each provider kind
            // casts that one shared field to its own enum.
            get => (AVDVersion)m_Version;
            internal set => m_Version = (uint)value;
        }
        public string GraphURL { get; internal set; }
        public string FeedURL { get; internal set; }
        public ADType ADType { get; set; }
        public string WebAccessURL { get; internal set; }
        public VDIAzureInfo VDIAzureCloudInfo { get; internal set; }
        public CostInsightsAzureInfo CostInsightsAzureInfo { get; internal set; }

        public AVDProvider()
        {
            VDIAzureCloudInfo = new VDIAzureInfo();
            CostInsightsAzureInfo = new CostInsightsAzureInfo();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // The element name is GraphURI while the property is GraphURL, so renaming either side
            // changes which element is matched.
            GraphURL = RASSerialize.Property(GraphURL, bLoad, ref parentNode, "GraphURI");
            FeedURL = RASSerialize.Property(FeedURL, bLoad, ref parentNode, "FeedURL");
            ADType = RASSerialize.Property(ADType, bLoad, ref parentNode, "ADType");
            WebAccessURL = RASSerialize.Property(WebAccessURL, bLoad, ref parentNode, "WebAccessURL");
            VDIAzureCloudInfo.Serialize(bLoad, ref parentNode);
            CostInsightsAzureInfo.Serialize(bLoad, ref parentNode);
        }

        public override ProviderMajorType GetHypervisorType() => ProviderMajorType.AVD;
    }
}
