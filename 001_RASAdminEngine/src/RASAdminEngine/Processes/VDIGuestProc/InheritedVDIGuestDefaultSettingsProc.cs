/*
 * Extends the VDI guest default-settings model with two flags that make a target inherit the
 * default action or security settings.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public abstract class InheritedVDIGuestDefaultSettingsProc<T> : VDIGuestDefaultSettingsNoSiteProcModel<T> where T : RASSerilazableObj
    {
        [Parameter(Mandatory = false)]
        public bool? InheritDefVDIActionSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDefVDISecuritySettings { get; set; }


        /// <summary>
        /// Sets the inherit flags first, then the shared defaults. UpdateDefaults raises the warn
        /// flags, so the warning checks must come after it. Example: InheritDefVDIActionSettings
        /// true plus PerformActionAfterSec 600 stores both values and logs the action-settings
        /// warning.
        /// </summary>
        internal void UpdateInheritedDefaults(InheritedVDIGuestDefaultSettings defaultSettings)
        {
            if (InheritDefVDIActionSettings.HasValue)
                defaultSettings.InheritDefVDIActionSettings = (bool)InheritDefVDIActionSettings;

            if (InheritDefVDISecuritySettings.HasValue)
                defaultSettings.InheritDefVDISecuritySettings = (bool)InheritDefVDISecuritySettings;

            UpdateDefaults(defaultSettings);

            IRemoteSettings CurrentSession;

            ParentProcess.GetContext().GetSession(out CurrentSession);

            if (showInheritActionSettWarn && defaultSettings.InheritDefVDIActionSettings)
                CurrentSession.Log("Some properties are not used since their value is inherited from VDIGuest default action settings", LogLevel.Warning);

            if (showInheritSecuritySettWarn && defaultSettings.InheritDefVDISecuritySettings)
                CurrentSession.Log("Some properties are not used since their value is inherited from VDIGuest default security settings", LogLevel.Warning);
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, base.HasValues runs only when neither inherit flag is
        /// given. That includes its session/perform action combination check.
        /// </summary>
        protected override bool HasValues()
        {
            if (!InheritDefVDIActionSettings.HasValue && !InheritDefVDISecuritySettings.HasValue && !base.HasValues())
            {
                return false;
            }

            return true;
        }

    }
}
