/*
 * Edits the notification defaults of a site. The process reads the defaults with the true flag,
 * lets the model overwrite only the supplied fields, and writes the object back. If any helper
 * step throws after the object was created, it calls UnlockDefaultListObject for the site and
 * rethrows the exception wrapped.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASNotificationProc
{
    public sealed class SetRASNotificationDefaultsProcModel : BaseInputModel<RASNotificationDefaults>
    {
        [Parameter(Mandatory = false)]
        public UInt32 SiteId { get; set; }

        /// <summary>
        /// Unlike BaseSetRASNotificationProcModel, GracePeriod and Interval have no range check and
        /// are stored without the factor of 60.
        /// </summary>
        [Parameter(Mandatory = false)]
        public UInt32? GracePeriod { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? EnableGracePeriod { get; set; }

        [Parameter(Mandatory = false)]
        public UInt32? Interval { get; set; }

        /// <summary>
        /// These are plain bools, so UpdateObject checks BoundParameters to tell false from not
        /// given.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Boolean EnableInterval { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean WaitUntilRecovered { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(RASNotificationDefaults model)
        {
            model.EnableGracePeriod = EnableGracePeriod.GetValueOrDefault(model.EnableGracePeriod);
            model.GracePeriod = GracePeriod.GetValueOrDefault(model.GracePeriod);
            model.Interval = Interval.GetValueOrDefault(model.Interval);
            // EnableInterval is checked first, so when both switches are bound, WaitUntilRecovered
            // is ignored. For example, EnableInterval false with WaitUntilRecovered false ends as
            // EnableInterval false and WaitUntilRecovered true. The per-notification model lets
            // WaitUntilRecovered win instead.
            if (BoundParameters.Contains("EnableInterval"))
            {
                model.EnableInterval = EnableInterval;
                model.WaitUntilRecovered = !model.EnableInterval;
            }else if (BoundParameters.Contains("WaitUntilRecovered"))
            {
                model.WaitUntilRecovered = WaitUntilRecovered;
                model.EnableInterval = !model.WaitUntilRecovered;
            }
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public sealed class SetRASNotificationDefaultsProc : BaseProcess<SetRASNotificationDefaultsProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;
        public SetRASNotificationDefaultsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RASNotificationDefaults settingsObject = null;
            try
            {
                settingsObject = new RASNotificationDefaults();

                // Must run before UpdateObject so that unbound fields keep the stored values
                // through GetValueOrDefault.
                ListsProcessHelper.GetDefaultListObject(settingsObject, InputModel.SiteId, true);
                InputModel.UpdateObject(settingsObject);
                ListsProcessHelper.SetDefaultListObject(settingsObject, 1);
            }
            catch (RASOperationException e)
            {
                // settingsObject is assigned before any helper call, so a failure in the read,
                // update or write runs the unlock.
                if (settingsObject != null) ListsProcessHelper.UnlockDefaultListObject(settingsObject, InputModel.SiteId);
                // A RASOperationException keeps its error category; any other exception is
                // reported as InvalidResult in a RASException.
                throw new RASOperationException("Error occured", e.ErrorCategory, e);
            }
            catch (Exception e)
            {
                if (settingsObject != null) ListsProcessHelper.UnlockDefaultListObject(settingsObject, InputModel.SiteId);
                throw new RASException("Error occured", Core.Exceptions.RASErrorCategory.InvalidResult, e);
            }
            return null;
        }
    }
}
