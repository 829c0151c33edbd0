/*
 * Changes FSLogix settings in place. Every parameter is nullable and starts null, and UpdateObject
 * merges each one as value ?? current (strings use a null or empty test), so only supplied values
 * change anything. The inherited ProfileContainer, OfficeContainer and GeneralSettings switches,
 * checked in that order, choose the target: either the selected container's basic, advanced and
 * cloud cache settings, or model.GeneralSettings. Parameter-set attributes tie each property to
 * the Profile, Office or General sets. Most toggles come as a Use flag plus a value, and the two
 * are merged independently.
 */
using System.Linq;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASAdminEngine.Core.OutputModels.UserProfile.FSLogix;
using static RASAdminEngine.Core.ResourceName;
using System.Management.Automation;

namespace RASAdminEngine.Processes.FSLogixProc
{
    using RASAdminEngine.Core.Attributes;

    public class SetFSLogixProcModel : BaseSetFSLogixProcModel
    {
        #region Profile Container Properties
        /// <summary>
        /// Written to the profile container's Enabled only in the ProfileContainer branch of
        /// UpdateObject; null keeps the stored flag. It is listed only in the four Profile
        /// parameter sets.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? ProfileContainerEnabled { get; set; } = null;
        #endregion

        #region Office Container Properties
        /// <summary>
        /// Written to the office container's Enabled only in the OfficeContainer branch. It is
        /// therefore ignored when ProfileContainer is also set, because that switch is checked
        /// first.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? OfficeContainerEnabled { get; set; } = null;
        #endregion

        #region Profile & Office Container Properties
        /// <summary>
        /// Listed in both Profile and Office sets and written to whichever container the switch
        /// selected. Null leaves that container's LocationType as it is, and the GeneralSettings
        /// path never reads it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public LocationType? LocationType { get; set; } = null;

        /// <summary>
        /// Replaces the selected container's whole VHD list instead of merging. Passing two
        /// locations leaves exactly those two, and an empty array leaves an empty list. Null keeps
        /// the list; AddFSLogixVHDLocationProcModel appends single entries instead.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public string[] VHDLocations { get; set; } = null;

        /// <summary>
        /// Follows the same replace-or-keep rule for the CCD list. ToList builds a new List from
        /// the array, so later changes to the caller's array do not reach the settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public string[] CCDLocations { get; set; } = null;

        /// <summary>
        /// Nullable enum merged into the selected container's ProfileDiskFormat in the basic block
        /// shared by profile and office. Omitting it keeps the stored format.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public ProfileDiskFormat? ProfileDiskFormat { get; set; } = null;

        /// <summary>
        /// Nullable enum for the selected container's AllocationType, merged in the same basic
        /// block. Omitting it keeps the stored value.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public AllocationType? AllocationType { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 9999 and is merged into the selected container's DefaultSize. A
        /// supplied 500 replaces the stored size; omitting it keeps the size.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(1, 9999)]
        public uint? DefaultSize { get; set; } = null;

        /// <summary>
        /// Profile sets only. It is written to model.ProfileContainer in the ProfileContainer
        /// branch and has no effect under the other switches.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? CustomizeProfileFolders { get; set; } = null;

        /// <summary>
        /// Profile-only enum merged right after CustomizeProfileFolders onto the same
        /// ProfileContainerSettings object. Null keeps the stored value.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public ExcludeCommonFolders? ExcludeCommonFolders { get; set; } = null;

        /// <summary>
        /// First of the Use flag and value pairs shared by both containers; they are written to the
        /// selected container's AdvancedSettings. Flag and value merge independently: true here
        /// with LockedRetryCount omitted turns the flag on and keeps the stored count.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseLockedRetryCount { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 12. Supplying it without UseLockedRetryCount stores the number
        /// but leaves the flag as it was.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(1, 12)]
        public uint? LockedRetryCount { get; set; } = null;

        /// <summary>
        /// Use flag for the locked retry interval, merged into the selected container's advanced
        /// settings. Null keeps the stored flag.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseLockedRetryInterval { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 12 and follows the same merge rule as LockedRetryCount. For
        /// example, 5 replaces a stored 10, while an omitted value keeps 10.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(1, 12)]
        public uint? LockedRetryInterval { get; set; } = null;

        /// <summary>
        /// Use flag paired with AccessNetworkAsComputerObject in the shared advanced block. It
        /// applies to profile or office, never to a GeneralSettings call.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseAccessNetworkAsComputerObject { get; set; } = null;

        /// <summary>
        /// Nullable EnableState. As with every EnableState here, null means the value was not
        /// supplied, not a further state, and the stored value stays.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? AccessNetworkAsComputerObject { get; set; } = null;

        /// <summary>
        /// Declares a length of 0 to 255. UpdateObject tests only for null, so a zero-length string
        /// is stored and replaces the existing descriptor, unlike the path fields that skip empty
        /// strings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateLength(0, 255)]
        public string AttachVHDSDDL { get; set; } = null;

        /// <summary>
        /// Use flag paired with AttachVHDSDDL. Setting it to false changes only the flag; the
        /// stored descriptor text remains.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseAttachVHDSDDL { get; set; } = null;

        /// <summary>
        /// Applied only when non-empty, so an empty string cannot clear a stored path. Only its Use
        /// flag can be switched off.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateLength]
        public string DiffDiskParentFolderPath { get; set; } = null;

        /// <summary>
        /// Use flag for the parent folder path. It is merged even when the path itself is omitted.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseDiffDiskParentFolderPath { get; set; } = null;

        /// <summary>
        /// Use flag for FlipFlopProfileDirectoryName in the selected container's advanced settings.
        /// Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseFlipFlopProfileDirectoryName { get; set; } = null;

        /// <summary>
        /// EnableState merged with ?? into the shared advanced settings. Omitting it keeps the
        /// stored state.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? FlipFlopProfileDirectoryName { get; set; } = null;

        /// <summary>
        /// Use flag for NoProfileContainingFolder. It reaches either container through the
        /// ContainerAdvancedSettings reference chosen by the switch branch.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseNoProfileContainingFolder { get; set; } = null;

        /// <summary>
        /// EnableState written to the selected container's advanced settings. An omitted value
        /// leaves the current one.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? NoProfileContainingFolder { get; set; } = null;

        /// <summary>
        /// Although named for Outlook, this pair sits in the shared advanced block, so it applies
        /// to the profile container as well as the office one.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseOutlookCachedMode { get; set; } = null;

        /// <summary>
        /// EnableState written with the same ?? merge. It is ignored entirely when only the
        /// GeneralSettings switch is set.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? OutlookCachedMode { get; set; } = null;

        /// <summary>
        /// Use flag for PreventLoginWithFailure on the selected container. Null keeps the stored
        /// flag.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UsePreventLoginWithFailure { get; set; } = null;

        /// <summary>
        /// EnableState value. Setting it does not change its Use flag, which must be passed
        /// separately.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? PreventLoginWithFailure { get; set; } = null;

        /// <summary>
        /// Use flag for PreventLoginWithTempProfile, merged into the shared advanced settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UsePreventLoginWithTempProfile { get; set; } = null;

        /// <summary>
        /// EnableState for the temp-profile case, merged independently of its Use flag.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? PreventLoginWithTempProfile { get; set; } = null;

        /// <summary>
        /// Use flag for ReAttachRetryCount in the selected container's advanced settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseReAttachRetryCount { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 60, wider than the 1 to 12 declared for the locked retry values
        /// and the reattach interval.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(1, 60)]
        public uint? ReAttachRetryCount { get; set; } = null;

        /// <summary>
        /// Use flag for ReAttachIntervalSeconds. Null keeps the stored flag.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseReAttachIntervalSeconds { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 12 and is merged with ?? like the other counts in the shared
        /// block.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(1, 12)]
        public uint? ReAttachIntervalSeconds { get; set; } = null;

        /// <summary>
        /// Use flag for RemoveOrphanedOSTFilesOnLogoff, shared by profile and office containers.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseRemoveOrphanedOSTFilesOnLogoff { get; set; } = null;

        /// <summary>
        /// EnableState merged into the selected container's advanced settings. Omitted keeps the
        /// stored state.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? RemoveOrphanedOSTFilesOnLogoff { get; set; } = null;

        /// <summary>
        /// Use flag for RoamSearch in the shared advanced block.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseRoamSearch { get; set; } = null;

        /// <summary>
        /// The property shares its enum type's name, so inside this class an unqualified RoamSearch
        /// resolves to the property, as in UpdateObject's merge.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public RoamSearch? RoamSearch { get; set; } = null;

        /// <summary>
        /// Use flag for SIDDirNameMatch. It is merged even when the string is not given.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseSIDDirNameMatch { get; set; } = null;

        /// <summary>
        /// Written only when non-empty. An empty string keeps the stored text, which only
        /// UseSIDDirNameMatch can turn off.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateLength]
        public string SIDDirNameMatch { get; set; } = null;

        /// <summary>
        /// Use flag for SIDDirNamePattern in the shared advanced settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseSIDDirNamePattern { get; set; } = null;

        /// <summary>
        /// Follows the same non-empty rule as SIDDirNameMatch: null or empty leaves the stored
        /// pattern untouched.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateLength]
        public string SIDDirNamePattern { get; set; } = null;

        /// <summary>
        /// Declares a length of 0 to 255 and is tested only against null, so an empty string is
        /// written and replaces the stored descriptor.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateLength(0, 255)]
        public string SIDDirSDDL { get; set; } = null;

        /// <summary>
        /// Use flag for SIDDirSDDL. Turning it off keeps the descriptor text in place.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseSIDDirSDDL { get; set; } = null;

        /// <summary>
        /// Use flag for VHDNameMatch, merged into the selected container's advanced settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseVHDNameMatch { get; set; } = null;

        /// <summary>
        /// Written only when non-empty, like the other name and path strings in the shared block.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateLength]
        public string VHDNameMatch { get; set; } = null;

        /// <summary>
        /// Use flag for VHDNamePattern. Null keeps the stored flag.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseVHDNamePattern { get; set; } = null;

        /// <summary>
        /// An empty or null VHDNamePattern keeps the stored pattern.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateLength]
        public string VHDNamePattern { get; set; } = null;

        /// <summary>
        /// Use flag for VHDXSectorSize in the shared advanced block.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseVHDXSectorSize { get; set; } = null;

        /// <summary>
        /// Nullable enum merged with ?? into the selected container's advanced settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public VHDXSectorSize? VHDXSectorSize { get; set; } = null;

        /// <summary>
        /// Use flag for VolumeWaitTimeMS. Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseVolumeWaitTimeMS { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 40000. For example, 20000 replaces the stored wait, while an
        /// omitted value keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(1, 40000)]
        public uint? VolumeWaitTimeMS { get; set; } = null;

        /// <summary>
        /// Use flag for IgnoreNonAVD, shared by both containers.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseIgnoreNonAVD { get; set; } = null;

        /// <summary>
        /// Nullable IgnoreNonAVD enum written to the selected container's advanced settings.
        /// Omitted keeps the stored value.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public IgnoreNonAVD? IgnoreNonAVD { get; set; } = null;

        /// <summary>
        /// Use flag for RedirectType in the shared advanced block.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseRedirectType { get; set; } = null;

        /// <summary>
        /// Last of the shared advanced pairs, merged with ?? like the rest.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public RedirectType? RedirectType { get; set; } = null;
        #endregion

        #region Profile Container Advanced Properties
        /// <summary>
        /// Profile sets only. It is written to model.ProfileContainer.AdvancedSettings in the
        /// ProfileContainer branch and ignored under the other switches.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseKeepLocalDir { get; set; } = null;

        /// <summary>
        /// EnableState paired with UseKeepLocalDir on the profile advanced settings. Null keeps the
        /// stored state.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? KeepLocalDir { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag. It is merged independently of
        /// DeleteLocalProfileWhenVHDShouldApply.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseDeleteLocalProfileWhenVHDShouldApply { get; set; } = null;

        /// <summary>
        /// Profile-only EnableState. Omitting it keeps the stored state.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? DeleteLocalProfileWhenVHDShouldApply { get; set; } = null;

        /// <summary>
        /// Declares a length of 0 to 255 and is checked only against null, so an empty string
        /// replaces the stored descriptor. Unlike the other SDDL fields, this one lives on the
        /// profile advanced settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateLength(0, 255)]
        public string ProfileDirSDDL { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag for ProfileDirSDDL. Turning it off leaves the descriptor text.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseProfileDirSDDL { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag for ProfileType, merged into
        /// model.ProfileContainer.AdvancedSettings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseProfileType { get; set; } = null;

        /// <summary>
        /// Nullable ProfileType enum written in the profile branch only. Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public ProfileType? ProfileType { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag for SetTempToLocalPath.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseSetTempToLocalPath { get; set; } = null;

        /// <summary>
        /// Typed as TempFolderRedirectionMode despite its name. It is merged with ?? into the
        /// profile advanced settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public TempFolderRedirectionMode? SetTempToLocalPath { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag for CleanOutNotifications.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseCleanOutNotifications { get; set; } = null;

        /// <summary>
        /// Profile-only EnableState. Omitting it keeps the stored state.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? CleanOutNotifications { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag for InstallAppxPackages.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseInstallAppxPackages { get; set; } = null;

        /// <summary>
        /// Profile-only EnableState, merged independently of its Use flag.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? InstallAppxPackages { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag for RebootOnUserLogoff.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseRebootOnUserLogoff { get; set; } = null;

        /// <summary>
        /// Profile-only EnableState, written in the ProfileContainer branch.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? RebootOnUserLogoff { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag for RoamIdentity.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseRoamIdentity { get; set; } = null;

        /// <summary>
        /// Profile-only EnableState. Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? RoamIdentity { get; set; } = null;

        /// <summary>
        /// Profile-only Use flag for ShutdownOnUserLogoff.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseShutdownOnUserLogoff { get; set; } = null;

        /// <summary>
        /// Last profile-only pair, merged just before the branch hands its advanced settings to the
        /// shared block.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? ShutdownOnUserLogoff { get; set; } = null;
        #endregion

        #region Office Container Advanced Properties
        /// <summary>
        /// Office sets only. It is written to model.OfficeContainer.AdvancedSettings in the
        /// OfficeContainer branch, which runs only when ProfileContainer is not set.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseIncludeOfficeActivation { get; set; } = null;

        /// <summary>
        /// Office-only EnableState. Omitting it keeps the stored state.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? IncludeOfficeActivation { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for IncludeOneDrive.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseIncludeOneDrive { get; set; } = null;

        /// <summary>
        /// Office-only EnableState, merged with ?? like the rest.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? IncludeOneDrive { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for IncludeOneNote.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseIncludeOneNote { get; set; } = null;

        /// <summary>
        /// Office-only EnableState. Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? IncludeOneNote { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for IncludeOneNoteUWP.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseIncludeOneNoteUWP { get; set; } = null;

        /// <summary>
        /// Office-only EnableState for the UWP variant.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? IncludeOneNoteUWP { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for IncludeOutlook.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseIncludeOutlook { get; set; } = null;

        /// <summary>
        /// Office-only EnableState, written in the office branch.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? IncludeOutlook { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for IncludeOutlookPersonalization.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseIncludeOutlookPersonalization { get; set; } = null;

        /// <summary>
        /// Office-only EnableState, merged independently of its flag.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? IncludeOutlookPersonalization { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for IncludeSharepoint.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseIncludeSharepoint { get; set; } = null;

        /// <summary>
        /// Office-only EnableState. Omitted keeps the stored state.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? IncludeSharepoint { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for IncludeTeams.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseIncludeTeams { get; set; } = null;

        /// <summary>
        /// Office-only EnableState for the Teams entry.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? IncludeTeams { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for MirrorLocalOSTToVHD.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseMirrorLocalOSTToVHD { get; set; } = null;

        /// <summary>
        /// Nullable MirrorLocalOSTToVHD enum written to the office advanced settings.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public MirrorLocalOSTToVHD? MirrorLocalOSTToVHD { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for NumSessionVHDsToKeep.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseNumSessionVHDsToKeep { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 4. For example, 3 replaces a stored 2, while an omitted value
        /// keeps 2.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [ValidateRange(1, 4)]
        public uint? NumSessionVHDsToKeep { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for OutlookFolderPath. It is merged even when the path is omitted.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseOutlookFolderPath { get; set; } = null;

        /// <summary>
        /// Written only when non-empty, so an empty string leaves the stored path; contrast
        /// ProfileDirSDDL, which accepts an empty string.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [ValidateLength]
        public string OutlookFolderPath { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for RefreshUserPolicy.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseRefreshUserPolicy { get; set; } = null;

        /// <summary>
        /// Office-only EnableState. Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public EnableState? RefreshUserPolicy { get; set; } = null;

        /// <summary>
        /// Office-only Use flag for VHDAccessMode.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public bool? UseVHDAccessMode { get; set; } = null;

        /// <summary>
        /// Nullable VHDAccessMode enum, the last office-only value merged before the shared block.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        public VHDAccessMode? VHDAccessMode { get; set; } = null;
        #endregion

        #region General Settings Properties
        /// <summary>
        /// General sets only. It is written to model.GeneralSettings.AppServices only when the
        /// GeneralSettings switch is set and neither container switch is.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public bool? UseCleanupInvalidSessions { get; set; } = null;

        /// <summary>
        /// EnableState merged into AppServices. Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public EnableState? CleanupInvalidSessions { get; set; } = null;

        /// <summary>
        /// Use flag for RoamRecycleBin under AppServices.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public bool? UseRoamRecycleBin { get; set; } = null;

        /// <summary>
        /// EnableState under AppServices, merged independently of its flag.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public EnableState? RoamRecycleBin { get; set; } = null;

        /// <summary>
        /// Use flag for VHDCompactDisk under AppServices.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public bool? UseVHDCompactDisk { get; set; } = null;

        /// <summary>
        /// EnableState under AppServices. Omitted keeps the stored state.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public EnableState? VHDCompactDisk { get; set; } = null;


        /// <summary>
        /// Use flag for CacheDirectory under GeneralSettings.CloudCacheGeneral, merged even if the
        /// directory is omitted.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public bool? UseCacheDirectory { get; set; } = null;

        /// <summary>
        /// Written to CloudCacheGeneral only when non-empty, so an empty string cannot clear a
        /// stored directory.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        [ValidateLength]
        public string CacheDirectory { get; set; } = null;

        /// <summary>
        /// Use flag for WriteCacheDirectory under CloudCacheGeneral.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public bool? UseWriteCacheDirectory { get; set; } = null;

        /// <summary>
        /// Follows the same non-empty rule as CacheDirectory.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        [ValidateLength]
        public string WriteCacheDirectory { get; set; } = null;

        /// <summary>
        /// Use flag for ProxyDirectory under CloudCacheGeneral.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public bool? UseProxyDirectory { get; set; } = null;

        /// <summary>
        /// Written only when non-empty. Null or empty keeps the stored proxy directory.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        [ValidateLength]
        public string ProxyDirectory { get; set; } = null;

        /// <summary>
        /// Use flag for SilenceACLWarning under CloudCacheGeneral.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public bool? UseSilenceACLWarning { get; set; } = null;
        
        /// <summary>
        /// EnableState under CloudCacheGeneral. Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public EnableState? SilenceACLWarning{ get; set; } = null;

        /// <summary>
        /// Logging values have no Use flag and are merged directly into
        /// model.GeneralSettings.Logging.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public FSLogixLogEnabled? LogEnabled { get; set; } = null;

        /// <summary>
        /// Nullable log level merged with ?? into Logging.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public FSLogixLogLevel? LogLevel { get; set; } = null;

        /// <summary>
        /// Carries no range attribute, so any uint supplied is stored as given. Omitting it keeps
        /// the stored period.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public uint? LogFileKeepingPeriod { get; set; } = null;

        /// <summary>
        /// Written to Logging only when non-empty.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        [ValidateLength]
        public string LogDirectory { get; set; } = null;

        /// <summary>
        /// Follows the same non-empty rule as LogDirectory.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        [ValidateLength]
        public string RobocopyLogPath { get; set; } = null;

        /// <summary>
        /// Nullable enum merged into Logging. Null keeps the stored value.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameGeneral)]
        [Parameter(ParameterSetName = ParameterSetIdGeneral)]
        [Parameter(ParameterSetName = ParameterSetDefaultGeneral)]
        [Parameter(ParameterSetName = ParameterSetInputObjectGeneral)]
        public LogSpecificComponents? LogSpecificComponents { get; set; } = null;
        #endregion

        #region Cloud Cache Properties
        /// <summary>
        /// Cloud cache values go to the selected container's CloudCache object, not to its advanced
        /// settings, and only under a container switch.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseMaxCacheSizeInMBs { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 9999000. For example, 2048 replaces the stored size, while an
        /// omitted value keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(1, 9999000)]
        public uint? MaxCacheSizeInMBs { get; set; } = null;

        /// <summary>
        /// Use flag for ClearCacheOnLogoff on the selected container's CloudCache.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseClearCacheOnLogoff { get; set; } = null;

        /// <summary>
        /// EnableState on CloudCache. Null keeps it.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? ClearCacheOnLogoff { get; set; } = null;

        /// <summary>
        /// Use flag for HealthyProvidersRequiredForRegister.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseHealthyProvidersRequiredForRegister { get; set; } = null;

        /// <summary>
        /// Declares a range of 0 to 4. It is the only provider count here that admits 0; the
        /// unregister count starts at 1.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(0, 4)]
        public uint? HealthyProvidersRequiredForRegister { get; set; } = null;

        /// <summary>
        /// Use flag for HealthyProvidersRequiredForUnregister.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseHealthyProvidersRequiredForUnregister { get; set; } = null;

        /// <summary>
        /// Declares a range of 1 to 4 and is merged with ?? into CloudCache.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(1, 4)]
        public uint? HealthyProvidersRequiredForUnregister { get; set; } = null;

        /// <summary>
        /// Use flag for UnregisterTimeout.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseUnregisterTimeout { get; set; } = null;

        /// <summary>
        /// Declares a range of 0 to 3600, so 0 is an accepted value distinct from omitting the
        /// parameter.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        [ValidateRange(0, 3600)]
        public uint? UnregisterTimeout { get; set; } = null;

        /// <summary>
        /// Use flag for ClearCacheOnForcedUnregister.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public bool? UseClearCacheOnForcedUnregister { get; set; } = null;

        /// <summary>
        /// Last cloud cache value, merged with ?? into the selected container's CloudCache.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNameOffice)]
        [Parameter(ParameterSetName = ParameterSetIdOffice)]
        [Parameter(ParameterSetName = ParameterSetDefaultOffice)]
        [Parameter(ParameterSetName = ParameterSetInputObjectOffice)]
        [Parameter(ParameterSetName = ParameterSetNameProfile)]
        [Parameter(ParameterSetName = ParameterSetIdProfile)]
        [Parameter(ParameterSetName = ParameterSetDefaultProfile)]
        [Parameter(ParameterSetName = ParameterSetInputObjectProfile)]
        public EnableState? ClearCacheOnForcedUnregister { get; set; } = null;
        #endregion
        /// <summary>
        /// Merges the supplied values into model in place. Every write keeps the current value when
        /// the input is absent, so repeating a call with the same input leaves the model as the
        /// first call did.
        /// </summary>
        public override bool UpdateObject(FSLogixSettings model)
        {
            // A null model returns false before any switch is read.
            if (model == null) return false;
            // ContainerSettings is the common type of both containers, so one variable can hold
            // either. The GeneralSettings path gets a new instance that none of the later
            // container blocks use.
            ContainerSettings CSetting;
            // The switch order sets precedence: with ProfileContainer and OfficeContainer both
            // set, only the profile container changes.
            if (ProfileContainer) CSetting = model.ProfileContainer;
            else if (OfficeContainer) CSetting = model.OfficeContainer;
            else if (GeneralSettings) CSetting = new ContainerSettings();
            else throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, IDS_INVALID_CONTAINERTYPE_VALUE);

            #region Assign Basic Properties
            // The basic properties apply to either container; a GeneralSettings call skips them.
            if (ProfileContainer || OfficeContainer)
            {
                CSetting.LocationType = LocationType ?? CSetting.LocationType;
                //Replace all Item with listed data
                if (VHDLocations != null)
                    CSetting.VHDLocations = VHDLocations.ToList();

                // As with VHDLocations just above, null keeps the list, while any array, even an
                // empty one, replaces it with a new List.
                if (CCDLocations != null)
                    CSetting.CCDLocations = CCDLocations.ToList();

                CSetting.LocationType = LocationType ?? CSetting.LocationType;
                CSetting.ProfileDiskFormat = ProfileDiskFormat ?? CSetting.ProfileDiskFormat;
                CSetting.AllocationType = AllocationType ?? CSetting.AllocationType;
                // A supplied 500 replaces the stored size, and an omitted value leaves it. The
                // attribute on the property is the only range check.
                CSetting.DefaultSize = DefaultSize ?? CSetting.DefaultSize;
            }
            #endregion

            #region Assign Specified Type Container Settings
            // Typed as the shared base so that the common block after the branches can write to
            // whichever advanced settings object the branch chose.
            ContainerAdvancedSettings advanceSetting;
            // Same precedence as above: profile first, then office, then general.
            if (ProfileContainer)
            {
                // Only the chosen container's enable flag is read; OfficeContainerEnabled is not
                // looked at in this branch.
                CSetting.Enabled = ProfileContainerEnabled ?? CSetting.Enabled;
                // Profile-only members live on ProfileContainerSettings, so the container is read
                // again with that type.
                ProfileContainerSettings CTypeSettings = model.ProfileContainer;
                //ProfileContainer single entry
                CTypeSettings.CustomizeProfileFolders = CustomizeProfileFolders ?? CTypeSettings.CustomizeProfileFolders;
                // Merged with the same ?? rule; an omitted value keeps the stored setting.
                CTypeSettings.ExcludeCommonFolders = ExcludeCommonFolders ?? CTypeSettings.ExcludeCommonFolders;
                //ProfileContainer advanced settings
                ProfileContainerAdvancedSettings pAdvanceSetting = model.ProfileContainer.AdvancedSettings;
                // Each profile-only Use flag and its value are merged separately. Setting only
                // KeepLocalDir leaves UseKeepLocalDir as stored.
                pAdvanceSetting.UseKeepLocalDir = UseKeepLocalDir ?? pAdvanceSetting.UseKeepLocalDir;
                pAdvanceSetting.KeepLocalDir = KeepLocalDir ?? pAdvanceSetting.KeepLocalDir;
                pAdvanceSetting.UseDeleteLocalProfileWhenVHDShouldApply = UseDeleteLocalProfileWhenVHDShouldApply ?? pAdvanceSetting.UseDeleteLocalProfileWhenVHDShouldApply;
                pAdvanceSetting.DeleteLocalProfileWhenVHDShouldApply = DeleteLocalProfileWhenVHDShouldApply ?? pAdvanceSetting.DeleteLocalProfileWhenVHDShouldApply;
                pAdvanceSetting.UseProfileDirSDDL = UseProfileDirSDDL ?? pAdvanceSetting.UseProfileDirSDDL;
                // Null check only: an empty string, which the 0 to 255 length allows, is written
                // through.
                if (ProfileDirSDDL != null)
                    pAdvanceSetting.ProfileDirSDDL = ProfileDirSDDL;
                pAdvanceSetting.UseProfileType = UseProfileType ?? pAdvanceSetting.UseProfileType;
                pAdvanceSetting.ProfileType = ProfileType ?? pAdvanceSetting.ProfileType;
                pAdvanceSetting.UseSetTempToLocalPath = UseSetTempToLocalPath ?? pAdvanceSetting.UseSetTempToLocalPath;
                pAdvanceSetting.SetTempToLocalPath = SetTempToLocalPath ?? pAdvanceSetting.SetTempToLocalPath;
                pAdvanceSetting.UseCleanOutNotifications = UseCleanOutNotifications ?? pAdvanceSetting.UseCleanOutNotifications;
                pAdvanceSetting.CleanOutNotifications = CleanOutNotifications ?? pAdvanceSetting.CleanOutNotifications;
                pAdvanceSetting.UseInstallAppxPackages = UseInstallAppxPackages ?? pAdvanceSetting.UseInstallAppxPackages;
                pAdvanceSetting.InstallAppxPackages = InstallAppxPackages ?? pAdvanceSetting.InstallAppxPackages;
                pAdvanceSetting.UseRebootOnUserLogoff = UseRebootOnUserLogoff ?? pAdvanceSetting.UseRebootOnUserLogoff;
                pAdvanceSetting.RebootOnUserLogoff = RebootOnUserLogoff ?? pAdvanceSetting.RebootOnUserLogoff;
                pAdvanceSetting.UseRoamIdentity = UseRoamIdentity ?? pAdvanceSetting.UseRoamIdentity;
                pAdvanceSetting.RoamIdentity = RoamIdentity ?? pAdvanceSetting.RoamIdentity;
                pAdvanceSetting.UseShutdownOnUserLogoff = UseShutdownOnUserLogoff ?? pAdvanceSetting.UseShutdownOnUserLogoff;
                pAdvanceSetting.ShutdownOnUserLogoff = ShutdownOnUserLogoff ?? pAdvanceSetting.ShutdownOnUserLogoff;
                //ProfileContainer equvalent settings in office container
                advanceSetting = pAdvanceSetting;
            }
            else if (OfficeContainer)
            {
                // The office branch mirrors the profile one, reading OfficeContainerEnabled and
                // the office advanced settings.
                CSetting.Enabled = OfficeContainerEnabled ?? CSetting.Enabled;

                OfficeContainerAdvancedSettings oAdvancedSettings = model.OfficeContainer.AdvancedSettings;
                // Office-only pairs merge flag and value independently, like the profile pairs.
                oAdvancedSettings.UseIncludeOfficeActivation = UseIncludeOfficeActivation ?? oAdvancedSettings.UseIncludeOfficeActivation;
                oAdvancedSettings.IncludeOfficeActivation = IncludeOfficeActivation ?? oAdvancedSettings.IncludeOfficeActivation;
                oAdvancedSettings.UseIncludeOneDrive = UseIncludeOneDrive ?? oAdvancedSettings.UseIncludeOneDrive;
                oAdvancedSettings.IncludeOneDrive = IncludeOneDrive ?? oAdvancedSettings.IncludeOneDrive;
                oAdvancedSettings.UseIncludeOneNote = UseIncludeOneNote ?? oAdvancedSettings.UseIncludeOneNote;
                oAdvancedSettings.IncludeOneNote = IncludeOneNote ?? oAdvancedSettings.IncludeOneNote;
                oAdvancedSettings.UseIncludeOneNoteUWP = UseIncludeOneNoteUWP ?? oAdvancedSettings.UseIncludeOneNoteUWP;
                oAdvancedSettings.IncludeOneNoteUWP = IncludeOneNoteUWP ?? oAdvancedSettings.IncludeOneNoteUWP;
                oAdvancedSettings.UseIncludeOutlook = UseIncludeOutlook ?? oAdvancedSettings.UseIncludeOutlook;
                oAdvancedSettings.IncludeOutlook = IncludeOutlook ?? oAdvancedSettings.IncludeOutlook;
                oAdvancedSettings.UseIncludeOutlookPersonalization = UseIncludeOutlookPersonalization ?? oAdvancedSettings.UseIncludeOutlookPersonalization;
                oAdvancedSettings.IncludeOutlookPersonalization = IncludeOutlookPersonalization ?? oAdvancedSettings.IncludeOutlookPersonalization;
                oAdvancedSettings.UseIncludeSharepoint = UseIncludeSharepoint ?? oAdvancedSettings.UseIncludeSharepoint;
                oAdvancedSettings.IncludeSharepoint = IncludeSharepoint ?? oAdvancedSettings.IncludeSharepoint;
                oAdvancedSettings.UseIncludeTeams = UseIncludeTeams ?? oAdvancedSettings.UseIncludeTeams;
                oAdvancedSettings.IncludeTeams = IncludeTeams ?? oAdvancedSettings.IncludeTeams;
                oAdvancedSettings.UseMirrorLocalOSTToVHD = UseMirrorLocalOSTToVHD ?? oAdvancedSettings.UseMirrorLocalOSTToVHD;
                oAdvancedSettings.MirrorLocalOSTToVHD = MirrorLocalOSTToVHD ?? oAdvancedSettings.MirrorLocalOSTToVHD;
                oAdvancedSettings.UseNumSessionVHDsToKeep = UseNumSessionVHDsToKeep ?? oAdvancedSettings.UseNumSessionVHDsToKeep;
                oAdvancedSettings.NumSessionVHDsToKeep = NumSessionVHDsToKeep ?? oAdvancedSettings.NumSessionVHDsToKeep;
                oAdvancedSettings.UseOutlookFolderPath = UseOutlookFolderPath ?? oAdvancedSettings.UseOutlookFolderPath;
                // Null or empty keeps the stored Outlook folder path, unlike the SDDL fields,
                // which accept an empty string.
                if (!string.IsNullOrEmpty(OutlookFolderPath))
                    oAdvancedSettings.OutlookFolderPath = OutlookFolderPath;
                oAdvancedSettings.UseRefreshUserPolicy = UseRefreshUserPolicy ?? oAdvancedSettings.UseRefreshUserPolicy;
                oAdvancedSettings.RefreshUserPolicy = RefreshUserPolicy ?? oAdvancedSettings.RefreshUserPolicy;
                oAdvancedSettings.UseVHDAccessMode = UseVHDAccessMode ?? oAdvancedSettings.UseVHDAccessMode;
                oAdvancedSettings.VHDAccessMode = VHDAccessMode ?? oAdvancedSettings.VHDAccessMode;
                //OfficeContainer equvalent settings in profile container
                advanceSetting = oAdvancedSettings;
            }
            else if (GeneralSettings)
            {
                // General settings sit outside both containers, split into AppServices,
                // CloudCacheGeneral and Logging.
                FSLogixGeneralSettings GS = model.GeneralSettings;
                
                GS.AppServices.UseCleanupInvalidSessions = UseCleanupInvalidSessions ?? GS.AppServices.UseCleanupInvalidSessions;
                GS.AppServices.CleanupInvalidSessions = CleanupInvalidSessions ?? GS.AppServices.CleanupInvalidSessions;
                GS.AppServices.UseRoamRecycleBin = UseRoamRecycleBin ?? GS.AppServices.UseRoamRecycleBin;
                GS.AppServices.RoamRecycleBin = RoamRecycleBin ?? GS.AppServices.RoamRecycleBin;
                GS.AppServices.UseVHDCompactDisk = UseVHDCompactDisk ?? GS.AppServices.UseVHDCompactDisk;
                GS.AppServices.VHDCompactDisk = VHDCompactDisk ?? GS.AppServices.VHDCompactDisk;
                GS.CloudCacheGeneral.UseCacheDirectory = UseCacheDirectory ?? GS.CloudCacheGeneral.UseCacheDirectory;
                // Directory strings are written only when non-empty. Their Use flags before and
                // after are merged regardless.
                if(!string.IsNullOrEmpty(CacheDirectory))
                    GS.CloudCacheGeneral.CacheDirectory = CacheDirectory;
                GS.CloudCacheGeneral.UseWriteCacheDirectory = UseWriteCacheDirectory ?? GS.CloudCacheGeneral.UseWriteCacheDirectory;
                if (!string.IsNullOrEmpty(WriteCacheDirectory))
                    GS.CloudCacheGeneral.WriteCacheDirectory = WriteCacheDirectory;
                GS.CloudCacheGeneral.UseProxyDirectory = UseProxyDirectory ?? GS.CloudCacheGeneral.UseProxyDirectory;
                if(!string.IsNullOrEmpty(ProxyDirectory))
                    GS.CloudCacheGeneral.ProxyDirectory = ProxyDirectory;
                GS.CloudCacheGeneral.UseSilenceACLWarning = UseSilenceACLWarning ?? GS.CloudCacheGeneral.UseSilenceACLWarning;
                GS.CloudCacheGeneral.SilenceACLWarning = SilenceACLWarning ?? GS.CloudCacheGeneral.SilenceACLWarning;
                // Logging has no Use flags, so each value is merged directly.
                GS.Logging.LogEnabled = LogEnabled ?? GS.Logging.LogEnabled;
                GS.Logging.LogLevel = LogLevel ?? GS.Logging.LogLevel;
                GS.Logging.LogFileKeepingPeriod = LogFileKeepingPeriod ?? GS.Logging.LogFileKeepingPeriod;
                // A null or empty LogDirectory keeps the current directory; the same holds for
                // RobocopyLogPath below.
                if (!string.IsNullOrEmpty(LogDirectory))
                    GS.Logging.LogDirectory = LogDirectory;
                if (!string.IsNullOrEmpty(RobocopyLogPath))
                    GS.Logging.RobocopyLogPath = RobocopyLogPath;
                GS.Logging.LogSpecificComponents = LogSpecificComponents ?? GS.Logging.LogSpecificComponents;

                //GS cant use same type as container settings
                advanceSetting = new ContainerAdvancedSettings();
            }
            else
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, IDS_INVALID_CONTAINERTYPE_VALUE);

            //Office and profile container same settings
            if (ProfileContainer || OfficeContainer)
            {
                // Runs after a branch has chosen the profile or office advanced settings, so these
                // writes land only on the selected container.
                advanceSetting.UseLockedRetryCount = UseLockedRetryCount ?? advanceSetting.UseLockedRetryCount;
                advanceSetting.LockedRetryCount = LockedRetryCount ?? advanceSetting.LockedRetryCount;
                advanceSetting.UseLockedRetryInterval = UseLockedRetryInterval ?? advanceSetting.UseLockedRetryInterval;
                advanceSetting.LockedRetryInterval = LockedRetryInterval ?? advanceSetting.LockedRetryInterval;
                advanceSetting.UseAccessNetworkAsComputerObject = UseAccessNetworkAsComputerObject ?? advanceSetting.UseAccessNetworkAsComputerObject;
                advanceSetting.AccessNetworkAsComputerObject = AccessNetworkAsComputerObject ?? advanceSetting.AccessNetworkAsComputerObject;
                advanceSetting.UseAttachVHDSDDL = UseAttachVHDSDDL ?? advanceSetting.UseAttachVHDSDDL;
                // AttachVHDSDDL is tested against null only, so an empty value replaces the stored
                // descriptor.
                if (AttachVHDSDDL != null)
                    advanceSetting.AttachVHDSDDL = AttachVHDSDDL;
                advanceSetting.UseDiffDiskParentFolderPath = UseDiffDiskParentFolderPath ?? advanceSetting.UseDiffDiskParentFolderPath;
                // From here, the path and name fields skip empty strings.
                if (!string.IsNullOrEmpty(DiffDiskParentFolderPath))
                    advanceSetting.DiffDiskParentFolderPath = DiffDiskParentFolderPath;
                advanceSetting.UseFlipFlopProfileDirectoryName = UseFlipFlopProfileDirectoryName ?? advanceSetting.UseFlipFlopProfileDirectoryName;
                advanceSetting.FlipFlopProfileDirectoryName = FlipFlopProfileDirectoryName ?? advanceSetting.FlipFlopProfileDirectoryName;
                advanceSetting.UseNoProfileContainingFolder = UseNoProfileContainingFolder ?? advanceSetting.UseNoProfileContainingFolder;
                advanceSetting.NoProfileContainingFolder = NoProfileContainingFolder ?? advanceSetting.NoProfileContainingFolder;
                advanceSetting.UseOutlookCachedMode = UseOutlookCachedMode ?? advanceSetting.UseOutlookCachedMode;
                advanceSetting.OutlookCachedMode = OutlookCachedMode ?? advanceSetting.OutlookCachedMode;
                advanceSetting.UsePreventLoginWithFailure = UsePreventLoginWithFailure ?? advanceSetting.UsePreventLoginWithFailure;
                advanceSetting.PreventLoginWithFailure = PreventLoginWithFailure ?? advanceSetting.PreventLoginWithFailure;
                advanceSetting.UsePreventLoginWithTempProfile = UsePreventLoginWithTempProfile ?? advanceSetting.UsePreventLoginWithTempProfile;
                advanceSetting.PreventLoginWithTempProfile = PreventLoginWithTempProfile ?? advanceSetting.PreventLoginWithTempProfile;
                advanceSetting.UseReAttachRetryCount = UseReAttachRetryCount ?? advanceSetting.UseReAttachRetryCount;
                advanceSetting.ReAttachRetryCount = ReAttachRetryCount ?? advanceSetting.ReAttachRetryCount;
                advanceSetting.UseReAttachIntervalSeconds = UseReAttachIntervalSeconds ?? advanceSetting.UseReAttachIntervalSeconds;
                advanceSetting.ReAttachIntervalSeconds = ReAttachIntervalSeconds ?? advanceSetting.ReAttachIntervalSeconds;
                advanceSetting.UseRemoveOrphanedOSTFilesOnLogoff = UseRemoveOrphanedOSTFilesOnLogoff ?? advanceSetting.UseRemoveOrphanedOSTFilesOnLogoff;
                advanceSetting.RemoveOrphanedOSTFilesOnLogoff = RemoveOrphanedOSTFilesOnLogoff ?? advanceSetting.RemoveOrphanedOSTFilesOnLogoff;
                advanceSetting.UseRoamSearch = UseRoamSearch ?? advanceSetting.UseRoamSearch;
                advanceSetting.RoamSearch = RoamSearch ?? advanceSetting.RoamSearch;
                advanceSetting.UseSIDDirNameMatch = UseSIDDirNameMatch ?? advanceSetting.UseSIDDirNameMatch;
                if (!string.IsNullOrEmpty(SIDDirNameMatch))
                    advanceSetting.SIDDirNameMatch = SIDDirNameMatch;
                advanceSetting.UseSIDDirNamePattern = UseSIDDirNamePattern ?? advanceSetting.UseSIDDirNamePattern;
                if (!string.IsNullOrEmpty(SIDDirNamePattern))
                    advanceSetting.SIDDirNamePattern = SIDDirNamePattern;
                advanceSetting.UseSIDDirSDDL = UseSIDDirSDDL ?? advanceSetting.UseSIDDirSDDL;
                // SIDDirSDDL, like the other SDDL fields, is stored even when empty.
                if (SIDDirSDDL != null)
                    advanceSetting.SIDDirSDDL = SIDDirSDDL;
                advanceSetting.UseVHDNameMatch = UseVHDNameMatch ?? advanceSetting.UseVHDNameMatch;
                if (!string.IsNullOrEmpty(VHDNameMatch))
                    advanceSetting.VHDNameMatch = VHDNameMatch;
                advanceSetting.UseVHDNamePattern = UseVHDNamePattern ?? advanceSetting.UseVHDNamePattern;
                if (!string.IsNullOrEmpty(VHDNamePattern))
                    advanceSetting.VHDNamePattern = VHDNamePattern;
                advanceSetting.UseVHDXSectorSize = UseVHDXSectorSize ?? advanceSetting.UseVHDXSectorSize;
                advanceSetting.VHDXSectorSize = VHDXSectorSize ?? advanceSetting.VHDXSectorSize;
                advanceSetting.UseVolumeWaitTimeMS = UseVolumeWaitTimeMS ?? advanceSetting.UseVolumeWaitTimeMS;
                advanceSetting.VolumeWaitTimeMS = VolumeWaitTimeMS ?? advanceSetting.VolumeWaitTimeMS;
                advanceSetting.UseIgnoreNonAVD = UseIgnoreNonAVD ?? advanceSetting.UseIgnoreNonAVD;
                advanceSetting.IgnoreNonAVD = IgnoreNonAVD ?? advanceSetting.IgnoreNonAVD;
                advanceSetting.UseRedirectType = UseRedirectType ?? advanceSetting.UseRedirectType;
                advanceSetting.RedirectType = RedirectType ?? advanceSetting.RedirectType;
                //cloud cache settings in each container entry
                CSetting.CloudCache.UseMaxCacheSizeInMBs = UseMaxCacheSizeInMBs ?? CSetting.CloudCache.UseMaxCacheSizeInMBs;
                // Cloud cache sits on the container itself. For example, a supplied 2048 replaces
                // MaxCacheSizeInMBs, while an omitted value keeps the stored size.
                CSetting.CloudCache.MaxCacheSizeInMBs = MaxCacheSizeInMBs ?? CSetting.CloudCache.MaxCacheSizeInMBs;
                CSetting.CloudCache.UseClearCacheOnLogoff = UseClearCacheOnLogoff ?? CSetting.CloudCache.UseClearCacheOnLogoff;
                CSetting.CloudCache.ClearCacheOnLogoff = ClearCacheOnLogoff ?? CSetting.CloudCache.ClearCacheOnLogoff;
                CSetting.CloudCache.UseHealthyProvidersRequiredForRegister = UseHealthyProvidersRequiredForRegister ?? CSetting.CloudCache.UseHealthyProvidersRequiredForRegister;
                CSetting.CloudCache.HealthyProvidersRequiredForRegister = HealthyProvidersRequiredForRegister ?? CSetting.CloudCache.HealthyProvidersRequiredForRegister;
                CSetting.CloudCache.UseHealthyProvidersRequiredForUnregister = UseHealthyProvidersRequiredForUnregister ?? CSetting.CloudCache.UseHealthyProvidersRequiredForUnregister;
                CSetting.CloudCache.HealthyProvidersRequiredForUnregister = HealthyProvidersRequiredForUnregister ?? CSetting.CloudCache.HealthyProvidersRequiredForUnregister;
                CSetting.CloudCache.UseUnregisterTimeout = UseUnregisterTimeout ?? CSetting.CloudCache.UseUnregisterTimeout;
                CSetting.CloudCache.UnregisterTimeout = UnregisterTimeout ?? CSetting.CloudCache.UnregisterTimeout;
                CSetting.CloudCache.UseClearCacheOnForcedUnregister = UseClearCacheOnForcedUnregister ?? CSetting.CloudCache.UseClearCacheOnForcedUnregister;
                CSetting.CloudCache.ClearCacheOnForcedUnregister = ClearCacheOnForcedUnregister ?? CSetting.CloudCache.ClearCacheOnForcedUnregister;
            }
            #endregion

            // Reached whenever model was non-null and no exception was thrown, including calls
            // that supplied no values and so changed nothing.
            return true;
        }
    }
}
