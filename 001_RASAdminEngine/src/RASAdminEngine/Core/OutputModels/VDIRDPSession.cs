/*
 * An RDP session with a host id. Serialization is left entirely to RDPSession, so HostId is not
 * read or written here.
 */
using System.Xml;
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIRDPSession : RDPSession
    {
        public string HostId { get; internal set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
        }
    }
}
