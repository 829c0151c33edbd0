/*
 * Reads and updates the VDI settings object for a site. GetVDISettingsProc returns the settings
 * that VDIProcessHelper gives for the requested SiteId. On the set path, Validate requires
 * ReplicatePersistentSettings or PersistentTimeSec, or both, and checks that the time is in range
 * or equals the Never value. The process then fetches the settings with a third argument of true,
 * applies only the supplied values, and saves the object. If the update or the save fails, it
 * unlocks the table before rethrowing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Collections.Generic;
using System.Management.Automation;
using System;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    [SignalRCommand("Get", "VDISettings", typeof(GetVDISettingsProc), typeof(GetVDIProcModel))]
    public class GetVDISettingsProc : BaseProcess<GetVDIProcModel>
    {
        VDIProcessHelper VDIProcessHelper;

        public GetVDISettingsProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Passes only the type and SiteId, without the third argument of true used on the set
            // path. An unbound SiteId arrives as 0.
            return (VDISettings) VDIProcessHelper.GetGenObjSettings(typeof(VDISettings), InputModel.SiteId);
        }
    }

    public class SetVDISettingsProcModel : BaseInputModel<VDISettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicatePersistentSettings { get; set; }

        /// <summary>
        /// Has no ValidateRange attribute, because Validate checks it against the VDISettings
        /// constants instead.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint? PersistentTimeSec { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(VDISettings model)
        {
            // Only values that were supplied overwrite the model, so an unset parameter keeps the
            // stored setting.
            if (ReplicatePersistentSettings.HasValue)
                model.ReplicatePersistentSettings = ReplicatePersistentSettings.GetValueOrDefault();
            if (PersistentTimeSec.HasValue)
                model.PersistentTimeSec = PersistentTimeSec.Value;

            return true;
        }

        public override bool Validate()
        {
            // At least one of the two settings must be given, otherwise the call would change
            // nothing.
            if (!ReplicatePersistentSettings.HasValue && !PersistentTimeSec.HasValue)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            // A value passes when it equals PERS_REMOVAL_DURATION_NEVER or lies between the MIN
            // and MAX constants inclusive. The error text describes this range as 1 hour (3,600
            // seconds) to 999 days (999 × 86,400 = 86,313,600 seconds), or 0 for Never.
            if (PersistentTimeSec.HasValue 
                && PersistentTimeSec.GetValueOrDefault() != VDISettings.PERS_REMOVAL_DURATION_NEVER 
                && (PersistentTimeSec.GetValueOrDefault() < VDISettings.PERS_REMOVAL_DURATION_MIN 
                || PersistentTimeSec.GetValueOrDefault() > VDISettings.PERS_REMOVAL_DURATION_MAX))
                    throw new RASOperationException("Invalid Persistent Duration time - " +
                        "Only valid between 1 hour and 999 days in seconds or 0 for Never", 
                        RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class SetVDISettingsProc : BaseProcess<SetVDISettingsProcModel>
    {
        VDIProcessHelper VDIProcessHelper;

        public SetVDISettingsProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            VDISettings vdiGuestDefSettOut = (VDISettings)VDIProcessHelper.GetGenObjSettings(typeof(VDISettings),
                InputModel.SiteId, true);

            // Checked before the try, so a missing object raises ObjectNotFound without an unlock.
            if (vdiGuestDefSettOut == null)
                throw new RASOperationException("VDI Persistent Guest settings not found", RASErrorCategory.ObjectNotFound);

            try
            {
                InputModel.UpdateObject(vdiGuestDefSettOut);
                VDIProcessHelper.SetGenObjSettings(vdiGuestDefSettOut);
                CurrentSession.Log("VDI Persistent Guest Settings updated.", LogLevel.Verbose);
            }
            catch (RASOperationException e)
            {
                // A RASOperationException keeps its own ErrorCategory when it is wrapped. The
                // catch below turns any other exception into InvalidOperation, and both catches
                // unlock the table first.
                VDIProcessHelper.UnlockTable(vdiGuestDefSettOut);
                throw new RASOperationException("Error occured", e.ErrorCategory, e);
            }
            catch (System.Exception e)
            {
                VDIProcessHelper.UnlockTable(vdiGuestDefSettOut);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, e);
            }

            return null;
        }
    }
}
