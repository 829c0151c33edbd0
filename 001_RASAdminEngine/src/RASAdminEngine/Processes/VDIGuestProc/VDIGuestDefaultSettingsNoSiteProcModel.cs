/*
 * Base input model for VDI guest default settings without a site. It holds optional session and
 * security values and copies the supplied ones onto a settings object. Two flags record whether
 * any action or security value was set. Validate goes through HasValues, which rejects a call with
 * no values, and a Disconnect session action paired with Unassign, Recreate or Delete.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public abstract class VDIGuestDefaultSettingsNoSiteProcModel<T> : BaseInputModel<T> where T : RASSerilazableObj
    {
        /// <summary>
        /// Both seconds values accept 0 through 2592000; the aliases let callers use the names
        /// without the Sec suffix.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 2592000)]
        [Alias("SessionResetTimeout")]
        public UInt32? SessionResetTimeoutSec { get; set; }

        [Parameter(Mandatory = false)]
        public SessionAction? SessionAction { get; set; }

        [Parameter(Mandatory = false)]
        public PerformAction? PerformAction { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(0, 2592000)]
        [Alias("PerformActionAfter")]
        public UInt32? PerformActionAfterSec { get; set; }

        [Parameter(Mandatory = false)]
        public bool? IsUsersGrantedRDPermissions { get; set; }

        [Parameter(Mandatory = false)]
        public UserGroupTypes? GroupType { get; set; }

        /// <summary>
        /// Set to true by UpdateDefaults when an action value (the first four) or a security value
        /// (the last two) is copied. Subclasses read them to warn about values that inheritance
        /// overrides.
        /// </summary>
        protected bool showInheritActionSettWarn = false;
        protected bool showInheritSecuritySettWarn = false;

        /// <summary>
        /// Copies only supplied values, so with PerformAction = Delete alone, only PerformAction
        /// changes and only showInheritActionSettWarn becomes true.
        /// </summary>
        internal void UpdateDefaults(VDIGuestDefaultSettingsNoSite defaultSettings)
        {
            if (SessionResetTimeoutSec.HasValue)
            {
                defaultSettings.SessionResetTimeoutSec = (uint)SessionResetTimeoutSec.GetValueOrDefault();
                showInheritActionSettWarn = true;
            }

            if (SessionAction.HasValue)
            {
                defaultSettings.SessionAction = (SessionAction)SessionAction;
                showInheritActionSettWarn = true;
            }

            if (PerformAction.HasValue)
            {
                defaultSettings.PerformAction = (PerformAction)PerformAction;
                showInheritActionSettWarn = true;
            }

            if (PerformActionAfterSec.HasValue)
            {
                defaultSettings.PerformActionAfterSec = (uint)PerformActionAfterSec.GetValueOrDefault();
                showInheritActionSettWarn = true;
            }

            if (IsUsersGrantedRDPermissions.HasValue)
            {
                defaultSettings.IsUsersGrantedRDPermissions = (bool)IsUsersGrantedRDPermissions;
                showInheritSecuritySettWarn = true;
            }

            if (GroupType.HasValue)
            {
                defaultSettings.GroupType = (UserGroupTypes)GroupType;
                showInheritSecuritySettWarn = true;
            }
        }

        protected virtual bool HasValues()
        {
            if (!SessionResetTimeoutSec.HasValue &&
                SessionAction == null &&
                PerformAction == null &&
                !PerformActionAfterSec.HasValue &&
                !IsUsersGrantedRDPermissions.HasValue &&
                !GroupType.HasValue)
                return false;

            // Example: SessionAction Disconnect with PerformAction Delete throws "Invalid perform
            // action 'Delete' for specified session action 'Disconnect'". Other combinations,
            // including either value missing, pass.
            if (SessionAction == Core.SessionAction.Disconnect &&
               (PerformAction == Core.PerformAction.Unassign ||
                PerformAction == Core.PerformAction.Recreate ||
                PerformAction == Core.PerformAction.Delete))
            {
                //Invalid action combination
                throw new RASOperationException("Invalid perform action '" + PerformAction.ToString()
                    + "' for specified session action '" + SessionAction.ToString() + "'", RASErrorCategory.InvalidOperation);
            }

            return true;

        }

        /// <summary>
        /// Any failure surfaces as a RASOperationException with category InvalidOperation.
        /// </summary>
        public override bool Validate()
        {
            if (!HasValues())
                throw new RASOperationException("Missing parameters.", RASErrorCategory.InvalidOperation);

            return true;
        }

    }
}
