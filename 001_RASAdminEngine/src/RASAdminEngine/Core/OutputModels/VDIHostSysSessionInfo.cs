/*
 * Gives VDI host system information a typed view of its RDP session. It adds nothing to
 * serialization beyond the base class.
 */
using RASAdminEngine.Core.OutputModels.Host;
using System.Xml;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels // Leave on that level - Inherits from Host session
{
    public class VDIHostSysSessionInfo : VDIHostSysInfo
    {
        /// <summary>
        /// The cast relies on the constructor having supplied a VDIRDPSession.
        /// </summary>
        public VDIRDPSession Session { get => (VDIRDPSession)m_Session; internal set => m_Session = value; }
        public VDIHostSysSessionInfo() : base(session: new VDIRDPSession())
        {
            ServerType = RASServerType.VDIHost;
        }

        internal override uint GetStatusObjType()
        {
            return 2013u;
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Host System Session Information";
        }

        /// <summary>
        /// Calls only the base method; no extra fields are stored at this level.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
        }
    }
}
