using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Schedule;
using RASAdminEngine.Core.Process;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    /// <summary>
    /// Represent Host Pool auto-upgrade settings
    /// </summary>
    public class AutoUpgradeSettings : RASBaseGenericObj
    {
        /// <summary>
        /// Whether the auto-upgrade is enabled
        /// </summary>
        [FormatTableView(0, 6)]
        public bool Enabled { get; internal set; }

        /// <summary>
        /// Start date and time of the auto-upgrade
        /// </summary>
        [FormatTableView(1, 12)]
        public DateTime StartDateTime { get; internal set; }

        /// <summary>
        /// Implements a property for <see cref="m_EndDateTime"/>
        /// </summary>
        public double DrainModeDurationInSecs
        {
            get
            {
                // The duration is derived, not stored. For example, a start of 10:00:00 and an end
                // of 10:30:00 give 1800.0 seconds. A negative result means the end is before the
                // start.
                return (m_EndDateTime - StartDateTime).TotalSeconds;
            }

            internal set
            {
                // The end is computed from the current StartDateTime, so set StartDateTime first.
                // Changing StartDateTime afterwards changes the duration, not the end.
                m_EndDateTime = StartDateTime.AddSeconds(value);
            }
        }

        /// <summary>
        /// Implements a property for <see cref="m_EndDateTime"/>
        /// </summary>
        private DateTime m_EndDateTime { get; set; }

        /// <summary>
        /// Whether the sessions are forcibly logged off
        /// </summary>
        public bool ForceLogoffSessions { get; internal set; }

        /// <summary>
        /// Update interval type
        /// </summary>
        [FormatTableView(3, 18)]
        public RepeatType Repeat { get; internal set; }

        /// <summary>
        /// Specific days, valid only for interval type = SPECIFIC_DAYS
        /// </summary>
        [FormatTableView(2, 18)]
        public RepeatSpecificDays SpecificDays { get; internal set; }

        /// <summary>
        /// Implements a property for <see cref="Messages"/>
        /// </summary>
        public List<ScheduleMessage> Messages { get; internal set; }

        /// <summary>
        /// Implements a property for <see cref="m_Action"/>
        /// </summary>
        private uint m_Action { get; set; }

        /// <summary>
        /// Implements a property for <see cref="m_Group"/>
        /// </summary>
        private uint m_Group { get; set; }

        /// <summary>
        /// Default Ctor. Handles the initialization
        /// </summary>
        public AutoUpgradeSettings() : base()
        {
            Messages = new List<ScheduleMessage>();
        }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "Auto-upgrade Settings";
        }

        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // On save both strings are filled before the property calls. On load they receive the
            // stored text and are parsed only after every property has been read.
            String startUnixTime = "";
            String endUnixTime = "";

            if (!bLoad)
            {
                // Convert the local date and time to Unix time
                startUnixTime = ProcessHelpers.LocalDateTimeToUnixTime(this.StartDateTime).ToString();
                endUnixTime = ProcessHelpers.LocalDateTimeToUnixTime(this.m_EndDateTime).ToString();
            }

            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled", true);
            startUnixTime = RASSerialize.Property(startUnixTime, bLoad, ref parentNode, "Start", true);
            endUnixTime = RASSerialize.Property(endUnixTime, bLoad, ref parentNode, "End", true);
            ForceLogoffSessions = RASSerialize.Property(ForceLogoffSessions, bLoad, ref parentNode, "DrainMode", true);
            Repeat = RASSerialize.Property(Repeat, bLoad, ref parentNode, "Rep", true);
            SpecificDays = RASSerialize.Property(SpecificDays, bLoad, ref parentNode, "SpecificDays", true);
            RASSerialize.List(Messages, bLoad, ref parentNode, "Messages/Msg_0", 0, false, null, null);
            m_Action = RASSerialize.Property(m_Action, bLoad, ref parentNode, "Action", true);
            m_Group = RASSerialize.Property(m_Group, bLoad, ref parentNode, "Group", true);

            if (bLoad)
            {
                // Convert Unix time back to the local date and time
                long localStartUnixTimeFormat = Int64.Parse(startUnixTime);
                StartDateTime = ProcessHelpers.LocalDateTimeFromUnixTime(localStartUnixTimeFormat);

                long localEndUnixTimeFormat = Int64.Parse(endUnixTime);
                m_EndDateTime = ProcessHelpers.LocalDateTimeFromUnixTime(localEndUnixTimeFormat);
            }
        }

        /// <summary>
        /// Copies the settings of other object to this object. Since the use of <see cref="HostPoolAgentSettings"/> causes object creation
        /// an external copy ctor is implemented in order to avoid instantiation of a dummy object just to get the settings
        /// </summary>
        internal void CopyFrom(AutoUpgradeSettings other)
        {
            if (other == null)
            {
                return;
            }

            this.Enabled = other.Enabled;
            this.StartDateTime = other.StartDateTime;
            // Must follow StartDateTime, since the setter adds the duration to the start already
            // copied above.
            this.DrainModeDurationInSecs = other.DrainModeDurationInSecs;
            this.ForceLogoffSessions = other.ForceLogoffSessions;
            this.Repeat = other.Repeat;
            this.SpecificDays = other.SpecificDays;
            // Shares the source's list instance, so later edits to either object's messages show
            // in both.
            this.Messages = other.Messages;
        }
    }
}
