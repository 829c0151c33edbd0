/*
 * Updates a site's RD session monitoring thresholds. The model exposes seventeen metrics, each
 * with an optional Enabled flag and optional Warning and Critical limits. UpdateObject copies only
 * the values the caller supplied onto a settings object and leaves the rest as stored. The proc
 * fills in the current site when SiteId is 0, then passes the model, a fresh
 * RDSessionMonitoringSettings and the lock flag to ListsProcessHelper.UpdateDefaultListObject, and
 * returns no output.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.RASBase;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSessionProc {
    /// <summary>
    /// Every metric parameter is nullable so that an omitted parameter can be told apart from a
    /// supplied value; null means keep the stored value.
    /// </summary>
    public class SetRDSessionMonitoringSettingsProcModel : BaseInputModel<RDSessionMonitoringSettings> {

        /// <summary>
        /// Optional; an omitted SiteId stays 0, which BeginProcess replaces with the current site's
        /// Id.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// LogonDuration: Warning and Critical each accept 1 to 3600 and are checked separately, so
        /// zero cannot be sent and leaving the parameter out is the only way to keep a value.
        /// </summary>
        [Parameter]
        public bool? LogonDuration_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 3600)]
        public uint? LogonDuration_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 3600)]
        public uint? LogonDuration_Critical { get; set; }


        /// <summary>
        /// ConnectionDuration limits accept 1 to 60000, the same range used by AuthDuration,
        /// RASPolicyLookup, HostPreparation, UXEvaluator and NetworkLatency.
        /// </summary>
        [Parameter]
        public bool? ConnectionDuration_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? ConnectionDuration_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? ConnectionDuration_Critical { get; set; }


        /// <summary>
        /// AuthDuration: each limit is checked only against its own 1 to 60000 range.
        /// </summary>
        [Parameter]
        public bool? AuthDuration_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? AuthDuration_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? AuthDuration_Critical { get; set; }


        /// <summary>
        /// RASPolicyLookup: limits 1 to 60000; the Enabled flag is set independently of the limits,
        /// so limits can be changed while the metric stays off.
        /// </summary>
        [Parameter]
        public bool? RASPolicyLookup_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? RASPolicyLookup_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? RASPolicyLookup_Critical { get; set; }


        /// <summary>
        /// HostPreparation: limits 1 to 60000, applied in UpdateObject to model.HostPreparation.
        /// </summary>
        [Parameter]
        public bool? HostPreparation_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? HostPreparation_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? HostPreparation_Critical { get; set; }


        /// <summary>
        /// GPLoadTime has the narrowest range, 1 to 900 for each limit.
        /// </summary>
        [Parameter]
        public bool? GPLoadTime_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 900)]
        public uint? GPLoadTime_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 900)]
        public uint? GPLoadTime_Critical { get; set; }


        /// <summary>
        /// UserProfileLoadTime: limits 1 to 1800, the same range as DesktopLoadTime.
        /// </summary>
        [Parameter]
        public bool? UserProfileLoadTime_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 1800)]
        public uint? UserProfileLoadTime_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 1800)]
        public uint? UserProfileLoadTime_Critical { get; set; }


        /// <summary>
        /// DesktopLoadTime: limits 1 to 1800, so a value of 1801 is outside the allowed range.
        /// </summary>
        [Parameter]
        public bool? DesktopLoadTime_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 1800)]
        public uint? DesktopLoadTime_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 1800)]
        public uint? DesktopLoadTime_Critical { get; set; }


        /// <summary>
        /// Others: limits 1 to 3600, matching LogonDuration.
        /// </summary>
        [Parameter]
        public bool? Others_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 3600)]
        public uint? Others_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 3600)]
        public uint? Others_Critical { get; set; }


        /// <summary>
        /// UXEvaluator and NetworkLatency below both take limits from 1 to 60000.
        /// </summary>
        [Parameter]
        public bool? UXEvaluator_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? UXEvaluator_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? UXEvaluator_Critical { get; set; }


        [Parameter]
        public bool? NetworkLatency_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? NetworkLatency_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 60000)]
        public uint? NetworkLatency_Critical { get; set; }


        /// <summary>
        /// Reconnects and LastReconnects take limits from 1 to 999999, as do BandwidthAvailable and
        /// BandwidthUsed.
        /// </summary>
        [Parameter]
        public bool? Reconnects_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 999999)]
        public uint? Reconnects_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 999999)]
        public uint? Reconnects_Critical { get; set; }


        /// <summary>
        /// LastReconnects is validated and merged exactly like Reconnects but stored in
        /// model.LastReconnects.
        /// </summary>
        [Parameter]
        public bool? LastReconnects_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 999999)]
        public uint? LastReconnects_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 999999)]
        public uint? LastReconnects_Critical { get; set; }


        /// <summary>
        /// IncomingData and OutgoingData allow the widest range, 1 to 99999999 per limit.
        /// </summary>
        [Parameter]
        public bool? IncomingData_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 99999999)]
        public uint? IncomingData_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 99999999)]
        public uint? IncomingData_Critical { get; set; }


        [Parameter]
        public bool? OutgoingData_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 99999999)]
        public uint? OutgoingData_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 99999999)]
        public uint? OutgoingData_Critical { get; set; }


        [Parameter]
        public bool? BandwidthAvailable_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 999999)]
        public uint? BandwidthAvailable_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 999999)]
        public uint? BandwidthAvailable_Critical { get; set; }


        [Parameter]
        public bool? BandwidthUsed_Enabled { get; set; }

        [Parameter]
        [ValidateRange(1, 999999)]
        public uint? BandwidthUsed_Warning { get; set; }

        [Parameter]
        [ValidateRange(1, 999999)]
        public uint? BandwidthUsed_Critical { get; set; }


        /// <summary>
        /// Merges the supplied values into model one metric at a time, with GetValueOrDefault
        /// falling back to the value already on model. For example, if only LogonDuration_Warning =
        /// 30 and Reconnects_Enabled = false are given, LogonDuration.Warning becomes 30,
        /// Reconnects.Enabled becomes false, and the other 49 fields keep their values. A null
        /// model returns false without changes; otherwise the result is true.
        /// </summary>
        public override bool UpdateObject(RDSessionMonitoringSettings model) {
            if(model == null) { return false; }
            // Each metric is handled by the same three lines for Enabled, Warning and Critical; a
            // new metric needs its three parameters above and its three lines here, or its values
            // are never applied.
            model.LogonDuration.Enabled = LogonDuration_Enabled.GetValueOrDefault(model.LogonDuration.Enabled);
            model.LogonDuration.Warning = LogonDuration_Warning.GetValueOrDefault(model.LogonDuration.Warning);
            model.LogonDuration.Critical = LogonDuration_Critical.GetValueOrDefault(model.LogonDuration.Critical);
            
            model.ConnectionDuration.Enabled = ConnectionDuration_Enabled.GetValueOrDefault(model.ConnectionDuration.Enabled);
            model.ConnectionDuration.Warning = ConnectionDuration_Warning.GetValueOrDefault(model.ConnectionDuration.Warning);
            model.ConnectionDuration.Critical = ConnectionDuration_Critical.GetValueOrDefault(model.ConnectionDuration.Critical);

            model.AuthDuration.Enabled = AuthDuration_Enabled.GetValueOrDefault(model.AuthDuration.Enabled);
            model.AuthDuration.Warning = AuthDuration_Warning.GetValueOrDefault(model.AuthDuration.Warning);
            model.AuthDuration.Critical = AuthDuration_Critical.GetValueOrDefault(model.AuthDuration.Critical);

            model.RASPolicyLookup.Enabled = RASPolicyLookup_Enabled.GetValueOrDefault(model.RASPolicyLookup.Enabled);
            model.RASPolicyLookup.Warning = RASPolicyLookup_Warning.GetValueOrDefault(model.RASPolicyLookup.Warning);
            model.RASPolicyLookup.Critical = RASPolicyLookup_Critical.GetValueOrDefault(model.RASPolicyLookup.Critical);

            model.HostPreparation.Enabled = HostPreparation_Enabled.GetValueOrDefault(model.HostPreparation.Enabled);
            model.HostPreparation.Warning = HostPreparation_Warning.GetValueOrDefault(model.HostPreparation.Warning);
            model.HostPreparation.Critical = HostPreparation_Critical.GetValueOrDefault(model.HostPreparation.Critical);

            model.GPLoadTime.Enabled = GPLoadTime_Enabled.GetValueOrDefault(model.GPLoadTime.Enabled);
            model.GPLoadTime.Warning = GPLoadTime_Warning.GetValueOrDefault(model.GPLoadTime.Warning);
            model.GPLoadTime.Critical = GPLoadTime_Critical.GetValueOrDefault(model.GPLoadTime.Critical);

            model.UserProfileLoadTime.Enabled = UserProfileLoadTime_Enabled.GetValueOrDefault(model.UserProfileLoadTime.Enabled);
            model.UserProfileLoadTime.Warning = UserProfileLoadTime_Warning.GetValueOrDefault(model.UserProfileLoadTime.Warning);
            model.UserProfileLoadTime.Critical = UserProfileLoadTime_Critical.GetValueOrDefault(model.UserProfileLoadTime.Critical);

            model.DesktopLoadTime.Enabled = DesktopLoadTime_Enabled.GetValueOrDefault(model.DesktopLoadTime.Enabled);
            model.DesktopLoadTime.Warning = DesktopLoadTime_Warning.GetValueOrDefault(model.DesktopLoadTime.Warning);
            model.DesktopLoadTime.Critical = DesktopLoadTime_Critical.GetValueOrDefault(model.DesktopLoadTime.Critical);

            model.Others.Enabled = Others_Enabled.GetValueOrDefault(model.Others.Enabled);
            model.Others.Warning = Others_Warning.GetValueOrDefault(model.Others.Warning);
            model.Others.Critical = Others_Critical.GetValueOrDefault(model.Others.Critical);

            model.UXEvaluator.Enabled = UXEvaluator_Enabled.GetValueOrDefault(model.UXEvaluator.Enabled);
            model.UXEvaluator.Warning = UXEvaluator_Warning.GetValueOrDefault(model.UXEvaluator.Warning);
            model.UXEvaluator.Critical = UXEvaluator_Critical.GetValueOrDefault(model.UXEvaluator.Critical);

            model.NetworkLatency.Enabled = NetworkLatency_Enabled.GetValueOrDefault(model.NetworkLatency.Enabled);
            model.NetworkLatency.Warning = NetworkLatency_Warning.GetValueOrDefault(model.NetworkLatency.Warning);
            model.NetworkLatency.Critical = NetworkLatency_Critical.GetValueOrDefault(model.NetworkLatency.Critical);

            model.Reconnects.Enabled = Reconnects_Enabled.GetValueOrDefault(model.Reconnects.Enabled);
            model.Reconnects.Warning = Reconnects_Warning.GetValueOrDefault(model.Reconnects.Warning);
            model.Reconnects.Critical = Reconnects_Critical.GetValueOrDefault(model.Reconnects.Critical);

            model.LastReconnects.Enabled = LastReconnects_Enabled.GetValueOrDefault(model.LastReconnects.Enabled);
            model.LastReconnects.Warning = LastReconnects_Warning.GetValueOrDefault(model.LastReconnects.Warning);
            model.LastReconnects.Critical = LastReconnects_Critical.GetValueOrDefault(model.LastReconnects.Critical);

            model.IncomingData.Enabled = IncomingData_Enabled.GetValueOrDefault(model.IncomingData.Enabled);
            model.IncomingData.Warning = IncomingData_Warning.GetValueOrDefault(model.IncomingData.Warning);
            model.IncomingData.Critical = IncomingData_Critical.GetValueOrDefault(model.IncomingData.Critical);

            model.OutgoingData.Enabled = OutgoingData_Enabled.GetValueOrDefault(model.OutgoingData.Enabled);
            model.OutgoingData.Warning = OutgoingData_Warning.GetValueOrDefault(model.OutgoingData.Warning);
            model.OutgoingData.Critical = OutgoingData_Critical.GetValueOrDefault(model.OutgoingData.Critical);

            model.BandwidthAvailable.Enabled = BandwidthAvailable_Enabled.GetValueOrDefault(model.BandwidthAvailable.Enabled);
            model.BandwidthAvailable.Warning = BandwidthAvailable_Warning.GetValueOrDefault(model.BandwidthAvailable.Warning);
            model.BandwidthAvailable.Critical = BandwidthAvailable_Critical.GetValueOrDefault(model.BandwidthAvailable.Critical);

            model.BandwidthUsed.Enabled = BandwidthUsed_Enabled.GetValueOrDefault(model.BandwidthUsed.Enabled);
            model.BandwidthUsed.Warning = BandwidthUsed_Warning.GetValueOrDefault(model.BandwidthUsed.Warning);
            model.BandwidthUsed.Critical = BandwidthUsed_Critical.GetValueOrDefault(model.BandwidthUsed.Critical);
                        
            return true;
        }
    }


    /// <summary>
    /// Registers the Set RDSessionMonitoringSettings command with an empty Type array, where the
    /// RDSession Get command passes MPRDSession.
    /// </summary>
    [SignalRCommand("Set", "RDSessionMonitoringSettings", typeof(SetRDSessionMonitoringSettingsProc), typeof(SetRDSessionMonitoringSettingsProcModel), new Type[] { }, APIVersion.v5)]
    public class SetRDSessionMonitoringSettingsProc : BaseProcess<SetRDSessionMonitoringSettingsProcModel> {
        // Created once in the constructor against the current session and used by BeginProcess.
        private readonly ListsProcessHelper ListsProcessHelper;
        public SetRDSessionMonitoringSettingsProc(IContext context) : base(context) {
            this.ListsProcessHelper  = new ListsProcessHelper(this.CurrentSession);
        }
        protected override object BeginProcess() {
            // SiteId 0 means none was given; writing the current site's Id back into InputModel
            // gives the helper call below a real site.
            if (InputModel.SiteId == 0) {
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            }
            // The input model, whose UpdateObject does the merge, goes to the helper with a new
            // RDSessionMonitoringSettings instance, the resolved SiteId and the model's APLock
            // flag.
            ListsProcessHelper.UpdateDefaultListObject(InputModel, new RDSessionMonitoringSettings(), InputModel.SiteId, InputModel.APLock);
            // Returns null, so the command yields no output object.
            return null;
        }
    }
}
