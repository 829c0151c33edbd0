/*
 * Integer status codes for a profile-disk process. 0 means success, 1 to 23 mark errors tied to
 * individual steps, and 100, 200 and 300 are non-error states for waiting on the profile
 * directory, in progress and already attached. A second, smaller set of reason codes sits
 * alongside them.
 */
namespace RASAdminEngine.Core.CppConstants
{
    public static class FSLogixStatusCodes
    {
        // from CFSLogix
        public const int STATUS_SUCCESS = 0;
        public const int STATUS_ERROR = 1;
        public const int STATUS_ERROR_VIRT_DLL = 2;
        public const int STATUS_ERROR_GET_USER = 3;
        public const int STATUS_ERROR_SECURITY = 5;
        public const int STATUS_ERROR_VHD_PATH = 6;
        public const int STATUS_ERROR_CREATE_DIR = 7;
        public const int STATUS_ERROR_IMPERSONATION = 8;
        public const int STATUS_ERROR_CREATE_VHD = 9;
        public const int STATUS_ERROR_CLOSE_HANDLE = 10;
        public const int STATUS_ERROR_OPEN_VHD = 11;
        public const int STATUS_ERROR_ATTACH_VHD = 12;
        public const int STATUS_ERROR_GET_PHYSICAL_PATH = 13;
        public const int STATUS_ERROR_OPEN_DEVICE = 14;
        public const int STATUS_ERROR_INIT_DISK = 15;
        public const int STATUS_ERROR_GET_VOL_GUID = 16;
        public const int STATUS_ERROR_FORMAT_VOL = 17;
        public const int STATUS_ERROR_GET_PROFILE_DIR = 18;
        public const int STATUS_ERROR_SET_MOUNT_POINT = 19;
        public const int STATUS_ERROR_REG_IMPORT = 20;
        public const int STATUS_ERROR_CHK_GRP_MEMBERSHIP = 21;
        public const int STATUS_ERROR_HANDLE_PROFILE = 22;
        public const int STATUS_ERROR_PROFILE_SUBFOLDER_REDIRECTION = 23;
        public const int STATUS_WAITING_FOR_PROFILE_DIR_SET = 100;
        public const int STATUS_IN_PROGRESS = 200;
        public const int STATUS_ALREADY_ATTACHED = 300;

        /// <summary>
        /// The reason codes reuse the numbers 0 to 4, which are also STATUS_SUCCESS and the first
        /// error codes. A bare integer therefore has to be read together with the set it came from.
        /// </summary>
        public const int PROFILE_REASON_SHORT_SID = 4;
        public const int REASON_IN_BLACK_LIST = 2;
        public const int REASON_LOCAL_PROFILE_EXISTS = 3;
        public const int REASON_NOT_IN_WHITE_LIST = 1;
        public const int REASON_PROFILE_ATTACHED = 0;
    }
}
