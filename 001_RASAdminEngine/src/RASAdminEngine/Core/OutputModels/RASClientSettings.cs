/*
 * Exposes the client-related values of the farm settings as public properties over fields held in
 * InternalRASFarmSettings, and adds only its own table description. Every property reads and
 * writes a base field directly, so this class keeps no separate copy and any change shows up in
 * the base fields.
 */
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASClientSettings : InternalRASFarmSettings
    {
        /// <summary>
        /// The three exclusion values are plain strings passed straight through to the base fields,
        /// with no parsing or checking here.
        /// </summary>
        [FormatTableView((uint)ETableViewOrder.Order0, (uint)ETableViewGroups.PrimaryData)]
        public string ExcludeDirectRDP
        {
            get { return m_ExcludeDirectRDP; }
            internal set { m_ExcludeDirectRDP = value; }
        }

        [FormatTableView((uint)ETableViewOrder.Order1, (uint)ETableViewGroups.PrimaryData)]
        public string ExcludeDirectRDPForVDI
        {
            get { return m_ExcludeDirectRDPForVDI; }
            internal set { m_ExcludeDirectRDPForVDI = value; }
        }

        [FormatTableView((uint)ETableViewOrder.Order2, (uint)ETableViewGroups.PrimaryData)]
        public string ExcludeTunnelSessions
        {
            get { return m_ExcludeTunnelSessions; }
            internal set { m_ExcludeTunnelSessions = value; }
        }

        /// <summary>
        /// Only the first five properties carry FormatTableView attributes; the rest have no table
        /// ordering.
        /// </summary>
        [FormatTableView((uint)ETableViewOrder.Order3, (uint)ETableViewGroups.Generic)]
        public bool SendHDIcons
        {
            get { return m_SendHDIcons; }
            internal set { m_SendHDIcons = value; }
        }

        [FormatTableView((uint)ETableViewOrder.Order4, (uint)ETableViewGroups.Generic)]
        public bool ReplicateSendHDIcons
        {
            get { return m_ReplicateSendHDIcons; }
            internal set { m_ReplicateSendHDIcons = value; }
        }

        public bool EnableOverlayIcons
        {
            get { return m_EnableOverlayIcons; }
            internal set { m_EnableOverlayIcons = value; }
        }

        /// <summary>
        /// Setters are internal, so code outside the assembly can read these values but not change
        /// them.
        /// </summary>
        public OverlayIconType OverlayIcon
        {
            get { return m_OverlayIcon; }
            internal set { m_OverlayIcon = value; }
        }

        public bool ShowPasswordExpiry
        {
            get { return m_ShowPasswordExpiry; }
            internal set { m_ShowPasswordExpiry = value; }
        }

        public bool ForceSessionsReset
        {
            get { return m_ForceSessionsReset; }
            internal set { m_ForceSessionsReset = value; }
        }
        /// <summary>
        /// The token expiry is a uint passed through unchanged, so no range is enforced here.
        /// </summary>
        public uint TokenValidationExpireMin
        {
            get { return m_TokenValidationExpireMin; }
            internal set { m_TokenValidationExpireMin = value; }
        }


        internal override string GetObjectTableDesc()
        {
            return "RAS Client Settings";
        }

        /// <summary>
        /// The constructor adds nothing; the base fields keep whatever values
        /// InternalRASFarmSettings gives them.
        /// </summary>
        public RASClientSettings()
        {
        }
    }
}
