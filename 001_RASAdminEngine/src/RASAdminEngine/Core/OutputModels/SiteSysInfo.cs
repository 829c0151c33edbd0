/*
 * Site-specific status information built on top of ServerStatusInfo. It adds a name and a priority
 * only for records whose server type is Site.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
    public class SiteSysInfo : ServerStatusInfo
    {
        public uint Priority { get; internal set; }

        internal override uint GetStatusObjType()
        {
            // Status object type 9, the same number Site returns as its table id.
            return 9;
        }

        public string Name { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Site Status System Information";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Runs first. The check below uses ServerType, and the lines after it use m_IdInt and
            // m_Verified, reading them once the base pass has finished.
            base.Serialize(bLoad, ref parentNode);
            // For any other server type, SiteId, Name and Priority keep their current values.
            if (ServerType != RASServerType.Site) return;

            SiteId = m_IdInt;
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "SiteName");
            // Priority is serialized only when m_Verified is true. Otherwise it keeps its previous
            // value, 0 on a new object.
            if (m_Verified)
            {
                Priority = RASSerialize.Property(Priority, bLoad, ref parentNode, "Priority");
            }
        }
    }
}
