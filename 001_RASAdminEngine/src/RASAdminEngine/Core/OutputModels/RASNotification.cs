/*
 * Models a notification rule stored as XML, with display columns, timing options, thresholds and
 * targets. Serialize moves the raw internal values directly, while the public properties convert
 * them: seconds become minutes, a sentinel script id becomes 0, and threshold and direction become
 * null when the type's bits say they do not apply. Bit masks on the type value drive both that
 * nullability and the static mapping from notification type to target type.
 */
using System.Collections.Generic;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    public class Notification : RASListObj
    {
        public Notification()
        {
            SetObjectName("Notif");
            TargetIds = new List<uint>();
        }
        [FormatTableView(columnIndex: 0, displayLenght: 6)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [FormatTableView(columnIndex: 3, displayLenght: 6)]
        public bool Enabled { get; internal set; }

        [FormatTableView(columnIndex: 2, displayLenght: 36)]
        public NotificationType Type { get; internal set; }

        [FormatTableView(columnIndex: 4, displayLenght: 30)]
        public string Recipients { get; internal set; }

        public bool ExecuteScript { get; internal set; }

        /// <summary>
        /// A stored uint.MaxValue reads back as 0, so here it looks the same as a stored 0. Writing
        /// passes the value through unchanged.
        /// </summary>
        [FormatTableView(columnIndex: 1, displayLenght: 18)]
        public uint ScriptId { get { return m_ScriptId == uint.MaxValue ? 0 : m_ScriptId; } internal set { m_ScriptId = value; } }
        public bool SendEmail { get; internal set; }


        /// <summary>
        /// Stored in seconds and exposed in whole minutes by integer division: 150 seconds reads as
        /// 2, and setting 5 stores 300. Setting a value above uint.MaxValue / 60 wraps in an
        /// unchecked context.
        /// </summary>
        public uint GracePeriod { get { return m_GracePeriodInSecs / 60; } internal set { m_GracePeriodInSecs = value * 60; } }
        public bool EnableGracePeriod { get; internal set; }

        public uint Interval { get { return m_IntervalInSecs / 60; } internal set { m_IntervalInSecs = value * 60; } }
        public bool EnableInterval { get; internal set; }
        public bool WaitUntilRecovered { get; internal set; }

        /// <summary>
        /// Returns null when the type has no threshold bit, and setting null keeps the stored value
        /// rather than clearing it. Direction works the same way but depends on HasDirection.
        /// </summary>
        [FormatTableView(columnIndex: 5, displayLenght: 18)]
        public uint? Threshold { get { return HasThreshold() ? m_Threshold as uint? : null; } internal set { m_Threshold = value ?? m_Threshold; } }
        public ThresholdDirection? Direction { get { return HasDirection() ? m_ThresholdDirection as ThresholdDirection? : null; } internal set { m_ThresholdDirection = value ?? m_ThresholdDirection; } }

        #region Private Props
        internal uint m_ScriptId { get; set; }
        internal uint m_Threshold { get; set; }
        internal uint m_GracePeriodInSecs { get; set; }
        internal uint m_IntervalInSecs { get; set; }
        internal ThresholdDirection m_ThresholdDirection { get; set; }
        #endregion

        public bool AllServers { get; internal set; }
        public TargetType TargetType { get; internal set; }
        public List<uint> TargetIds { get; internal set; }

        #region virtual methods
        internal override uint GetDBTableID()
        {
            return 49;
        }
        internal override string GetObjectTableDesc()
        {
            return "RAS Notification";
        }

        internal override string GetWarningMsg()
        {
            return string.Format("%s setting is not supported by Notification of type: {0}.", Type);
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            // Not applicable
        }
        #endregion

        protected virtual NotificationType GetNotificationType()
        {
            return NotificationType.Unknown;
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Uses the raw fields rather than the public Threshold and Direction, so their values
            // round-trip even for types where those getters return null.
            m_Threshold = RASSerialize.Property(m_Threshold, bLoad, ref parentNode, "Threshold");
            m_ThresholdDirection = RASSerialize.Property(m_ThresholdDirection, bLoad, ref parentNode, "ThresholdDir");
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, "NotifType");
            Recipients = RASSerialize.Property(Recipients, bLoad, ref parentNode, "Recipients");
            ExecuteScript = RASSerialize.Property(ExecuteScript, bLoad, ref parentNode, "Script");
            m_ScriptId = RASSerialize.Property(m_ScriptId, bLoad, ref parentNode, "ScriptId");
            SendEmail = RASSerialize.Property(SendEmail, bLoad, ref parentNode, "SendEmailToAdmins");
            m_GracePeriodInSecs = RASSerialize.Property(m_GracePeriodInSecs, bLoad, ref parentNode, "GracePeriodValue");
            EnableGracePeriod = RASSerialize.Property(EnableGracePeriod, bLoad, ref parentNode, "GracePeriod");
            EnableInterval = RASSerialize.Property(EnableInterval, bLoad, ref parentNode, "NotifInterval");
            m_IntervalInSecs = RASSerialize.Property(m_IntervalInSecs, bLoad, ref parentNode, "NotifIntervalValue");
            WaitUntilRecovered = RASSerialize.Property(WaitUntilRecovered, bLoad, ref parentNode, "WaitUntilRecovered");
            AllServers = RASSerialize.Property(AllServers, bLoad, ref parentNode, "AllServers");
            TargetType = RASSerialize.Property(TargetType, bLoad, ref parentNode, "Target");


            // Target ids are read or written as child items under Targets named with the item_0
            // pattern.
            RASSerialize.List(
                TargetIds, bLoad, ref parentNode,
                "Targets/item_0", 0, false
            );
        }

        public static TargetType GetTargetTypeByNotificationType(NotificationType type)
        {
            // Keeps only the bits under mask 0xFF000 as the category. For example, a type whose
            // masked bits equal NotificationCategory.RDSH gives RDSHostPools, and any category not
            // listed falls through to ForceAllAgents.
            NotificationCategory category = (NotificationCategory)((uint)type & 0xFF000u);
            switch (category)
            {
                case NotificationCategory.CPU:
                case NotificationCategory.Memory:
                case NotificationCategory.Agent:
                    return TargetType.AllServers;
                case NotificationCategory.RDSH:
                    return TargetType.RDSHostPools;
                case NotificationCategory.AVD:
                    return TargetType.AVDHostPools;
                default:
                    return TargetType.ForceAllAgents;
            }
        }

        internal bool HasThreshold()
        {
            // True when either bit in 0x3000000 is set on the type value.
            return ((uint)Type & 0x3000000u) != 0;
        }

        internal bool HasDirection()
        {
            // Direction applies only to threshold types whose 0x8000000 bit is clear.
            return HasThreshold() && ((uint)Type & 0x8000000u) == 0;
        }
    }
}
