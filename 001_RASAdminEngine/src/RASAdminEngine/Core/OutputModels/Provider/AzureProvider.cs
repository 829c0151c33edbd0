/*
 * Holds an Azure-type provider's settings on top of the base VDI provider fields. The constructor
 * creates the two nested info objects, so Serialize can pass them the node right after the base
 * fields.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class AzureProvider : BaseVDIProvider
    {
        public AzureVersion Version
        {
            get => (AzureVersion)m_Version;
            internal set => m_Version = (uint)value;
        }
        public VDIAzureInfo VDIAzureCloudInfo { get; internal set; }
        public CostInsightsAzureInfo CostInsightsAzureInfo { get; internal set; }

        public AzureProvider()
        {
            VDIAzureCloudInfo = new VDIAzureInfo();
            CostInsightsAzureInfo = new CostInsightsAzureInfo();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // Both nested objects get the provider's own node, not a child; each one locates its
            // own elements from there.
            VDIAzureCloudInfo.Serialize(bLoad, ref parentNode);
            CostInsightsAzureInfo.Serialize(bLoad, ref parentNode);
        }

        public override ProviderMajorType GetHypervisorType() => ProviderMajorType.Azure;       
    }
}
