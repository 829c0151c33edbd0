/*
 * Holds the cost-collection settings of an Azure provider. The app key is a SecurePasswordKey
 * created in the constructor, and Serialize exchanges all four values inside a CostInsights child
 * node.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System.Security;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class CostInsightsAzureInfo : RASBaseGenericObj
    {
        public bool CollectCostsForThisProvider { get; internal set; }
        public bool UseSameAppRegAsProvider { get; internal set; }
        public string CostInsightsAppID { get; internal set; }
        internal SecurePasswordKey CostInsightsAppKey { get; set; }

        public CostInsightsAzureInfo()
        {
            CostInsightsAppKey = new SecurePasswordKey();
        }

        internal override string GetObjectTableDesc() => NoTableDesc();

        internal override void Serialize(bool bLoad, ref XmlNode parent)
        {
            // SelectSingleNode takes the first child named CostInsights, and every value below is
            // read from or written to that child rather than to the node passed in.
            XmlNode vdiInfo = parent.SelectSingleNode("CostInsights");
            CollectCostsForThisProvider = RASSerialize.Property(CollectCostsForThisProvider, bLoad, ref vdiInfo, "Enabled", failOnError: false);
            UseSameAppRegAsProvider = RASSerialize.Property(UseSameAppRegAsProvider, bLoad, ref vdiInfo, "UseSameAppRegAsProvider", failOnError: false);
            CostInsightsAppID = RASSerialize.Property(CostInsightsAppID, bLoad, ref vdiInfo, "AppID", failOnError: false);
            // The key uses two elements inside CostInsights: AppKey and AppKeyBuffSize.
            CostInsightsAppKey.Serialize(bLoad, ref vdiInfo, "AppKey", "AppKeyBuffSize");
        }
    }
}
