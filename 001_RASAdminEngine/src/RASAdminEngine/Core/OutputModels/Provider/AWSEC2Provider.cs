/*
 * Describes an EC2-type provider whose inherited Server string holds a region code, an IP address
 * or an endpoint URL, with LocationType saying which one. Serialize handles the base fields first,
 * then LocationType and RegionName.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class AWSEC2Provider : ProviderVDIPushCredentials
    {
        public AWSEC2Version Version
        {
            get => (AWSEC2Version)m_Version;
            internal set => m_Version = (uint)value;
        }
        public EC2LocationType LocationType { get; set; }
        [FormatTableView(5, 18)]
        public string RegionName { get; set; }
        public string AccessKeyId
        {
            // AccessKeyId is an alias, so reading or writing it goes straight to the inherited
            // ProviderUsername.
            get => ProviderUsername;
            set => ProviderUsername = value;
        }
        public string RegionCode
        {
            // Example: with LocationType IPAddress or EC2RegionCode, RegionCode returns Server and
            // EndpointUrl returns ""; with LocationType EndpointUrl it is the other way round.
            get => GetServerValue(LocationType == EC2LocationType.IPAddress ? EC2LocationType.IPAddress : EC2LocationType.EC2RegionCode);
            // Both setters write the same Server field, so whichever of RegionCode and EndpointUrl
            // is set last wins, whatever LocationType is.
            set => Server = value;
        }
        [FormatTableView(6, 24)]
        public string EndpointUrl
        {
            get => GetServerValue(EC2LocationType.EndpointUrl);
            set => Server = value;
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            LocationType = RASSerialize.Property(LocationType, bLoad, ref parentNode, "LocationType");
            RegionName = RASSerialize.Property(RegionName, bLoad, ref parentNode, "RegionName");
        }

        private string GetServerValue(EC2LocationType locationType) => locationType == LocationType ? Server : "";

        public override ProviderMajorType GetHypervisorType() => ProviderMajorType.AWSEC2;
    }
}
