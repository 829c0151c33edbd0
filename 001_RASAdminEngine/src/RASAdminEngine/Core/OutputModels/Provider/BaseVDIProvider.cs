/*
 * Adds two VDI flags to the inherited RDP server settings and serializes them after the base
 * fields. UseAllGuests is stored under the element name "UseAllGuest".
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class BaseVDIProvider: RDPServer
    {
        public bool UseAllGuests { get; internal set; }

        public bool UseDedicatedVDIAgent { get; internal set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            UseAllGuests = RASSerialize.Property(UseAllGuests, bLoad, ref parentNode, "UseAllGuest");
            UseDedicatedVDIAgent = RASSerialize.Property(UseDedicatedVDIAgent, bLoad, ref parentNode, "UseDedicatedVDIAgent");
        }
    }
}
