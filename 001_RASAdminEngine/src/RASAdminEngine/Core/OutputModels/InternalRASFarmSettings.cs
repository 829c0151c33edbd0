/*
 * Holds the farm-level settings record and moves it to and from an XML node. Serialize handles
 * both directions, with bLoad choosing which, and stores each RASSerialize.Property result back
 * into its field. The XML element names differ from the field names, such as FarmName for m_Name
 * and TokenValidationTime for m_TokenValidationExpireMin. Some fields, including the audit group,
 * m_UnparsedURLBlackList and m_FarmMode, are declared here but not passed through Serialize in
 * this class.
 */
using System.Xml;
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
    public abstract class InternalRASFarmSettings : RASBaseGenericListObj
    {
        internal string m_Name;

        internal string m_UnparsedURLBlackList;

        internal string m_ExcludeDirectRDP;

        internal string m_ExcludeDirectRDPForVDI;

        internal string m_ExcludeTunnelSessions;

        internal bool m_SendHDIcons;

        internal bool m_ReplicateSendHDIcons;

        internal OverlayIconType m_OverlayIcon;
        /// <summary>
        /// Computed only from m_OverlayIcon: it is true for every value except
        /// OverlayIconType.None. The setter throws away what it is given, so overlays can only be
        /// switched by assigning m_OverlayIcon.
        /// </summary>
        internal bool m_EnableOverlayIcons
        {
            get => m_OverlayIcon != OverlayIconType.None;
            // ReSharper disable once ValueParameterNotUsed
            set
            {
            }
        }

        internal bool m_ShowPasswordExpiry;

        internal bool m_ForceSessionsReset;

        internal uint m_TokenValidationExpireMin;

        #region RAS Audit

        internal bool m_AuditOn;

        internal bool m_ReplicateAudit;

        internal string m_ExcludeProc;

        #endregion

        internal FarmMode m_FarmMode;

        internal InternalRASFarmSettings()
        {
        }

        /// <summary>
        /// Uses table id 26, the same id that InternalRASSystemSettings, InvitationEmailSettings
        /// and SystemSettings return.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 26;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Farm Settings";
        }

        /// <summary>
        /// Each element is handled in a fixed order against the same parentNode. Because the node
        /// is passed by ref, any replacement made by one call is what the next call receives.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_Name = RASSerialize.Property(m_Name, bLoad, ref parentNode, "FarmName");
            m_ExcludeDirectRDP =
                RASSerialize.Property(m_ExcludeDirectRDP, bLoad, ref parentNode, "LicensingExcludeDirectRDP");
            m_ExcludeDirectRDPForVDI = RASSerialize.Property(m_ExcludeDirectRDPForVDI, bLoad, ref parentNode,
                "LicensingExcludeDirectRDPForVDI");
            m_ExcludeTunnelSessions = RASSerialize.Property(m_ExcludeTunnelSessions, bLoad, ref parentNode,
                "LicensingExcludeTunnelSessions");
            m_SendHDIcons = RASSerialize.Property(m_SendHDIcons, bLoad, ref parentNode, "SendHDIcons");
            m_ReplicateSendHDIcons =
                RASSerialize.Property(m_ReplicateSendHDIcons, bLoad, ref parentNode, "RepSendHDIcons");
            // The stored element is the OverlayIconType value itself. m_EnableOverlayIcons is
            // never written and is derived from this value when read.
            m_OverlayIcon = RASSerialize.Property(m_OverlayIcon, bLoad, ref parentNode, "OverlayIcons");
            m_ShowPasswordExpiry = RASSerialize.Property(m_ShowPasswordExpiry, bLoad, ref parentNode, "ShowPwdExpiry");
            m_ForceSessionsReset =
                RASSerialize.Property(m_ForceSessionsReset, bLoad, ref parentNode, "ForceSessionsReset");
            m_TokenValidationExpireMin = RASSerialize.Property(m_TokenValidationExpireMin, bLoad, ref parentNode,
                "TokenValidationTime");
        }
    }
}
