/*
 * Adds connection-item shortcut and launch options to the common published-item set model.
 * UpdateObject runs the base update, then copies every supplied value onto the item viewed as a
 * PubConnItem, leaving omitted ones unchanged, and logs a warning when shortcut values were given
 * but the item inherits default shortcut settings.
 */
using Parameter = System.Management.Automation.ParameterAttribute;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.PublishingProc
{
    public abstract class BasePubConnItemSetProcModel : BasePubItemSetProcModel
    {
        [Parameter(Mandatory = false)]
        public bool? ReplicateShortcutSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? CreateShortcutOnDesktop { get; set; }

        [Parameter(Mandatory = false)]
        public bool? CreateShortcutInStartFolder { get; set; }

        [Parameter(Mandatory = false)]
        public bool? CreateShortcutInStartUpFolder { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string StartPath { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritShortcutDefaultSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? StartOnLogon { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ExcludePrelaunch { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;
            // The base result is ignored; the null case it reports false for is already handled
            // above.
            base.UpdateObject(model);

            // Set only by shortcut-related values; StartOnLogon, ExcludePrelaunch and the inherit
            // flag do not count.
            bool bUpdatingShortcut = false;
            // The model must be a PubConnItem, or this cast throws InvalidCastException.
            var connObj = (PubConnItem)model;

            if (StartOnLogon.HasValue) connObj.StartOnLogon = StartOnLogon.Value;

            if (ExcludePrelaunch.HasValue) connObj.ExcludePrelaunch = ExcludePrelaunch.Value;

            if (InheritShortcutDefaultSettings.HasValue) connObj.InheritShortcutDefaultSettings = InheritShortcutDefaultSettings.Value;

            // An empty StartPath is ignored like a missing one, so this path cannot clear the
            // value.
            if (!string.IsNullOrEmpty(StartPath))
            {
                connObj.StartPath = StartPath;
                bUpdatingShortcut = true;
            }

            if (ReplicateShortcutSettings.HasValue)
            {
                connObj.ReplicateShortcutSettings = ReplicateShortcutSettings.Value;
                bUpdatingShortcut = true;
            }

            if (CreateShortcutOnDesktop.HasValue)
            {
                connObj.CreateShortcutOnDesktop = CreateShortcutOnDesktop.Value;
                bUpdatingShortcut = true;
            }

            if (CreateShortcutInStartUpFolder.HasValue)
            {
                connObj.CreateShortcutInStartUpFolder = CreateShortcutInStartUpFolder.Value;
                bUpdatingShortcut = true;
            }

            if (CreateShortcutInStartFolder.HasValue)
            {
                connObj.CreateShortcutInStartFolder = CreateShortcutInStartFolder.Value;
                bUpdatingShortcut = true;
            }

            if (bUpdatingShortcut == true && connObj.InheritShortcutDefaultSettings)
                ParentProcess.GetSession().Log("Some properties are not used since their value is inherited from Published item default shortcut settings", LogLevel.Warning);

            return true;
        }
    }
}
