/*
 * Holds the reporting configuration: report server connection, credentials, tracking switches with
 * their time values, the delta values, and nested performance-monitor and cost-insight settings.
 * Serialize maps each value to its XML element, most under the Rprtng2X child. SetPassword stores
 * a new password as text encrypted through the session. The password and shared secret are
 * internal, so they are serialized but not exposed as public output.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using System.Security;

namespace RASAdminEngine.Core.OutputModels
{
    public class ReportingSettings : RASBaseGenericListObj
    {
        /// <summary>
        /// Both nested settings objects are created in the constructor and serialized against their
        /// own child nodes, Performance and CostInsights.
        /// </summary>
        internal PerformanceMonitorSettings PerformanceSettings;
        internal CostInsightsSettings CostInsightsSettings;

        [FormatTableView(0, 6)]
        public bool Enabled { get; internal set; }

        [FormatTableView(1, 6)]
        public uint DeltaCpu { get; internal set; }

        [FormatTableView(2, 6)]
        public uint DeltaMemory { get; internal set; }

        [FormatTableView(3, 6)]
        public bool EnableCustomReports { get; internal set; }

        public string FolderName { get; internal set; }

        public uint Port { get; internal set; }

        public string Server { get; internal set; }

        public bool UseCredentials { get; internal set; }

        public string Username { get; internal set; }

        /// <summary>
        /// Holds the encrypted password text, not the plain password, once SetPassword has run.
        /// </summary>
        internal string Password { get; set; }

        public uint TrackServerTime { get; internal set; }

        public bool TrackServers { get; internal set; }

        public uint TrackSessionTime { get; internal set; }

        public bool TrackSessions { get; internal set; }

        internal string SharedSecret { get; set; }

        public bool TrackLogonDetails { get; internal set; }
        public uint TrackLogonDetailsTime { get; internal set; }

        public bool TrackUserExperience { get; internal set; }

        public uint TrackUserExperienceTime { get; internal set; }

        public uint DeltaUXEvaluator { get; internal set; }

        public uint DeltaLatency { get; internal set; }

        public uint DeltaBandwidth { get; internal set; }

        public ReportingSettings()
            : base()
        {
            PerformanceSettings = new PerformanceMonitorSettings();
            CostInsightsSettings = new CostInsightsSettings();
        }

        internal override uint GetDBTableID()
        {
            return 29;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Reporting settings";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // The nested settings receive whatever SelectSingleNode returns for their child
            // element.
            System.Xml.XmlNode performanceNode = parentNode.SelectSingleNode("Performance");
            PerformanceSettings.Serialize(bLoad, ref performanceNode);

            System.Xml.XmlNode costInsightsSettings = parentNode.SelectSingleNode("CostInsights");
            CostInsightsSettings.Serialize(bLoad, ref costInsightsSettings);

            // Enabled maps to RprtTyp on the outer node. Every property after it maps to the
            // Rprtng2X child.
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "RprtTyp", true);
            System.Xml.XmlNode reportingSettingsNode = parentNode.SelectSingleNode("Rprtng2X");
            DeltaCpu = RASSerialize.Property(DeltaCpu, bLoad, ref reportingSettingsNode, "DeltaCpu", true);
            DeltaMemory = RASSerialize.Property(DeltaMemory, bLoad, ref reportingSettingsNode, "DeltaMemory", true);
            EnableCustomReports = RASSerialize.Property(EnableCustomReports, bLoad, ref reportingSettingsNode, "EnableCustomReports", true);
            FolderName = RASSerialize.Property(FolderName, bLoad, ref reportingSettingsNode, "FolderName", true);
            Password = RASSerialize.Property(Password, bLoad, ref reportingSettingsNode, "RprtPassword", true);
            Port = RASSerialize.Property(Port, bLoad, ref reportingSettingsNode, "RprtPrt", true);
            Server = RASSerialize.Property(Server, bLoad, ref reportingSettingsNode, "RprtSrv", true);
            Username = RASSerialize.Property(Username, bLoad, ref reportingSettingsNode, "RprtUsername", true);
            TrackServerTime = RASSerialize.Property(TrackServerTime, bLoad, ref reportingSettingsNode, "TrackServerTime", true);
            TrackServers = RASSerialize.Property(TrackServers, bLoad, ref reportingSettingsNode, "TrackServers", true);
            TrackSessionTime = RASSerialize.Property(TrackSessionTime, bLoad, ref reportingSettingsNode, "TrackSessionTime", true);
            TrackSessions = RASSerialize.Property(TrackSessions, bLoad, ref reportingSettingsNode, "TrackSessions", true);
            UseCredentials = RASSerialize.Property(UseCredentials, bLoad, ref reportingSettingsNode, "UseCred", true);
            TrackLogonDetails = RASSerialize.Property(TrackLogonDetails, bLoad, ref reportingSettingsNode, "TrackLogonDetails", true);
            TrackLogonDetailsTime = RASSerialize.Property(TrackLogonDetailsTime, bLoad, ref reportingSettingsNode, "LogonDetailsTime", true);
            TrackUserExperience = RASSerialize.Property(TrackUserExperience, bLoad, ref reportingSettingsNode, "TrackUserExperience", true);
            TrackUserExperienceTime = RASSerialize.Property(TrackUserExperienceTime, bLoad, ref reportingSettingsNode, "UserExperienceTime", true);
            DeltaUXEvaluator = RASSerialize.Property(DeltaUXEvaluator, bLoad, ref reportingSettingsNode, "DeltaUXevaluator", true);
            DeltaLatency = RASSerialize.Property(DeltaLatency, bLoad, ref reportingSettingsNode, "DeltaLatency", true);
            DeltaBandwidth = RASSerialize.Property(DeltaBandwidth, bLoad, ref reportingSettingsNode, "DeltaBandwidth", true);
            SharedSecret = RASSerialize.Property(SharedSecret, bLoad, ref reportingSettingsNode, "SharedSecret", true);
        }

        internal bool SetPassword(IRemoteSettings session, SecureString NewPassword)
        {
            // The SecureString becomes an ordinary managed string before it is encrypted.
            string newPass = ProcessHelpers.SecureStringToString(NewPassword);
            string newPassEnc = "";
            // The buffer length starts at the plaintext length and is passed by ref to
            // EncryptString on the session. The session must implement IStringCODEC, or the cast
            // throws InvalidCastException.
            uint enclen = (uint)newPass.Length;
            ((IStringCODEC)session).EncryptString(newPass, ref newPassEnc, ref enclen, true, false);
            // Only the in-memory value changes here. It reaches the settings node on the next
            // Serialize in save mode.
            Password = newPassEnc;
            // Returns true on every path that reaches this point.
            return true;
        }
    }
}
