/*
 * Groups farm, invitation and system settings so they are read or written as one XML node. Each of
 * the three is serialized against the same parentNode in a fixed order, followed by Theme. Like
 * its parts, it uses table id 26.
 */
using System.Xml;
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
    internal class SystemSettings : RASBaseGenericListObj
    {
        internal RASFarmSettings m_RASFarmSettings { get; set; }

        internal InvitationEmailSettings m_InvitationEmailSettings { get; set; }

        internal RASSystemSettings m_RASSystemSettings { get; set; }

        internal uint Theme { get; set; }

        /// <summary>
        /// All three parts are created here. Serialize calls them without null checks, so they must
        /// not be set to null later.
        /// </summary>
        public SystemSettings()
        {
            m_RASFarmSettings = new RASFarmSettings();
            m_InvitationEmailSettings = new InvitationEmailSettings();
            m_RASSystemSettings = new RASSystemSettings();
        }

        internal override uint GetDBTableID()
        {
            return 26;
        }

        /// <summary>
        /// The order is farm, invitation, system, then Theme. The node is passed by ref, so if one
        /// part replaces it, the next part works on the replacement.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_RASFarmSettings.Serialize(bLoad, ref parentNode);
            m_InvitationEmailSettings.Serialize(bLoad, ref parentNode);
            m_RASSystemSettings.Serialize(bLoad, ref parentNode);
            Theme = RASSerialize.Property(Theme, bLoad, ref parentNode, "Theme");
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS System settings.";
        }
    }
}
