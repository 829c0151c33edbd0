/*
 * Holds six FSLogix logging settings and maps them to elements directly under parentNode. Unlike
 * the other settings classes here, none has a Use flag, so every value is serialized without a
 * flag. CopyFrom copies all six from another instance and does nothing for a null source.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    public class FSLogixLoggingSettings : RASBaseGenericObj
    {
        [FormatTableView(5, 18)]
        public FSLogixLogEnabled LogEnabled { get; internal set; }
        [FormatTableView(6, 18)]
        public FSLogixLogLevel LogLevel { get; internal set; }
        /// <summary>
        /// Because this is a uint, the period can't be negative; no upper range is checked here.
        /// </summary>
        public uint LogFileKeepingPeriod { get; internal set; }
        public string LogDirectory { get; internal set; }
        public string RobocopyLogPath { get; internal set; }
        public LogSpecificComponents LogSpecificComponents { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "FSLogix Logging Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            LogEnabled = RASSerialize.Property<FSLogixLogEnabled>(LogEnabled, bLoad, ref parentNode, "LogEnabled");
            LogLevel = RASSerialize.Property<FSLogixLogLevel>(LogLevel, bLoad, ref parentNode, "LogLevel");
            LogFileKeepingPeriod = RASSerialize.Property<uint>(LogFileKeepingPeriod, bLoad, ref parentNode, "LogFileKeepingPeriod");
            // Stored under LogDir, not LogDirectory; the path string alone picks the element, so
            // renaming the property doesn't move it.
            LogDirectory = RASSerialize.Property<string>(LogDirectory, bLoad, ref parentNode, "LogDir");
            RobocopyLogPath = RASSerialize.Property<string>(RobocopyLogPath, bLoad, ref parentNode, "RobocopyLogPath");
            LogSpecificComponents = RASSerialize.Property<LogSpecificComponents>(LogSpecificComponents, bLoad, ref parentNode, "LogSpecificComponents");
        }

        public void CopyFrom(FSLogixLoggingSettings other)
        {
            // Strings are immutable, so copying their references leaves this object independent of
            // the source.
            if (other == null) return;
            LogEnabled = other.LogEnabled;
            LogLevel = other.LogLevel;
            LogFileKeepingPeriod = other.LogFileKeepingPeriod;
            LogDirectory = other.LogDirectory;
            RobocopyLogPath = other.RobocopyLogPath;
            LogSpecificComponents = other.LogSpecificComponents;
        }
    }
}
