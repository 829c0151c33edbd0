/*
 * Holds the AVD agent update schedule (whether updates are scheduled, which time zone, and up to
 * two day-and-time slots) and moves it to and from XML in one Serialize method. Each
 * RASSerialize.Property call gets the current value, the bLoad flag and the element name, and its
 * return value is assigned back to the same property. TimeZone is not serialized: it is computed
 * from the stored TimeZoneId each time it is read.
 */
using RASSerializeLib.Interfaces;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDAgent : RASBaseGenericObj
    {
        public bool ScheduleAgentUpdates { get; internal set; }
        public bool LocalSessionTimeZone { get; internal set; }
        internal string TimeZoneId { get; set; }
        /// <summary>
        /// Returns null for a null or empty id; otherwise it looks the id up with
        /// TimeZoneInfo.FindSystemTimeZoneById on every read, which throws
        /// TimeZoneNotFoundException if this machine does not know the id.
        /// </summary>
        public string TimeZone => string.IsNullOrEmpty(TimeZoneId) ? null : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId).DisplayName;
        public DayOfWeek ScheduleDay1 { get; internal set; }
        public ScheduleTime ScheduleTime1 { get; internal set; }
        public bool EnableSchedule2 { get; internal set; }
        public DayOfWeek ScheduleDay2 { get; internal set; }
        public ScheduleTime ScheduleTime2 { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "AVD Agent Settings";
        }

        /// <summary>
        /// The XML names differ from the property names, for example ScheduleAgentUpdates maps to
        /// EnableAgentScheduledUpdate and ScheduleDay2 to ScheduleDayTwo, so renaming a property
        /// must not change these strings.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ScheduleAgentUpdates = RASSerialize.Property(ScheduleAgentUpdates, bLoad, ref parentNode, "EnableAgentScheduledUpdate");
            LocalSessionTimeZone = RASSerialize.Property(LocalSessionTimeZone, bLoad, ref parentNode, "UseSessionHostLocalTimezone");
            TimeZoneId = RASSerialize.Property(TimeZoneId, bLoad, ref parentNode, "SelectedTimezone");
            ScheduleDay1 = RASSerialize.Property(ScheduleDay1, bLoad, ref parentNode, "ScheduleDayOne");
            ScheduleTime1 = RASSerialize.Property(ScheduleTime1, bLoad, ref parentNode, "ScheduleTimeOne");
            EnableSchedule2 = RASSerialize.Property(EnableSchedule2, bLoad, ref parentNode, "EnableSecondSchedule");
            ScheduleDay2 = RASSerialize.Property(ScheduleDay2, bLoad, ref parentNode, "ScheduleDayTwo");
            ScheduleTime2 = RASSerialize.Property(ScheduleTime2, bLoad, ref parentNode, "ScheduleTimeTwo");
        }
    }
}
