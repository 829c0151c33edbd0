/*
 * Updates reporting settings, changing only the values a caller supplies. Every input is optional.
 * Nullable value types fall back to the current model value through ??. Strings replace a value
 * only when non-empty, and the password only when non-empty. SetReportingSettingsProc passes a
 * blank ReportingSettings and this input model to GenericProcessHelper.UpdateGenObjSettings for
 * object id 0. The model's UpdateObject is where supplied fields are merged. It logs a verbose
 * line and returns null.
 */
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.ReportingSettingsProc
{
    public class SetReportingSettingsProcModel : BaseInputModel<ReportingSettings>
    {
        /// <summary>
        /// Nullable so that an omitted value (null) differs from false; the ?? merge in
        /// UpdateObject depends on that.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }
        
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 50)]
        public uint? DeltaCpu { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 50)]  // Deltas are percentages
        public uint? DeltaMemory { get; set; }
        
        [Parameter(Mandatory = false)]
        public bool? EnableCustomReports { get; set; }
        
        [Parameter(Mandatory = false)]
        public string FolderName { get; set; }
        
        /// <summary>
        /// Zero is outside the range and is rejected, so the port cannot be cleared through this
        /// parameter.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]  // Port value
        public uint? Port { get; set; }
        
        [Parameter(Mandatory = false)]
        [ValidateServer]
        public string Server { get; set; }
        
        [Parameter(Mandatory = false)]
        public bool? UseCredentials { get; set; }
        
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Username { get; set; }
        
        /// <summary>
        /// Accepted as SecureString, and deserialized from JSON through SecureStringConverter when
        /// the command arrives over REST.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        /// <summary>
        /// Values are in seconds: 86400 = 24 × 60 × 60, and 63072000 = 730 × 86400.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(86400, 63072000)]  // One day to two years
        public uint? TrackServerTime { get; set; }
        
        [Parameter(Mandatory = false)]
        public bool? TrackServers { get; set; }
        
        /// <summary>
        /// Upper bound 315360000 = 3650 × 86400 seconds.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(86400, 315360000)]  // One day to 10 years
        public uint? TrackSessionTime { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TrackSessions { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TrackLogonDetails { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(86400, 63072000)]  // One day to two years
        public uint? TrackLogonDetailsTime { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TrackUserExperience { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(86400, 63072000)]  // One day to two years
        public uint? TrackUserExperienceTime { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 50)]  // Deltas are percentages
        public uint? DeltaUXEvaluator { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 50)]  // Deltas are percentages
        public uint? DeltaLatency { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 50)]  // Deltas are percentages
        public uint? DeltaBandwidth { get; set; }

        /// <see cref="BaseInputModel.DefaultParameterSetName()" />
        public override string DefaultParameterSetName() => AllParameterSets;

        /// <see cref="BaseProcess{T}"/>
        public override bool UpdateObject(ReportingSettings model)
        {
            // A null model throws here, whereas the SAMLIDP model returns false in the same case.
            if (model == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // The session is fetched only to log the credential warnings below.
            ParentProcess.GetContext().GetSession(out IRemoteSettings rasSession);
            // Example: Enabled omitted keeps model.Enabled; Enabled = $false overwrites it with
            // false.
            model.Enabled = Enabled ?? model.Enabled;
            model.DeltaCpu = DeltaCpu ?? model.DeltaCpu;
            model.DeltaMemory = DeltaMemory ?? model.DeltaMemory;
            model.EnableCustomReports = EnableCustomReports ?? model.EnableCustomReports;
            // Because an empty string is skipped, FolderName cannot be cleared through this
            // command. The same holds for Server and Username.
            if (!string.IsNullOrEmpty(FolderName))
                model.FolderName = FolderName;
            model.Port = Port ?? model.Port;
            if (!string.IsNullOrEmpty(Server))
                model.Server = Server;
            model.TrackServerTime = TrackServerTime ?? model.TrackServerTime;
            model.TrackServers = TrackServers ?? model.TrackServers;
            model.TrackSessionTime = TrackSessionTime ?? model.TrackSessionTime;
            model.TrackSessions = TrackSessions ?? model.TrackSessions;
            // UseCredentials is merged before Username and Password are checked, so the warnings
            // reflect the value after this call. Example: passing UseCredentials = $true and a
            // Username together logs no warning.
            model.UseCredentials = UseCredentials ?? model.UseCredentials;
            if (!string.IsNullOrEmpty(Username))
            {
                // The warning does not block the change; the username is stored anyway on the next
                // step.
                if (!model.UseCredentials)
                {
                    string message = "Update Username is not effective - Use Credentials is set to: " + model.UseCredentials.ToString() + ".";
                    rasSession.Log(message, LogLevel.Warning);
                }
                model.Username = Username;
            }
            // An empty SecureString is treated like no password and leaves the stored one alone.
            if (Password != null && Password.Length > 0)
            {
                if (!model.UseCredentials)
                {
                    string message = "Update Password is not effective - Use Credentials is set to: " + model.UseCredentials.ToString() + ".";
                    rasSession.Log(message, LogLevel.Warning);
                }
                // The password goes through SetPassword together with the session rather than a
                // plain property assignment.
                model.SetPassword(ParentProcess.GetSession(), Password);
            }
            model.TrackLogonDetails = TrackLogonDetails ?? model.TrackLogonDetails;
            model.TrackLogonDetailsTime = TrackLogonDetailsTime ?? model.TrackLogonDetailsTime;
            model.TrackUserExperience = TrackUserExperience ?? model.TrackUserExperience;
            model.TrackUserExperienceTime = TrackUserExperienceTime ?? model.TrackUserExperienceTime;
            model.DeltaUXEvaluator = DeltaUXEvaluator ?? model.DeltaUXEvaluator;
            model.DeltaLatency = DeltaLatency ?? model.DeltaLatency;
            model.DeltaBandwidth = DeltaBandwidth ?? model.DeltaBandwidth;

            // Always true once the model is non-null; no field combination is rejected here.
            return true;
        }
    }

    /// <summary>
    /// Processor class to handle Updating <see cref="ReportingSettings"/>
    /// </summary>
    [SignalRCommand("Set", "ReportingSettings", typeof(SetReportingSettingsProc), typeof(SetReportingSettingsProcModel), v5)]
    public class SetReportingSettingsProc : BaseProcess<SetReportingSettingsProcModel>
    {
        readonly GenericProcessHelper GenericProcessHelper;

        public SetReportingSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The ?? fallbacks in UpdateObject read whatever values this ReportingSettings holds
            // when the helper invokes the merge.
            var model = new ReportingSettings();
            GenericProcessHelper.UpdateGenObjSettings(InputModel, model, typeof(ReportingSettings), 0);

            CurrentSession.Log("RAS Reporting Settings updated", LogLevel.Verbose);

            return null;
        }
    }
}
