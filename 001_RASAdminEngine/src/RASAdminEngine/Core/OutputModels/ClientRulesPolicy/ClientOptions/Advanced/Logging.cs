/*
 * Holds the client logging page: the Enabled bit (0x00200000 of PushFlg2), a log level, a second
 * uint level value, a start moment, a duration and two permissions. The start moment is never
 * stored as a DateTime. LoggingStartDateTime is a view over a date string, a time string and a
 * numeric copy, and Serialize moves only those three backing members.
 */
using RASSerializeLib;
using System;
using System.Globalization;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.ClientOptions.Advanced
{
    public class Logging : RASBaseGenericObj
    {
        /// <summary>
        /// The invariant culture keeps the date and time text the same whatever culture the process
        /// runs under.
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public bool Enabled { get; internal set; } = false;   // this is the first flag on this page

        public LogLevelsType LogLevel { get; internal set; }

        // FutureLogLevel
        internal uint m_FutureLogLevel { get; set; } = 0;

        // Start date & time
        public DateTime LoggingStartDateTime 
        { 
            get
            {
                // If either half is missing, the getter returns DateTime.MinValue, so a start that
                // was never set does not throw.
                if (string.IsNullOrEmpty(m_LoggingStart_Date) || string.IsNullOrEmpty(m_LoggingStart_Time))
                    return DateTime.MinValue;
                string sDateTime = m_LoggingStart_Date + " " + m_LoggingStart_Time;
                // The two halves are joined with one space to match the format exactly. Text that
                // does not fit yyyy-MM-dd HH:mm:ss makes ParseExact throw a FormatException.
                return DateTime.ParseExact(sDateTime, "yyyy-MM-dd HH:mm:ss", Inv, DateTimeStyles.None);
            }
            // Setting the property updates all three backing members at once. The time text keeps
            // whole seconds only, so a value with milliseconds reads back without them.
            internal set
            {
                m_LoggingStart_Date = value.ToString("yyyy-MM-dd", Inv);
                m_LoggingStart_Time = value.ToString("HH:mm:ss", Inv);
                // The numeric copy is the result of ProcessHelpers.LocalDateTimeToUnixTime cast to
                // uint.
                m_LoggingStart_Depr = (uint)Process.ProcessHelpers.LocalDateTimeToUnixTime(value);
            }
        }
        /// <summary>
        /// Only the setter and Serialize fill this member; the getter ignores it and reads the two
        /// strings.
        /// </summary>
        internal UInt32 m_LoggingStart_Depr { get; set; } = 0;
        internal string m_LoggingStart_Date { get; set; } = null;
        internal string m_LoggingStart_Time { get; set; } = null;

        // Duration
        public uint LoggingDuration { get; internal set; } 

        public bool AllowViewLog { get; internal set; } = false;
        public bool AllowClearLog { get; internal set; } = false;

        internal void Serialize(bool bLoad, ref System.Xml.XmlNode RootNode, ref System.Xml.XmlNode parentNode)
        {
            this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 0x00200000u, true);

            this.LogLevel = RASSerialize.Property<LogLevelsType>(this.LogLevel, bLoad, ref parentNode, "LogLevel", true);

            this.m_FutureLogLevel = RASSerialize.Property<uint>(this.m_FutureLogLevel, bLoad, ref parentNode, "FutureLogLevel", true);
            // The numeric start (LogDurationStart) and the date and time strings are all read and
            // written, so each form present in the data is carried through.
            this.m_LoggingStart_Depr = RASSerialize.Property<uint>(this.m_LoggingStart_Depr, bLoad, ref parentNode, "LogDurationStart", true);
            this.m_LoggingStart_Date = RASSerialize.Property<string>(this.m_LoggingStart_Date, bLoad, ref parentNode, "LogDurationStartDate", true);
            this.m_LoggingStart_Time = RASSerialize.Property<string>(this.m_LoggingStart_Time, bLoad, ref parentNode, "LogDurationStartTime", true);

            // LoggingDuration has no initializer and starts at zero until loaded.
            this.LoggingDuration = RASSerialize.Property<uint>(this.LoggingDuration, bLoad, ref parentNode, "LogDuration", true);

            this.AllowViewLog = RASSerialize.Property<bool>(this.AllowViewLog, bLoad, ref parentNode, "AllowViewLog", true);
            this.AllowClearLog = RASSerialize.Property<bool>(this.AllowClearLog, bLoad, ref parentNode, "AllowClearLog", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Client Policy - Client Options - Logging";
        }

        /// <summary>
        /// Not supported; callers must use the overload that also takes RootNode.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new NotSupportedException();
        }
    }
}
