/*
 * Adds the application session view to VDI host system information. After the base fields are
 * handled, it stamps the session's server ID onto each listed application.
 */
using RASAdminEngine.Core.OutputModels.Host;
using System.Xml;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHostSysSessionApp : VDIHostSysInfo
    {
        /// <summary>
        /// The cast holds because the constructor supplies a VDISessionApp.
        /// </summary>
        public VDISessionApp Session { get => (VDISessionApp)m_Session; set => m_Session = value; }

        public VDIHostSysSessionApp() : base(session: new VDISessionApp())
        {
            ServerType = RASServerType.VDIHost;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // Skips null and empty lists; otherwise every application gets the session's ServerID,
            // even when saving.
            if (Session.Applications != null && Session.Applications.Count > 0)
            {
                foreach (ServerAppInfo info in Session.Applications)
                {
                    info.ServerID = Session.ServerID;
                }
            }
        }
    }
}
