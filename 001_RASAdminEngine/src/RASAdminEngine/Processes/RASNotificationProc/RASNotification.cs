/*
 * Defines an abstract base input model shared by creation commands for notification events of type
 * T. UpdateObject copies the common notification settings onto the new event and converts the
 * grace period and interval values. It keeps the interval and wait-until-recovered flags opposite
 * to each other. It also logs a warning through the session when timing settings were given while
 * UseDefaults is true.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using AliasAttribute = System.Management.Automation.AliasAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;

namespace RASAdminEngine.Processes.RASNotificationProc
{
    public abstract class BaseNewRASNotificationProcModel<T> : BaseInputModel<T>
        where T : RASNotificationEvent
    {
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        #region Parameters Used by unnamed (server) and named (extended) notifications

        /// <summary>
        /// The 1 to 999 range applies to the value given; UpdateObject stores that value multiplied
        /// by 60.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public UInt32 GracePeriod { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean EnableGracePeriod { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateCount(0, 1024)]
        [ValidateNotNullOrEmpty]
        public string[] Recipients { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 ScriptId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public RASNotificationScript ScriptObject { get; set; }

        [Parameter(Mandatory = false)]
        [Alias("EnableScripts")]
        public SwitchParameter ExecuteScript { get; set; }

        /// <summary>
        /// Nullable so UpdateObject can tell whether it was given, whereas GracePeriod is detected
        /// through BoundParameters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public UInt32? Interval { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter EnableInterval { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter WaitUntilRecovered { get; set; }

        /// <summary>
        /// SendEmail and UseDefaults are both true when not bound, and both are always written to
        /// the model.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Boolean SendEmail { get; set; } = true;

        [Parameter(Mandatory = false)]
        public Boolean UseDefaults { get; set; } = true;

        /// <summary>
        /// Set by UpdateObject when any grace period, interval or wait setting is given; it only
        /// decides whether the warning is logged.
        /// </summary>
        protected bool DefaultStateChanged = false;

        #endregion Parameters Used by unnamed (server) and named (extended) notifications


        public override String DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(T model)
        {
            model.UseDefaults = UseDefaults;

            // Every event built here is enabled, and SendEmail, UseDefaults and SiteId are written
            // whether or not they were bound.
            model.Enabled = true;
            model.SendEmail = SendEmail;
            model.SiteId = SiteId;
            if (Recipients != null && Recipients.Length > 0)
                model.Recipients = String.Join(",", Recipients);
            // A passed script object overrides ScriptId, and ScriptId 0 is written when neither is
            // given.
            if (ScriptObject != null)
                ScriptId = ScriptObject.Id;
            model.ScriptId = ScriptId;
            model.ExecuteScript = ExecuteScript;

            if (BoundParameters.Contains("GracePeriod"))
            {
                DefaultStateChanged = true;
                // For example, GracePeriod 5 stores 300, and the maximum 999 stores 59940, well
                // inside UInt32.
                model.GracePeriod = GracePeriod * 60;
            }

            if (this.BoundParameters.Contains("EnableGracePeriod"))
            {
                DefaultStateChanged = true;
                model.EnableGracePeriod = EnableGracePeriod;
            }

            if (Interval != null)
            {
                DefaultStateChanged = true;
                model.Interval = (UInt32)Interval * 60;
            }

            // The two flags are kept opposite to each other. If both are bound, the
            // WaitUntilRecovered block runs last and wins, so -EnableInterval -WaitUntilRecovered
            // ends with WaitUntilRecovered true and EnableInterval false.
            if (this.BoundParameters.Contains("EnableInterval"))
            {
                DefaultStateChanged = true;
                model.EnableInterval = EnableInterval;
                model.WaitUntilRecovered = !model.EnableInterval;
            }

            if (this.BoundParameters.Contains("WaitUntilRecovered"))
            {
                DefaultStateChanged = true;
                model.WaitUntilRecovered = WaitUntilRecovered;
                model.EnableInterval = !model.WaitUntilRecovered;
            }

            //Inform user that explicit parameters are ignored when UseDefaults is true
            IRemoteSettings log = null;
            ParentProcess.GetContext().GetSession(out log);

            // The values are still written above; the warning only tells the user that the event
            // follows the inherited default settings while UseDefaults is true.
            if (DefaultStateChanged && model.UseDefaults)
                log.Log("Object will use inherited default settings state. Non-default parameter values will be preserved for non-default settings state.", LogLevel.Warning);

            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }
}
