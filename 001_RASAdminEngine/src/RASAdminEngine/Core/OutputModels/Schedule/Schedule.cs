/*
 * Models a scheduled action for moving to and from XML. Schedule holds the site, names, target
 * type, action and target lists, and owns one Trigger and one Options object, both built from the
 * schedule's ObjType. UpdateNulls clears each member that does not fit the current ObjType,
 * TargetType and Action; Serialize hands those nullable members to the IfNotNull calls.
 * ScheduleMessage and TargetNativeHost are separate serializable records, and TargetNativeHost
 * items fill the schedule's TargetNativeHosts list. Trigger stores its times in XML as Unix-time
 * strings and converts them to and from local DateTime values.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Schedule
{
    public class Schedule : RASListObj
    {
        [FormatTableView(headerIndex: 0, headerLength: 8)]
        public uint SiteID 
        { 
            get => m_SiteId;
            set => m_SiteId = value;
        }
        [FormatTableView(headerIndex: 3, headerLength: 8)]
        public ScheduleObjType ObjType { get; internal set; }
        [FormatTableView(headerIndex: 4, headerLength: 8)]
        public ScheduleActionType Action { get; internal set; }
        public ScheduleTargetType TargetType { get; internal set; }
        [FormatTableView(headerIndex: 5, headerLength: 8)]
        public bool Enabled { get; internal set; }
        [FormatTableView(headerIndex: 2, headerLength: 24)]
        public string Name 
        {
            get => m_Name;
            internal set => m_Name = value;
        }
        [FormatTableView(headerIndex: 9, headerLength: 24)]
        public string Description { get; internal set; }
        [FormatTableView(headerIndex: 6, headerLength: 12)]
        public uint? Type { get; internal set; }
        [FormatTableView(headerIndex: 7, headerLength: 24)]
        public List<uint> TargetIDs { get; internal set; }
        [FormatTableView(headerIndex: uint.MaxValue, headerLength: 0)]
        public List<TargetNativeHost> TargetNativeHosts { get; internal set; }

        public Trigger Trigger { get; internal set; }
        public Options Options { get; internal set; }
        internal bool HPType { get; set; }

        public Schedule()
        {
            TargetIDs = new List<uint>();
            TargetNativeHosts = new List<TargetNativeHost>();
            Trigger = new Trigger();
            Options = new Options();
        }

        /// <summary>
        /// ObjType comes from casting the RASObject, and Trigger and Options receive that ObjType.
        /// The parameterless constructor leaves ObjType at its default and Trigger's table ID at 0.
        /// </summary>
        public Schedule(RASObject rasObject)
        {
            ObjType = (ScheduleObjType)rasObject;
            TargetIDs = new List<uint>();
            TargetNativeHosts = new List<TargetNativeHost>();
            Trigger = new Trigger(ObjType);
            Options = new Options(ObjType);
        }

        /// <summary>
        /// The table ID is the numeric value of ObjType.
        /// </summary>
        internal override uint GetDBTableID() => (uint)ObjType;

        internal override string GetObjectTableDesc() => "Schedule";

        /// <summary>
        /// RDS schedules always count; VDI and AVD count only when aimed at a host pool; every
        /// other ObjType returns false.
        /// </summary>
        internal bool isTarget()
        {
            switch (ObjType)
            {
                case ScheduleObjType.RDS:
                    return true;
                case ScheduleObjType.VDI:
                case ScheduleObjType.AVD:
                    return TargetType == ScheduleTargetType.HostPool;
                default:
                    return false;
            }
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session) { }

        /// <summary>
        /// Example: ObjType VDI with TargetType Host sets Type and TargetIDs to null and keeps
        /// TargetNativeHosts. ObjType AVD with HostPool keeps Type and TargetIDs and sets
        /// TargetNativeHosts to null.
        /// </summary>
        internal override void UpdateNulls()
        {
            if (!(ObjType == ScheduleObjType.AVD && TargetType == ScheduleTargetType.HostPool))
                Type = null;

            if ((ObjType == ScheduleObjType.VDI || ObjType == ScheduleObjType.AVD) && TargetType == ScheduleTargetType.Host)
                TargetIDs = null;
            else
                TargetNativeHosts = null;

            // Trigger and Options prune their own members from the same three values.
            Trigger.UpdateNulls(ObjType, TargetType, Action);
            Options.UpdateNulls(ObjType, TargetType, Action);
        }

        /// <summary>
        /// ObjType, TargetType and Action are filled in here, while the literal %s stays in the
        /// returned text as a placeholder.
        /// </summary>
        internal override string GetWarningMsg() => $"Parameter %s is not supported by the Schedule of ObjType: {ObjType}, TargetType: {TargetType}, and Action: {Action}.";

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // ObjType is not among the exchanged fields; TargetType is stored as Group and Name as
            // UIName.
            SiteID = RASSerialize.Property(SiteID, bLoad, ref parentNode, "SiteID", true);
            HPType = RASSerialize.Property(HPType, bLoad, ref parentNode, "HPType", true);
            Action = RASSerialize.Property(Action, bLoad, ref parentNode, "Action");
            TargetType = RASSerialize.Property(TargetType, bLoad, ref parentNode, "Group");
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "UIName");
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Description");
            // Members that UpdateNulls has set to null reach these IfNotNull calls as null.
            Type = RASSerialize.PropertyIfNotNull(Type, bLoad, ref parentNode, "Type", false);
            // The list objects are passed and never reassigned, so they are filled or written in
            // place.
            RASSerialize.ListIfNotNull(TargetIDs, bLoad, ref parentNode, "TargetIDs/TargetIDs0000/TargetIDs");
            RASSerialize.ListIfNotNull(TargetNativeHosts, bLoad, ref parentNode, "TargetHosts/item_0", initCounter: 0);
            Trigger.Serialize(bLoad, ref parentNode);
            Options.Serialize(bLoad, ref parentNode);
        }
    }

    /// <summary>
    /// A message attached to a schedule. It holds an id, an enabled flag, a title, the text, and a
    /// seconds count with a when-choice, stored as SendMsgBefore and SendMsgBeforeAfter.
    /// </summary>
    public class ScheduleMessage : RASBaseObjWithId
    {
        [FormatTableView(headerIndex: 2, headerLength: 6)]
        public bool Enabled { get; set; }
        [FormatTableView(headerIndex: 3, headerLength: 24)]
        public string MessageTitle { get; internal set; }
        [FormatTableView(headerIndex: 4, headerLength: 30)]
        public string Message { get; internal set; }
        public uint SendMsgSecs { get; set; }
        public SendMsgWhen SendMsgWhen { get; set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // On save only, a null or empty title is replaced by a default text before writing,
            // and the object keeps that replacement afterwards.
            if (!bLoad && String.IsNullOrEmpty(MessageTitle))
                MessageTitle = "Message from RAS administrator";

            Id = RASSerialize.Property(Id, bLoad, ref parentNode, "ID", true);
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
            MessageTitle = RASSerialize.Property(MessageTitle, bLoad, ref parentNode, "Title");
            Message = RASSerialize.Property(Message, bLoad, ref parentNode, "Msg");
            SendMsgSecs = RASSerialize.Property(SendMsgSecs, bLoad, ref parentNode, "SendMsgBefore");
            SendMsgWhen = RASSerialize.Property(SendMsgWhen, bLoad, ref parentNode, "SendMsgBeforeAfter");
        }
        internal override string GetObjectTableDesc() => "Schedule Message";

        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
    }

    /// <summary>
    /// One host entry in a schedule's TargetNativeHosts list. Every field is exchanged with the
    /// flag false, under the names HostPoolID, WVDHost, Name and AzureID.
    /// </summary>
    public class TargetNativeHost : RASBaseGenericObj
    {
        public uint PoolId { get; internal set; }
        public string GUID { get; internal set; }
        [FormatTableView(headerIndex: 8, headerLength: 24)]
        public string GuestName { get; internal set; }
        public string HostAzureID { get; internal set; }

        public TargetNativeHost() {}
        internal override string GetObjectTableDesc() => "Schedule";
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            PoolId = RASSerialize.Property(PoolId, bLoad, ref parentNode, "HostPoolID", false);
            GUID = RASSerialize.Property(GUID, bLoad, ref parentNode, "WVDHost", false);
            GuestName = RASSerialize.Property(GuestName, bLoad, ref parentNode, "Name", false);
            HostAzureID = RASSerialize.Property(HostAzureID, bLoad, ref parentNode, "AzureID", false);
        }
    }

    /// <summary>
    /// The timing part of a schedule. m_TableID is set by the constructor and returned as the table
    /// ID.
    /// </summary>
    public class Trigger : RASBaseGenericListObj
    {
        internal ScheduleObjType m_TableID;

        public DateTime StartDateTime { get; internal set; }
        public DateTime? EndDateTime { get; internal set; }
        public RepeatType Repeat { get; internal set; }
        public RepeatSpecificDays SpecificDays { get; internal set; }

        /// <summary>
        /// Derived, not stored: it is End minus Start in seconds, or null when there is no end.
        /// Example: a start of 10:00 and an end of 10:30 give 1800, and setting 3600 moves the end
        /// to 11:00. Setting it changes nothing when the value or EndDateTime is null.
        /// </summary>
        public double? DurationInSecs
        {
            get => EndDateTime == null ? null : (EndDateTime.Value - StartDateTime).TotalSeconds;
            internal set
            {
                if (value != null && EndDateTime != null)
                    EndDateTime = StartDateTime.AddSeconds(value.Value);
            } 
        }

        public uint? CompleteIn { get; internal set; }
        public bool? TriggerOnlyIfSessionStateDown { get; internal set; }

        public Trigger()
        {
            m_TableID = 0;
        }

        public Trigger(ScheduleObjType tableID)
        {
            m_TableID = tableID;
        }

        internal override uint GetDBTableID() => (uint)m_TableID;

        internal override string GetObjectTableDesc() => "Schedule";

        internal override void LoadOverriddenSetings(IRemoteSettings session) { }

        internal void UpdateNulls(ScheduleObjType objType, ScheduleTargetType targetType, ScheduleActionType action)
        {
            // Any non-zero action drops the end time. Clearing EndDateTime is what makes
            // DurationInSecs read null, because the getter derives it from EndDateTime.
            if (action != 0)
            {
                DurationInSecs = null;
                EndDateTime = null;
            }
            // CompleteIn survives only for a reboot aimed at a host pool, and
            // TriggerOnlyIfSessionStateDown only for a reboot on RDS or AVD.
            if (!(targetType == ScheduleTargetType.HostPool && action == ScheduleActionType.Reboot))
                CompleteIn = null;
            if (!(action == ScheduleActionType.Reboot && (objType == ScheduleObjType.RDS || objType == ScheduleObjType.AVD)))
                TriggerOnlyIfSessionStateDown = null;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // On save, the dates become Unix-time strings before the exchange; on load, the
            // exchanged strings are parsed afterwards. Keep this order.
            string start = "";
            string end = "";
            if (!bLoad)
            {
                start = RASAdminEngine.Core.Process.ProcessHelpers.LocalDateTimeToUnixTime(StartDateTime).ToString(CultureInfo.CurrentCulture);
                if (EndDateTime != null)
                    end = RASAdminEngine.Core.Process.ProcessHelpers.LocalDateTimeToUnixTime(EndDateTime.Value).ToString(CultureInfo.CurrentCulture);
                else
                    end = null;
            }

            start = RASSerialize.Property(start, bLoad, ref parentNode, "Start", false);
            end = RASSerialize.PropertyIfNotNull(end, bLoad, ref parentNode, "End", false);
            Repeat = RASSerialize.Property(Repeat, bLoad, ref parentNode, "Rep", false);
            SpecificDays = RASSerialize.Property(SpecificDays, bLoad, ref parentNode, "SpecificDays", false);
            CompleteIn = RASSerialize.PropertyIfNotNull(CompleteIn, bLoad, ref parentNode, "CompleteIn", false);
            TriggerOnlyIfSessionStateDown = RASSerialize.PropertyIfNotNull(TriggerOnlyIfSessionStateDown, bLoad, ref parentNode, "TriggerSessionDown", false);

            if (bLoad)
            {
                // Int64.Parse throws when Start is empty or not a whole number, so a loaded node
                // needs a numeric Start.
                long unixStart = Int64.Parse(start, CultureInfo.CurrentCulture);
                StartDateTime = RASAdminEngine.Core.Process.ProcessHelpers.LocalDateTimeFromUnixTime(unixStart);
                // With no End value, EndDateTime becomes null, and DurationInSecs then also reads
                // null.
                if (end != null)
                {
                    long unixEnd = Int64.Parse(end, CultureInfo.CurrentCulture);
                    EndDateTime = RASAdminEngine.Core.Process.ProcessHelpers.LocalDateTimeFromUnixTime(unixEnd);
                }
                else
                    EndDateTime = null;
            }            
        }
    }
}
