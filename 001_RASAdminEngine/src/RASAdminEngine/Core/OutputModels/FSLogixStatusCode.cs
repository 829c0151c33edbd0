/*
 * FSLogix status codes: 0 is success, 1 is a general error, and 2–23 are named after individual
 * steps.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum FSLogixStatusCode : uint
    {
        Success = 0,
        Error = 1,
        VirtualDiskDLL = 2,
        GetUser = 3,
        /// <summary>
        /// No code 4 exists, so Security follows GetUser at 5.
        /// </summary>
        Security = 5,
        VHDPath = 6,
        CreateDir = 7,
        Impersonation = 8,
        CreateVHD = 9,
        CloseHandle = 10,
        OpenVHD = 11,
        AttachVHD = 12,
        GetPhysicalPath = 13,
        OpenDevice = 14,
        InitializeDisk = 15,
        GetVolumeGUID = 16,
        FormatVolume = 17,
        GetProfileDirectory = 18,
        SetMountPoint = 19,
        RegistryImport = 20,
        CheckGroupMembership = 21,
        HandleProfile = 22,
        ProfileSubfolderRedirection = 23,
        /// <summary>
        /// Codes 100, 200 and 300 mark waiting, in-progress and already-attached states rather than
        /// named steps.
        /// </summary>
        WaitingCreationOfUserProfile = 100,
        InProgress = 200,
        AlreadyAttached = 300,
    }
}
