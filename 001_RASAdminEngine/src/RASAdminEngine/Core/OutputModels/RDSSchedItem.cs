/*
 * Models RDS scheduler entries and their notification messages, maps each to and from a flat XML
 * layout, and compares them field by field so callers can tell whether an item changed.
 * RDSSchedItem keeps every setting that any schedule kind needs, some of them behind internal m_
 * properties that the reboot and disable subclasses expose publicly. Serialize handles both
 * directions with one call per element. It converts the start and end times through Unix-time
 * strings and passes the message list to the list helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Xml;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSSchedItem : RASBaseObjWithId, IComparable<RDSSchedItem>
    {
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }
        public string Name { get { return m_Name; } internal set { m_Name = value; } }
        public bool Enabled { get; set; }
        public ActionType Action { get; internal set; }
        public string Description { get; internal set; } // Option defined on UI as "Description"
        public List<uint> TargetIds { get; internal set; }
        public DateTime StartDateTime { get; set; }
        public RepeatType Repeat { get; internal set; }
        public RepeatSpecificDays SpecificDays { get; internal set; } // Option defined on UI as "Specific days"
        
        /// <summary>
        /// Internal backing values that only some item kinds surface. Reboot items expose
        /// CompleteIn, EnforceOnInactive, DrainMode and ForceAfter, and disable items expose the
        /// end time and disable action. All of them are still serialized and compared for every
        /// item.
        /// </summary>
        internal uint m_CompleteRebootInSecs { get; set; } // "CompleteIn"
        internal DateTime m_EndDateTime { get; set; }
        public List<RDSSchedMsg> Messages { get; internal set; } // Option defined on UI as "Messages" (plural)
        internal bool m_EnforceOnInactive { get; set; }
        internal DisableAction m_DisableAction { get; set; } // "OnSchedDis"
        internal bool m_DrainMode { get; set; }
        internal uint m_ForceRebootAfterSecs { get; set; }
        public SchedTargetType TargetType { get; internal set; }
        /// <summary>
        /// Stored in the "Group" element; when it is true after serializing, TargetType is set to
        /// ServerGroup.
        /// </summary>
        internal bool ServerGroup { get; set; }

        /// <summary>
        /// Duration limits in minutes; the upper bound of 43200 minutes is 30 days (43200 / 60 /
        /// 24).
        /// </summary>
        public const int MinDurationInMins = 15;
        public const int MaxDurationInMins = 43200;

        public RDSSchedItem()
            : base()
        {
            TargetIds = new List<uint>();
            Messages = new List<RDSSchedMsg>();
        }

        /// <summary>
        /// Dates travel as strings. On save they are converted to Unix time first; on load they are
        /// read as text and parsed only after every other element is processed. One sequence of
        /// calls serves both directions.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // These stay empty on load until RASSerialize fills them from the Start and End
            // elements.
            string sStartDateUnix = "";
            string sEndDateUnix = "";
            if (!bLoad)
            {
                sStartDateUnix = ProcessHelpers.LocalDateTimeToUnixTime(StartDateTime).ToString();
                sEndDateUnix = ProcessHelpers.LocalDateTimeToUnixTime(m_EndDateTime).ToString();
            }

            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "UIName" , true);
            SiteId = RASSerialize.Property(SiteId, bLoad, ref parentNode, "SiteID", true);
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled", true);
            Action = RASSerialize.Property(Action, bLoad, ref parentNode, "Action", true);
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Description", true);
            RASSerialize.List(TargetIds, bLoad, ref parentNode, "TargetIDs/TargetIDs0000/TargetIDs", 1);
            sStartDateUnix = RASSerialize.Property(sStartDateUnix, bLoad, ref parentNode, "Start", true);
            Repeat = RASSerialize.Property(Repeat, bLoad, ref parentNode, "Rep", true);
            SpecificDays = RASSerialize.Property(SpecificDays, bLoad, ref parentNode, "SpecificDays", true);
            m_CompleteRebootInSecs = RASSerialize.Property(m_CompleteRebootInSecs, bLoad, ref parentNode, "CompleteIn", true);
            sEndDateUnix = RASSerialize.Property(sEndDateUnix, bLoad, ref parentNode, "End", true);
            RASSerialize.List(Messages, bLoad, ref parentNode, "Messages/Msg_0", 0);
            m_EnforceOnInactive = RASSerialize.Property(m_EnforceOnInactive, bLoad, ref parentNode, "EnforceOnInactive", true);
            m_DisableAction = RASSerialize.Property(m_DisableAction, bLoad, ref parentNode, "OnSchedDis", true);
            m_DrainMode = RASSerialize.Property(m_DrainMode, bLoad, ref parentNode,"DrainMode", true);
            m_ForceRebootAfterSecs = RASSerialize.Property(m_ForceRebootAfterSecs, bLoad, ref parentNode, "ForceAfter", true);
            ServerGroup = RASSerialize.Property(ServerGroup, bLoad, ref parentNode, "Group", true);
            // Only the true case sets TargetType. When Group is false, TargetType keeps whatever
            // value it already had, which on a freshly constructed item is the enum's default.
            if (ServerGroup) TargetType = SchedTargetType.ServerGroup;

            if (bLoad)
            {
                // Int64.Parse throws if the text read from Start or End is not a whole number, so
                // a malformed date makes the load fail here instead of defaulting.
                long iStartDateLong = Int64.Parse(sStartDateUnix);
                StartDateTime = ProcessHelpers.LocalDateTimeFromUnixTime(iStartDateLong);
                long iEndDateLong = Int64.Parse(sEndDateUnix);
                m_EndDateTime = ProcessHelpers.LocalDateTimeFromUnixTime(iEndDateLong);
            }
        }

        /// <summary>
        /// The subclasses do not override this, so reboot, group reboot and disable items all
        /// report the same table.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 44;
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Scheduler";
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            // not much needed for this
        }

        /// <summary>
        /// Fields are compared in a fixed priority, and the first difference decides the result.
        /// Name and SiteId are not checked here. Null descriptions count as empty, so null and ""
        /// compare equal.
        /// </summary>
        protected override int CompareToValues(RASBaseObjWithId other)
        {
            int iVal = base.CompareToValues(other);
            if (iVal != 0) return iVal;
            if (other as RDSSchedItem == null) return CompareTypes(other);

            var otherI = (RDSSchedItem)other;

            iVal = Enabled.CompareTo(otherI.Enabled);
            if (iVal != 0) return iVal;
            iVal = Action.CompareTo(otherI.Action);
            if (iVal != 0) return iVal;
            string sDescription = Description ?? string.Empty;
            string sDescriptionOther = otherI.Description ?? string.Empty;
            iVal = sDescription.CompareTo(sDescriptionOther);
            if (iVal != 0) return iVal;
            // Target IDs are compared as sets. A difference in either direction gives -1, and
            // order or duplicates never matter.
            var intersect = TargetIds.Except(otherI.TargetIds);
            if (intersect.Count() > 0 || otherI.TargetIds.Except(TargetIds).Any()) return -1;
            iVal = StartDateTime.CompareTo(otherI.StartDateTime);
            if (iVal != 0) return iVal;
            iVal = Repeat.CompareTo(otherI.Repeat);
            if (iVal != 0) return iVal;
            iVal = m_CompleteRebootInSecs.CompareTo(otherI.m_CompleteRebootInSecs);
            if (iVal != 0) return iVal;
            iVal = m_EndDateTime.CompareTo(otherI.m_EndDateTime);
            if (iVal != 0) return iVal;
            // Messages get the same set test, using the default equality comparer of RDSSchedMsg.
            var intersect2 = Messages.Except(otherI.Messages);
            if (intersect2.Count() > 0 || otherI.Messages.Except(Messages).Any()) return -1;
            iVal = m_EnforceOnInactive.CompareTo(otherI.m_EnforceOnInactive);
            if (iVal != 0) return iVal;
            iVal = m_DisableAction.CompareTo(otherI.m_DisableAction);
            if (iVal != 0) return iVal;
            iVal = m_DrainMode.CompareTo(otherI.m_DrainMode);
            if (iVal != 0) return iVal;
            iVal = m_ForceRebootAfterSecs.CompareTo(otherI.m_ForceRebootAfterSecs);
            if (iVal != 0) return iVal;
            iVal = TargetType.CompareTo(otherI.TargetType);
            return iVal;
        }

        /// <summary>
        /// Combines the fields with XOR. The two lists contribute their own object hashes, not
        /// their contents, so equal contents held in different lists hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            string sDescription = Description ?? string.Empty;

            return base.GetHashCode() ^ Enabled.GetHashCode() ^ Action.GetHashCode() ^ sDescription.GetHashCode() ^ TargetIds.GetHashCode() ^ 
                StartDateTime.GetHashCode() ^ Repeat.GetHashCode() ^ m_CompleteRebootInSecs.GetHashCode() ^ m_EndDateTime.GetHashCode() ^
                Messages.GetHashCode() ^ m_EnforceOnInactive.GetHashCode() ^ m_DisableAction.GetHashCode() ^ m_DrainMode.GetHashCode() ^
                m_ForceRebootAfterSecs.GetHashCode() ^ TargetType.GetHashCode();
        }

        /// <summary>
        /// Typed overload that hides the base CompareTo and simply forwards to it.
        /// </summary>
        public new int CompareTo(RDSSchedItem other)
        {
            return base.CompareTo(other);
        }
    }
    /// <summary>
    /// One notification attached to a schedule item and serialized under the item's Messages
    /// element.
    /// </summary>
    public class RDSSchedMsg : RASBaseObjWithId, IComparable<RDSSchedMsg>
    {
        public bool Enabled { get; set; } // Option defined on UI as "Send message"
        public string MessageTitle { get; internal set; } // Option defined on UI as "Message caption"
        public string Message { get; internal set; }

        public uint SendMsgSecs { get; set; } // Option defined on UI as "MessageTime"
        public SendMsgWhen SendMsgWhen { get; set; } // Option defined on UI as "SendBefore"  - after message is shown or before

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Saving with a null or empty title writes a default caption and also leaves it set on
            // this object, so a later comparison sees the default rather than an empty title.
            if (!bLoad && string.IsNullOrEmpty(MessageTitle))
                MessageTitle = "Message from RAS administrator";

            // Unlike the parent item, a message writes its ID into its own XML element.
            Id = RASSerialize.Property(Id, bLoad, ref parentNode, "ID", true);
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled", true);
            MessageTitle = RASSerialize.Property(MessageTitle, bLoad, ref parentNode, "Title", true);
            Message = RASSerialize.Property(Message, bLoad, ref parentNode, "Msg", true);
            SendMsgSecs = RASSerialize.Property(SendMsgSecs, bLoad, ref parentNode, "SendMsgBefore", true);
            SendMsgWhen = RASSerialize.Property(SendMsgWhen, bLoad, ref parentNode, "SendMsgBeforeAfter", true);
        }

        internal override uint GetDBTableID()
        {
            return 0;
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Scheduler Message";
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            // not much needed for this
        }

        /// <summary>
        /// Compares Enabled, title, text, send time and the before/after mode in that order; null
        /// strings count as empty.
        /// </summary>
        protected override int CompareToValues(RASBaseObjWithId other)
        {
            int iVal = base.CompareToValues(other);
            if (iVal != 0) return iVal;
            if (other as RDSSchedMsg == null) return CompareTypes(other);

            var otherI = (RDSSchedMsg)other;

            iVal = Enabled.CompareTo(otherI.Enabled);
            if (iVal != 0) return iVal;
            string sMsgTitle = MessageTitle ?? string.Empty;
            string sMsgTitleOther = otherI.MessageTitle ?? string.Empty;
            iVal = sMsgTitle.CompareTo(sMsgTitleOther);
            if (iVal != 0) return iVal;
            string sMsg = Message ?? string.Empty;
            string sMsgOther = otherI.Message ?? string.Empty;
            iVal = sMsg.CompareTo(sMsgOther);
            if (iVal != 0) return iVal;
            iVal = SendMsgSecs.CompareTo(otherI.SendMsgSecs);
            if (iVal != 0) return iVal;
            iVal = SendMsgWhen.CompareTo(otherI.SendMsgWhen);
            return iVal;
        }

        public override int GetHashCode()
        {
            string sMsgTitle = MessageTitle ?? string.Empty;
            string sMsg = Message ?? string.Empty;

            return base.GetHashCode() ^ Enabled.GetHashCode() ^ sMsgTitle.GetHashCode() ^ sMsg.GetHashCode() ^ SendMsgSecs.GetHashCode() ^ SendMsgWhen.GetHashCode();
        }


        public new int CompareTo(RDSSchedMsg other)
        {
            return base.CompareTo(other);
        }
    }
}
