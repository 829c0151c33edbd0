/*
 * Holds the optional settings a caller may give to change an image optimization configuration, and
 * UpdateObject copies them onto an existing ImageOptimization. Apart from the Force switch, every
 * property is nullable or a reference type, so a parameter that is left out stays null and leaves
 * its model field untouched. Category enable flags are written to the model itself. Detail
 * settings go into the nested category objects such as WindowsDefenderATP, NetworkPerformance,
 * CustomScript and VisualEffects.
 */
using System.Linq;
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using RASAdminEngine.Core.Parsing;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    /// <summary>
    /// Each property is named after the field it sets on the model or on one of its category
    /// objects. Adding a setting therefore means adding a property here and a matching guarded
    /// assignment in UpdateObject.
    /// </summary>
    public class SetImageOptimizationProcModel : BaseSetImageOptimizationProcModel
    {
        #region General

        /// <summary>
        /// These category switches go to top-level fields of the model. Passing false turns a
        /// category off, while leaving the parameter out keeps the stored state.
        /// </summary>
        [Parameter(Mandatory = false)] public bool? EnableOptimization { get; set; }

        /// <summary>
        /// Any OptimizationTypeEnum value is written as given, with no check against
        /// EnableOptimization.
        /// </summary>
        [Parameter(Mandatory = false)] public OptimizationTypeEnum? OptimizationType { get; set; }

        #endregion

        #region Windows Defender ATP

        [Parameter(Mandatory = false)] public bool? WindowsDefenderATPEnabled { get; set; }

        #endregion

        #region Windows Components

        [Parameter(Mandatory = false)] public bool? WindowsComponentsEnabled { get; set; }

        #endregion

        #region Windows Services

        [Parameter(Mandatory = false)] public bool? WindowsServicesEnabled { get; set; }

        #endregion

        #region Windows Scheduled Tasks

        [Parameter(Mandatory = false)] public bool? WindowsScheduledTasksEnabled { get; set; }

        #endregion

        #region Windows Advanced Options

        [Parameter(Mandatory = false)] public bool? WindowsAdvancedOptionsEnabled { get; set; }

        #endregion

        #region Network Performance

        [Parameter(Mandatory = false)] public bool? NetworkPerformanceEnabled { get; set; }

        #endregion

        #region Registry

        [Parameter(Mandatory = false)] public bool? RegistryEnabled { get; set; }

        #endregion

        #region Visual Effects

        [Parameter(Mandatory = false)] public bool? VisualEffectsEnabled { get; set; }

        #endregion

        #region Disk Cleanup

        [Parameter(Mandatory = false)] public bool? DiskCleanupEnabled { get; set; }

        #endregion

        #region Custom Script

        [Parameter(Mandatory = false)] public bool? CustomScriptEnabled { get; set; }

        #endregion

        #region Windows Defender ATP

        /// <summary>
        /// Detail settings for each category are applied to the nested objects whether or not that
        /// category's enable switch above is passed or true.
        /// </summary>
        [Parameter(Mandatory = false)] public WindowsDefenderATPEnable? WinDefATPTurnOffOn { get; set; }

        [Parameter(Mandatory = false)] public bool? DisableRealTimeProtection { get; set; }

        /// <summary>
        /// Null leaves the model's list alone, but an empty array replaces it with an empty list.
        /// Passing an empty array is how these exclusions are cleared.
        /// </summary>
        [Parameter(Mandatory = false)] public string[] ExcludeFolders { get; set; }

        [Parameter(Mandatory = false)] public string[] ExcludeProcesses { get; set; }

        [Parameter(Mandatory = false)] public string[] ExcludeExtension { get; set; }

        #endregion

        #region Windows Advanced Options

        /// <summary>
        /// Length is capped at 255 when bound. An empty string passes validation, but UpdateObject
        /// ignores it like an omitted value, so this text cannot be blanked through this parameter.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string PartialStartLayoutContent { get; set; }

        [Parameter(Mandatory = false)] public bool? Hibernate { get; set; }

        [Parameter(Mandatory = false)] public bool? TeleCollection { get; set; }

        [Parameter(Mandatory = false)] public bool? SystemRestore { get; set; }

        [Parameter(Mandatory = false)] public bool? AdditionalErrorReport { get; set; }

        [Parameter(Mandatory = false)] public bool? Tiles { get; set; }

        [Parameter(Mandatory = false)] public bool? Cortana { get; set; }

        [Parameter(Mandatory = false)] public bool? MicrosoftConsumerExperience { get; set; }

        [Parameter(Mandatory = false)] public bool? WindowsTips { get; set; }

        [Parameter(Mandatory = false)] public bool? CommonProgramGroups { get; set; }

        [Parameter(Mandatory = false)] public bool? PartialStartMenu { get; set; }

        #endregion

        #region Network Performance

        /// <summary>
        /// When PowerShell binds these, values outside each range are rejected before UpdateObject
        /// runs. For example, DirCacheMax 5000 fails, 4096 is accepted and 0 fails.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 4096)]
        public uint? DirCacheMax { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 1023)]
        public uint? DormantFileLimit { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65536)]
        public uint? FileNotFoundCache { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65536)]
        public uint? FileInfoCache { get; set; }

        [Parameter(Mandatory = false)] public bool? FileInfoCacheEnable { get; set; }

        [Parameter(Mandatory = false)] public bool? DirectoryCacheEnable { get; set; }

        [Parameter(Mandatory = false)] public bool? FileNotFoundCacheEnable { get; set; }

        [Parameter(Mandatory = false)] public bool? DormantFileLimitEnable { get; set; }

        [Parameter(Mandatory = false)] public bool? DisableTCP { get; set; }

        [Parameter(Mandatory = false)] public bool? DisableIPv6CompEnable { get; set; }

        [Parameter(Mandatory = false)] public bool? DisableIPv6ToIPv4 { get; set; }

        [Parameter(Mandatory = false)] public bool? DisableIsaTap { get; set; }

        #endregion

        #region Custom Script

        /// <summary>
        /// As with the other strings in this model, empty values are skipped by UpdateObject. An
        /// existing command, its arguments, start directory or user can be replaced but not blanked
        /// here.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Arguments { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Command { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string InitDir { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string User { get; set; }

        /// <summary>
        /// ValidatePassword runs at binding, and SecureStringConverter governs how Newtonsoft.Json
        /// reads and writes this SecureString. UpdateObject never assigns the value to a field
        /// directly but hands it to the model's SetPassword.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }

        #endregion

        #region Disk Cleanup

        [Parameter(Mandatory = false)] public bool? CleanupWinSxSFolder { get; set; }

        [Parameter(Mandatory = false)] public bool? CleanupSystemFiles { get; set; }

        [Parameter(Mandatory = false)] public bool? CleanupTemporaryFileLogs { get; set; }

        [Parameter(Mandatory = false)] public bool? RemoveOneDrive { get; set; }

        [Parameter(Mandatory = false)] public bool? DeleteUserProfiles { get; set; }

        #endregion

        #region Visual Effects

        /// <summary>
        /// The enum choice and the single effect flags below are stored side by side on
        /// VisualEffects.
        /// </summary>
        [Parameter(Mandatory = false)] public VisualEffectsType? VisualEffectsTypes { get; set; }

        [Parameter(Mandatory = false)] public bool? AnimateControlSelectElements { get; set; }

        [Parameter(Mandatory = false)] public bool? AnimateWindowsWhenMinimizingMaximizing { get; set; }

        [Parameter(Mandatory = false)] public bool? AnimateTaskbar { get; set; }

        [Parameter(Mandatory = false)] public bool? EnablePeek { get; set; }

        [Parameter(Mandatory = false)] public bool? FadeSlideMenus { get; set; }

        [Parameter(Mandatory = false)] public bool? FadeSlideToolTips { get; set; }

        [Parameter(Mandatory = false)] public bool? FadeOutMenuItems { get; set; }

        [Parameter(Mandatory = false)] public bool? SaveTaskbarThumbnail { get; set; }

        [Parameter(Mandatory = false)] public bool? ShowShadowUnderMouse { get; set; }

        [Parameter(Mandatory = false)] public bool? ShadowUnderWindows { get; set; }

        [Parameter(Mandatory = false)] public bool? ThumbnailsInsteadOfIcons { get; set; }

        [Parameter(Mandatory = false)] public bool? ShowTranslucentSelection { get; set; }

        [Parameter(Mandatory = false)] public bool? ShowWindowsContentWhilstDragging { get; set; }

        [Parameter(Mandatory = false)] public bool? SlideOpenComboBoxes { get; set; }

        [Parameter(Mandatory = false)] public bool? SmoothEdgesScreenFonts { get; set; }

        [Parameter(Mandatory = false)] public bool? SmoothScrollListBoxes { get; set; }

        [Parameter(Mandatory = false)] public bool? DropShadowsIcon { get; set; }

        #endregion

        #region UWP APPs

        /// <summary>
        /// These three have no Parameter attribute, so PowerShell never binds them from the command
        /// line; they are set only by direct assignment. UpdateObject applies them only if the
        /// model already has a UWPApps object.
        /// </summary>
        public string[] AllExcept { get; set; }
        public string[] FollowingPkgs { get; set; }
        public RemoveType? RemoveType { get; set; }

        #endregion

        #region Force Parameter

        /// <summary>
        /// SwitchParameterConverter governs how Newtonsoft.Json reads and writes the switch. When
        /// the switch is set, UpdateObject raises the model's Force value by one rather than
        /// assigning it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Force { get; set; }

        #endregion

        /// <summary>
        /// Copies each supplied setting onto model and returns true; returns false only when model
        /// is null, and then nothing is changed. Category objects other than UWPApps are used
        /// without a null check, so the model must have them populated. Assignments run in the
        /// order written, so an exception partway leaves the earlier fields already changed.
        /// </summary>
        public override bool UpdateObject(ImageOptimization model)
        {
            if (model == null)
                return false;

            #region General

            // HasValue guarantees a value, so the GetValueOrDefault fallback to the current field
            // is never used and the pattern amounts to assigning Value. For example,
            // EnableOptimization = false stores false, while null skips the line.
            if (EnableOptimization.HasValue)
                model.EnableOptimization = EnableOptimization.GetValueOrDefault(model.EnableOptimization);

            if (OptimizationType.HasValue)
                model.OptimizationType = OptimizationType.GetValueOrDefault(model.OptimizationType);

            #endregion

            #region Windows Defender ATP

            if (WindowsDefenderATPEnabled.HasValue)
                model.WindowsDefenderATPEnabled =
                    WindowsDefenderATPEnabled.GetValueOrDefault(model.WindowsDefenderATPEnabled);

            #endregion

            #region Windows Components

            if (WindowsComponentsEnabled.HasValue)
                model.WindowsComponentsEnabled = WindowsComponentsEnabled.GetValueOrDefault(model.WindowsComponentsEnabled);

            #endregion

            #region Windows Services

            if (WindowsServicesEnabled.HasValue)
                model.WindowsServicesEnabled = WindowsServicesEnabled.GetValueOrDefault(model.WindowsServicesEnabled);

            #endregion

            #region Windows Scheduled Tasks

            if (WindowsScheduledTasksEnabled.HasValue)
                model.WindowsScheduledTasksEnabled =
                    WindowsScheduledTasksEnabled.GetValueOrDefault(model.WindowsScheduledTasksEnabled);

            #endregion

            #region Windows Advanced Options

            if (WindowsAdvancedOptionsEnabled.HasValue)
                model.WindowsAdvancedOptionsEnabled =
                    WindowsAdvancedOptionsEnabled.GetValueOrDefault(model.WindowsAdvancedOptionsEnabled);

            #endregion

            #region Network Performance

            if (NetworkPerformanceEnabled.HasValue)
                model.NetworkPerformanceEnabled =
                    NetworkPerformanceEnabled.GetValueOrDefault(model.NetworkPerformanceEnabled);

            #endregion

            #region Registry

            if (RegistryEnabled.HasValue)
                model.RegistryEnabled = RegistryEnabled.GetValueOrDefault(model.RegistryEnabled);

            #endregion

            #region Visual Effects

            if (VisualEffectsEnabled.HasValue)
                model.VisualEffectsEnabled = VisualEffectsEnabled.GetValueOrDefault(model.VisualEffectsEnabled);

            #endregion

            #region Disk Cleanup

            if (DiskCleanupEnabled.HasValue)
                model.DiskCleanupEnabled = DiskCleanupEnabled.GetValueOrDefault(model.DiskCleanupEnabled);

            #endregion

            #region Custom Script

            if (CustomScriptEnabled.HasValue)
                model.CustomScriptEnabled = CustomScriptEnabled.GetValueOrDefault(model.CustomScriptEnabled);

            #endregion

            #region Windows Defender ATP

            // Detail values are written through model.WindowsDefenderATP. The
            // WindowsDefenderATPEnabled switch handled above has no bearing on whether they apply.
            if (WinDefATPTurnOffOn.HasValue)
                model.WindowsDefenderATP.WinDefATPTurnOffOn =
                    WinDefATPTurnOffOn.GetValueOrDefault(model.WindowsDefenderATP.WinDefATPTurnOffOn);

            if (DisableRealTimeProtection.HasValue)
                model.WindowsDefenderATP.DisableRealTimeProtection =
                    DisableRealTimeProtection.GetValueOrDefault(model.WindowsDefenderATP.DisableRealTimeProtection);

            // ToList builds a new list from the array, so later changes to the parameter array do
            // not reach the model.
            if (ExcludeFolders != null)
                model.WindowsDefenderATP.ExcludeFolders = ExcludeFolders.ToList();

            if (ExcludeProcesses != null)
                model.WindowsDefenderATP.ExcludeProcesses = ExcludeProcesses.ToList();

            if (ExcludeExtension != null)
                model.WindowsDefenderATP.ExcludeExtension = ExcludeExtension.ToList();

            #endregion

            #region Windows Advanced Options

            // Strings are guarded with IsNullOrEmpty rather than a null check, so both null and ""
            // leave the stored layout content as it is.
            if (!string.IsNullOrEmpty(PartialStartLayoutContent))
                model.WindowsAdvancedOptions.PartialStartLayoutContent = PartialStartLayoutContent;

            if (Hibernate.HasValue)
                model.WindowsAdvancedOptions.Hibernate =
                    Hibernate.GetValueOrDefault(model.WindowsAdvancedOptions.Hibernate);

            if (TeleCollection.HasValue)
                model.WindowsAdvancedOptions.TeleCollection =
                    TeleCollection.GetValueOrDefault(model.WindowsAdvancedOptions.TeleCollection);

            if (SystemRestore.HasValue)
                model.WindowsAdvancedOptions.SystemRestore =
                    SystemRestore.GetValueOrDefault(model.WindowsAdvancedOptions.SystemRestore);

            if (AdditionalErrorReport.HasValue)
                model.WindowsAdvancedOptions.AdditionalErrorReport =
                    AdditionalErrorReport.GetValueOrDefault(model.WindowsAdvancedOptions.AdditionalErrorReport);

            if (Tiles.HasValue)
                model.WindowsAdvancedOptions.Tiles = Tiles.GetValueOrDefault(model.WindowsAdvancedOptions.Tiles);

            if (Cortana.HasValue)
                model.WindowsAdvancedOptions.Cortana = Cortana.GetValueOrDefault(model.WindowsAdvancedOptions.Cortana);

            if (MicrosoftConsumerExperience.HasValue)
                model.WindowsAdvancedOptions.MicrosoftConsumerExperience = MicrosoftConsumerExperience.GetValueOrDefault(
                    model.WindowsAdvancedOptions.MicrosoftConsumerExperience);

            if (WindowsTips.HasValue)
                model.WindowsAdvancedOptions.WindowsTips =
                    WindowsTips.GetValueOrDefault(model.WindowsAdvancedOptions.WindowsTips);

            if (CommonProgramGroups.HasValue)
                model.WindowsAdvancedOptions.CommonProgramGroups =
                    CommonProgramGroups.GetValueOrDefault(model.WindowsAdvancedOptions.CommonProgramGroups);

            if (PartialStartMenu.HasValue)
                model.WindowsAdvancedOptions.PartialStartMenu =
                    PartialStartMenu.GetValueOrDefault(model.WindowsAdvancedOptions.PartialStartMenu);

            #endregion

            #region Network Performance

            // UpdateObject copies the number as given. The 1..4096 limit comes only from
            // ValidateRange when PowerShell binds the parameter.
            if (DirCacheMax.HasValue)
                model.NetworkPerformance.DirCacheMax = DirCacheMax.GetValueOrDefault(model.NetworkPerformance.DirCacheMax);

            if (DormantFileLimit.HasValue)
                model.NetworkPerformance.DormantFileLimit =
                    DormantFileLimit.GetValueOrDefault(model.NetworkPerformance.DormantFileLimit);

            if (FileNotFoundCache.HasValue)
                model.NetworkPerformance.FileNotFoundCache =
                    FileNotFoundCache.GetValueOrDefault(model.NetworkPerformance.FileNotFoundCache);

            if (FileInfoCache.HasValue)
                model.NetworkPerformance.FileInfoCache = FileInfoCache.GetValueOrDefault(model.NetworkPerformance.FileInfoCache);

            // Enable flags are written independently of the sizes above, so a cache size can be
            // stored while its flag stays false.
            if (FileInfoCacheEnable.HasValue)
                model.NetworkPerformance.FileInfoCacheEnable =
                    FileInfoCacheEnable.GetValueOrDefault(model.NetworkPerformance.FileInfoCacheEnable);

            if (DirectoryCacheEnable.HasValue)
                model.NetworkPerformance.DirectoryCacheEnable =
                    DirectoryCacheEnable.GetValueOrDefault(model.NetworkPerformance.DirectoryCacheEnable);

            if (FileNotFoundCacheEnable.HasValue)
                model.NetworkPerformance.FileNotFoundCacheEnable =
                    FileNotFoundCacheEnable.GetValueOrDefault(model.NetworkPerformance.FileNotFoundCacheEnable);

            if (DormantFileLimitEnable.HasValue)
                model.NetworkPerformance.DormantFileLimitEnable = DormantFileLimitEnable.GetValueOrDefault(
                    model.NetworkPerformance.DormantFileLimitEnable);

            if (DisableTCP.HasValue)
                model.NetworkPerformance.DisableTCP = DisableTCP.GetValueOrDefault(model.NetworkPerformance.DisableTCP);

            if (DisableIPv6CompEnable.HasValue)
                model.NetworkPerformance.DisableIPv6CompEnable =
                    DisableIPv6CompEnable.GetValueOrDefault(model.NetworkPerformance.DisableIPv6CompEnable);

            if (DisableIPv6ToIPv4.HasValue)
                model.NetworkPerformance.DisableIPv6ToIPv4 =
                    DisableIPv6ToIPv4.GetValueOrDefault(model.NetworkPerformance.DisableIPv6ToIPv4);

            if (DisableIsaTap.HasValue)
                model.NetworkPerformance.DisableIsaTap =
                    DisableIsaTap.GetValueOrDefault(model.NetworkPerformance.DisableIsaTap);

            #endregion

            #region Custom Script

            // Each script field is replaced only by a non-empty value, and the order within this
            // block does not matter.
            if (!string.IsNullOrEmpty(Arguments))
                model.CustomScript.Arguments = Arguments;

            if (!string.IsNullOrEmpty(Command))
                model.CustomScript.Command = Command;

            if (!string.IsNullOrEmpty(InitDir))
                model.CustomScript.InitDir = InitDir;

            if (!string.IsNullOrEmpty(User))
                model.CustomScript.User = User;

            // The session comes from ParentProcess, so ParentProcess must be set before
            // UpdateObject runs whenever a password is supplied. The call is skipped when Password
            // is null.
            if (Password != null)
            {
                model.CustomScript.SetPassword(ParentProcess.GetSession(), Password);
            }

            #endregion

            #region Disk Cleanup

            // Disk cleanup options follow the same rule: each value that is passed overwrites its
            // field on model.DiskCleanup.
            if (CleanupWinSxSFolder.HasValue)
                model.DiskCleanup.CleanupWinSxSFolder =
                    CleanupWinSxSFolder.GetValueOrDefault(model.DiskCleanup.CleanupWinSxSFolder);

            if (CleanupSystemFiles.HasValue)
                model.DiskCleanup.CleanupSystemFiles =
                    CleanupSystemFiles.GetValueOrDefault(model.DiskCleanup.CleanupSystemFiles);

            if (CleanupTemporaryFileLogs.HasValue)
                model.DiskCleanup.CleanupTemporaryFileLogs =
                    CleanupTemporaryFileLogs.GetValueOrDefault(model.DiskCleanup.CleanupTemporaryFileLogs);

            if (RemoveOneDrive.HasValue)
                model.DiskCleanup.RemoveOneDrive = RemoveOneDrive.GetValueOrDefault(model.DiskCleanup.RemoveOneDrive);

            if (DeleteUserProfiles.HasValue)
                model.DiskCleanup.DeleteUserProfiles =
                    DeleteUserProfiles.GetValueOrDefault(model.DiskCleanup.DeleteUserProfiles);

            #endregion

            #region Visual Effects

            // VisualEffectsTypes and the single effect flags are written independently. Passing
            // both stores both, with no check that they agree.
            if (VisualEffectsTypes.HasValue)
                model.VisualEffects.VisualEffectsTypes = VisualEffectsTypes.GetValueOrDefault(model.VisualEffects.VisualEffectsTypes);

            if (AnimateControlSelectElements.HasValue)
                model.VisualEffects.AnimateControlSelectElements = AnimateControlSelectElements.GetValueOrDefault(
                    model.VisualEffects.AnimateControlSelectElements);

            if (AnimateWindowsWhenMinimizingMaximizing.HasValue)
                model.VisualEffects.AnimateWindowsWhenMinimizingMaximizing = AnimateWindowsWhenMinimizingMaximizing.GetValueOrDefault(
                    model.VisualEffects.AnimateWindowsWhenMinimizingMaximizing);

            if (AnimateTaskbar.HasValue)
                model.VisualEffects.AnimateTaskbar = AnimateTaskbar.GetValueOrDefault(model.VisualEffects.AnimateTaskbar);

            if (EnablePeek.HasValue)
                model.VisualEffects.EnablePeek = EnablePeek.GetValueOrDefault(model.VisualEffects.EnablePeek);

            if (FadeSlideMenus.HasValue)
                model.VisualEffects.FadeSlideMenus = FadeSlideMenus.GetValueOrDefault(model.VisualEffects.FadeSlideMenus);

            if (FadeSlideToolTips.HasValue)
                model.VisualEffects.FadeSlideToolTips = FadeSlideToolTips.GetValueOrDefault(model.VisualEffects.FadeSlideToolTips);

            if (FadeOutMenuItems.HasValue)
                model.VisualEffects.FadeOutMenuItems = FadeOutMenuItems.GetValueOrDefault(model.VisualEffects.FadeOutMenuItems);

            if (SaveTaskbarThumbnail.HasValue)
                model.VisualEffects.SaveTaskbarThumbnail = SaveTaskbarThumbnail.GetValueOrDefault(model.VisualEffects.SaveTaskbarThumbnail);

            if (ShowShadowUnderMouse.HasValue)
                model.VisualEffects.ShowShadowUnderMouse = ShowShadowUnderMouse.GetValueOrDefault(model.VisualEffects.ShowShadowUnderMouse);

            if (ShadowUnderWindows.HasValue)
                model.VisualEffects.ShadowUnderWindows = ShadowUnderWindows.GetValueOrDefault(model.VisualEffects.ShadowUnderWindows);

            if (ThumbnailsInsteadOfIcons.HasValue)
                model.VisualEffects.ThumbnailsInsteadOfIcons = ThumbnailsInsteadOfIcons.GetValueOrDefault(model.VisualEffects.ThumbnailsInsteadOfIcons);

            if (ShowTranslucentSelection.HasValue)
                model.VisualEffects.ShowTranslucentSelection = ShowTranslucentSelection.GetValueOrDefault(model.VisualEffects.ShowTranslucentSelection);

            if (ShowWindowsContentWhilstDragging.HasValue)
                model.VisualEffects.ShowWindowsContentWhilstDragging = ShowWindowsContentWhilstDragging.GetValueOrDefault(model.VisualEffects.ShowWindowsContentWhilstDragging);

            if (SlideOpenComboBoxes.HasValue)
                model.VisualEffects.SlideOpenComboBoxes = SlideOpenComboBoxes.GetValueOrDefault(model.VisualEffects.SlideOpenComboBoxes);

            if (SmoothEdgesScreenFonts.HasValue)
                model.VisualEffects.SmoothEdgesScreenFonts = SmoothEdgesScreenFonts.GetValueOrDefault(model.VisualEffects.SmoothEdgesScreenFonts);

            if (SmoothScrollListBoxes.HasValue)
                model.VisualEffects.SmoothScrollListBoxes = SmoothScrollListBoxes.GetValueOrDefault(model.VisualEffects.SmoothScrollListBoxes);

            if (DropShadowsIcon.HasValue)
                model.VisualEffects.DropShadowsIcon = DropShadowsIcon.GetValueOrDefault(model.VisualEffects.DropShadowsIcon);

            #endregion

            #region UWP APPs

            // This is the one category that is null-checked. If the model has no UWPApps object,
            // the three UWP values are dropped and no object is created.
            if (model.UWPApps != null)
            {
                if (AllExcept != null)
                    model.UWPApps.AllExcept = AllExcept.ToList();

                if (FollowingPkgs != null)
                    model.UWPApps.FollowingPkgs = FollowingPkgs.ToList();

                // There is no HasValue guard here, but GetValueOrDefault returns the stored
                // RemoveType when the property is null, so the result matches the guarded pattern
                // used elsewhere.
                model.UWPApps.RemoveType = RemoveType.GetValueOrDefault(model.UWPApps.RemoveType);
            }

            #endregion

            // SwitchParameter converts to bool, which is true only when Force was given. The model
            // value is incremented, not set: a stored 0 becomes 1, and a second call with Force
            // makes it 2.
            if (Force)
                model.Force++;

            // True is returned whenever a model was given, even if no parameter was supplied and
            // nothing changed.
            return true;
        }
    }
}
