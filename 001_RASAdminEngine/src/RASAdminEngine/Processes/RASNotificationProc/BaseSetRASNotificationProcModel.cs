/*
 * Input model shared by the Set processes for event and resource notifications. Validate rejects a
 * call that names no setting. UpdateObject then copies only the supplied values onto the stored
 * notification, multiplies GracePeriod and Interval by 60, and keeps EnableInterval and
 * WaitUntilRecovered opposite. It also records in DefaultStateChanged whether a grace-period or
 * interval field was touched, so it can warn when the object still uses defaults.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using System;

namespace RASAdminEngine.Processes.RASNotificationProc
{
    public class BaseSetRASNotificationProcModel<T> : BaseInputModel<T> where T : RASNotificationEvent
    {
        /// <summary>
        /// Either InputObject or Id names the target; the Set processes copy InputObject.Id into Id
        /// before updating.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObject")]
        public T InputObject { get; set; }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public Boolean? Enabled { get; set; }

        /// <summary>
        /// Bounded to 1..999 here; UpdateObject stores it times 60, so 999 becomes 59940.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public UInt32? GracePeriod { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? EnableGracePeriod { get; set; }

        /// <summary>
        /// Joined with commas in UpdateObject, so @('a','b') is stored as "a,b".
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [ValidateCount(0, 1024)]
        public string[] Recipients { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? SendEmail { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32? ScriptId { get; set; }

        [Parameter(Mandatory = false)]
        public RASNotificationScript ScriptObject { get; set; }

        [Parameter(Mandatory = false)]
        [Alias("EnableScript")]
        public Boolean? ExecuteScript { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? UseDefaults { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 999)]
        public UInt32? Interval { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? EnableInterval { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? WaitUntilRecovered { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool UpdateObject(T model)
        {
            if(model == null)
            {
                return false;
            }
            // Each nullable parameter falls back to the model's current value, so an unbound
            // parameter leaves the stored setting as it is.
            model.UseDefaults = UseDefaults.GetValueOrDefault(model.UseDefaults);
            model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
            model.SendEmail = SendEmail.GetValueOrDefault(model.SendEmail);
            model.ScriptId = ScriptId.GetValueOrDefault(model.ScriptId);
            model.ExecuteScript = ExecuteScript.GetValueOrDefault(model.ExecuteScript);

            // Applied after ScriptId, so ScriptObject wins when both are given.
            if (ScriptObject != null)
            {
                model.ScriptId = ScriptObject.Id;
            }
            if (Recipients != null && Recipients.Length > 0)
            {
                model.Recipients = String.Join(",", Recipients);
            }
            if (GracePeriod.HasValue)
            {
                DefaultStateChanged = true;
                model.GracePeriod = GracePeriod.Value * 60;
            }
            if (EnableGracePeriod.HasValue)
            {
                DefaultStateChanged = true;
                model.EnableGracePeriod = EnableGracePeriod.Value;
            }
            if (Interval.HasValue)
            {
                DefaultStateChanged = true;
                // Uses the same factor of 60 as GracePeriod, so Interval 5 is stored as 300.
                model.Interval = Interval.Value * 60;
            }
            // Setting either of EnableInterval or WaitUntilRecovered forces the other to its
            // opposite.
            if (EnableInterval.HasValue)
            {
                DefaultStateChanged = true;
                model.EnableInterval = EnableInterval.Value;
                model.WaitUntilRecovered = !model.EnableInterval;
            }
            // Handled after EnableInterval, so if both are passed, WaitUntilRecovered decides. For
            // example, EnableInterval true with WaitUntilRecovered true ends as EnableInterval
            // false and WaitUntilRecovered true.
            if (WaitUntilRecovered.HasValue)
            {
                DefaultStateChanged = true;
                model.WaitUntilRecovered = WaitUntilRecovered.Value;
                model.EnableInterval = !model.WaitUntilRecovered;
            }
            // Tests UseDefaults after it was updated above. The changed values are still written,
            // and the message says they are kept for the non-default state.
            if (DefaultStateChanged && model.UseDefaults)
            {
                IRemoteSettings session = null;
                ParentProcess.GetContext().GetSession(out session);
                session.Log("Object will use inherited default settings state. Non-default parameter values will be preserved for non-default settings state.", LogLevel.Warning);
            }
            return true;
        }

        public override bool Validate()
        {
            // Only the settable parameters count. Id or InputObject alone throws 'Missing
            // parameters.', and an empty Recipients array counts as absent.
            if (UseDefaults == null && Enabled == null && GracePeriod == null && EnableGracePeriod == null && (Recipients == null || Recipients.Length == 0)
                && SendEmail == null && ScriptId == null && ExecuteScript == null && ScriptObject == null && Interval == null
                && EnableInterval == null && WaitUntilRecovered == null)
            {
                throw new RASOperationException("Missing parameters.", Core.Exceptions.RASErrorCategory.InvalidOperation);
            }
            return true;
        }

        /// <summary>
        /// Set by UpdateObject when GracePeriod, EnableGracePeriod, Interval, EnableInterval or
        /// WaitUntilRecovered is given.
        /// </summary>
        protected bool DefaultStateChanged = false;
    }
}
