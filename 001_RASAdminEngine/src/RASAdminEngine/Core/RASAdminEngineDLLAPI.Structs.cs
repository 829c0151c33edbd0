/*
 * Declares the P/Invoke entry points into RemoteSettings.dll as static externs on the partial
 * NativeMethods class. The companion file's private constructor calls Sett_Init once. After that,
 * Sett_Connect returns a ulong connection handle, and most entries here take that handle as their
 * first argument until Sett_Disconnect or Sett_Shutdown. Results come back in one of two ways.
 * Some arrive as raw IntPtr strings through ref parameters, which the marshaller neither copies
 * nor frees, and Sett_FreeMem is declared for releasing native allocations. Others arrive through
 * UnicodeBuffer objects marshalled [In, Out], so native writes are copied back into the managed
 * object. Alongside either kind of output, most entries return a uint status and expose an error
 * string.
 */
using System;
using System.IO;
using System.Management.Automation;
using System.Runtime.InteropServices;
using System.Resources;

namespace RASAdminEngine.Core
{
    public partial class NativeMethods : IDisposable
    {
        // RemoteSettings.dll API Signatures

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetLanguage(ulong hRemConnHandle, uint langID);

        // Initializes the native library. Initializing the library is required in order to modify global native variables used throughout the library rather than just setting parameters on a per-instance basis.
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_Init(IntPtr notifcallback, IntPtr logcallback, bool bDebug);

        /// <summary>
        /// The version text comes back as a raw native pointer in szVersion, so the caller must
        /// turn it into a string itself. bSemVer is passed as a 4-byte Win32 BOOL, which is the
        /// default P/Invoke marshalling for bool.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern void Sett_GetVersion(bool bSemVer, ref IntPtr szVersion);

        /// <summary>
        /// The static Destructor's finalizer in the companion file calls this after logging and
        /// before ContextManager.DisconnectAllContexts. It takes no connection handle.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern void Sett_Shutdown();

        /// <summary>
        /// NativeMethods.EnableDebugLogs wraps this call and skips it when the requested value
        /// already equals m_bDebug, so the static flag and the native setting stay in step.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern void Sett_EnableDebugLogs(bool bDebug);

        // Opens a connection and returns the handle that the other APIs take in.
        [DllImport("RemoteSettings.dll", SetLastError = true)]
        internal static extern ulong Sett_Connect(LogonType logonType, [MarshalAs(UnmanagedType.LPWStr)] string username, [MarshalAs(UnmanagedType.LPWStr)] string password, [MarshalAs(UnmanagedType.LPWStr)] string server, [MarshalAs(UnmanagedType.LPWStr)] string peSession, uint dwLanguage, ref uint dwSiteID, ref IntPtr szConnectedSrv, ref IntPtr szBrokerList, ref IntPtr szError, ref UInt32 dwErrorCode, UInt32 dwRetries, bool bForce);

        // Disconnects the specific context.
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_Disconnect(ulong hRemConn, bool bLogOff);

        /// <summary>
        /// Returns a uint status. On failure, error text arrives as a native pointer through
        /// szError. bWaitAllSiteBrokers is marshalled as a 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_ApplySettings(ulong hRemConn, ref IntPtr szError, bool bWaitAllSiteBrokers);

        // Frees memory allocated by the native library.
        [DllImport("RemoteSettings.dll")]
        internal static extern void Sett_FreeMem(IntPtr pData);

        /// <summary>
        /// Both UnicodeBuffer parameters are marked [In, Out], so whatever the native side writes
        /// into them is copied back into the managed objects after the call. The bool result is
        /// read as a 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_GetDefSettings(ulong hRemConn, UInt32 dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string szName, UInt32 dwSiteID, [In, Out] UnicodeBuffer defSettings, UInt32 dwType, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Unlike Sett_GetDefSettings, this takes no connection handle or error buffer, so it is
        /// keyed by dwDefObjID alone.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_GetDefaultSettings(UInt32 dwDefObjID, [In, Out] UnicodeBuffer defSettings);

        /// <summary>
        /// The companion file calls this with level 3 after a successful Sett_Init and with level 0
        /// from the static finalizer, both times passing the same code.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_NativeLog(UInt32 dwLogLevel, UInt32 dwErrCode, [MarshalAs(UnmanagedType.LPWStr)] string szLogMsg);
        // 
        // METHOD:		WebAdminLogs(DWORD dwLogLevel)        
        // PURPOSE:		Set the log level in RDWebAdmin
        // PARAMETERS:	dwLogLevel - Level of logging, 0: Off, 3: Verbose
        // RETURN:		true - Success, false - Failure		
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_WebAdminLogs(UInt32 dwLogLevel);
        //
        // METHOD:		ZipFolder(String folderPath)        
        // PURPOSE:		Zip all files in a specified folder in the current path, the name of the zip is the directory's name
        // PARAMETERS:	szFolderPath - Absolute path to the folder to be zipped
        // RETURN:		TRUE - Success, FALSE - Failure		
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_ZipFolder([MarshalAs(UnmanagedType.LPWStr)] string szFolderPath);

        /// <summary>
        /// bRefresh crosses as a 4-byte BOOL. The result is written into the [In, Out]
        /// UnicodeBuffer, and the uint return carries the status.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetConnectionInfo(ulong hRemConn, bool bRefresh, [In, Out] UnicodeBuffer connectionInfo);

        /// <summary>
        /// UInt64 here and ulong elsewhere are the same C# type, so any handle from Sett_Connect
        /// fits. Both the version and the error text come back as raw pointers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_RemoteGetVersion(UInt64 hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szServer, ref IntPtr szVersion, ref IntPtr szError);

        /// <summary>
        /// Follows the list-object pattern keyed by dwTableID and dwSiteID. The object text lands
        /// in listObject and any error text lands in the error buffer. Both buffers are copied back
        /// because of [In, Out].
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetNewListObj(UInt64 hRemConn, UInt32 dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string szName, UInt32 dwSiteID, [In, Out] UnicodeBuffer listObject, UInt32 dwType, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// dwID is passed by ref so the native side can write back the new object's ID.
        /// InstallFlags crosses as its underlying integer, and the SID list travels as one UTF-16
        /// string rather than an array.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_SaveNewListObj(UInt64 hRemConn, UInt32 dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string szName, [MarshalAs(UnmanagedType.LPWStr)] string szData, InstallFlags installFlags, [MarshalAs(UnmanagedType.LPWStr)] string szArrRDSUsersSIDs, [MarshalAs(UnmanagedType.LPWStr)] string username, [MarshalAs(UnmanagedType.LPWStr)] string password, UInt32 siteID, ref UInt32 dwID, ref IntPtr szError);

        /// <summary>
        /// Takes no connection handle, since no session is needed for this call. Success is the
        /// 4-byte BOOL return, and failure text comes back through szError.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_CreateNewFarm([MarshalAs(UnmanagedType.LPWStr)] string szName, bool Restart, [MarshalAs(UnmanagedType.LPWStr)] string username, [MarshalAs(UnmanagedType.LPWStr)] string password, [MarshalAs(UnmanagedType.LPWStr)] string peSession, ref IntPtr szError);

        /// <summary>
        /// Same shape as Sett_CreateNewFarm, except that it does take a connection handle. It
        /// returns a BOOL and reports error text through szError.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_RemoveFarm(UInt64 hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, [MarshalAs(UnmanagedType.LPWStr)] string username, [MarshalAs(UnmanagedType.LPWStr)] string password, ref IntPtr szError);

        /// <summary>
        /// Uninstall is marshalled as a 4-byte BOOL. agentName, username and password are passed as
        /// separate UTF-16 strings alongside the table and object IDs.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_RemoveListObj(UInt64 hRemConn, UInt32 dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string szName, UInt32 dwID, bool Uninstall, [MarshalAs(UnmanagedType.LPWStr)] string agentName, [MarshalAs(UnmanagedType.LPWStr)] string username, [MarshalAs(UnmanagedType.LPWStr)] string password, ref IntPtr szError);

        /// <summary>
        /// Three outputs come back at once: szData and szAdminData as raw pointers, and objID as a
        /// written-back uint. The site is an input here.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetListObjByName(UInt64 hRemConn, UInt32 dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string szName, bool bLock, UInt32 dwSiteID, ref IntPtr szData, ref IntPtr szAdminData, ref UInt32 objID, ref IntPtr szError);

        /// <summary>
        /// Mirrors the by-name lookup, but the site ID is an output written through ref siteID
        /// rather than an input. Two extra BOOL flags come before bLock.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetListObjByID(UInt64 hRemConn, UInt32 dwTableID, UInt32 dwObjID, UInt32 dwOnBehalfObjId, bool bGetAzureStatus, bool bLock, ref IntPtr szData, ref IntPtr szAdminData, ref UInt32 siteID, ref IntPtr szError);

        /// <summary>
        /// Returns both the object list and the admin data as native pointers for one table and
        /// site. Errors come back through szError.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetListOfListObj(UInt64 hRemConn, UInt32 dwTableID, UInt32 siteID, ref IntPtr szData, ref IntPtr szAdminData, ref IntPtr szError);

        /// <summary>
        /// Unlike Sett_GetListOfListObj, this has no admin-data output; only szData and szError
        /// come back.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetListOfVirtualListObj(UInt64 hRemConn, UInt32 dwTableID, UInt32 siteID, UInt32 dwID, UInt32 dwType, [MarshalAs(UnmanagedType.LPWStr)] string szExtraParam, ref IntPtr szData, ref IntPtr szError);

        /// <summary>
        /// The unique name comes back as a raw pointer. This call has no error-string parameter, so
        /// the uint return is the only failure signal.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetUniqueName(UInt64 hRemConn, UInt32 dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string szName, UInt32 dwSiteID, ref IntPtr szUniqueName);

        /// <summary>
        /// szName and szData are UTF-16 strings. dwFlags is passed through as a plain uint.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_SetListObj(UInt64 hRemConn, UInt32 dwTableID, UInt32 dwObjID, UInt32 dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szName, UInt32 dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string szData, ref IntPtr szError);

        /// <summary>
        /// Extends Sett_SetListObj with an uninstall flag and the credentials used for it. The
        /// parameter order up to szData matches that call exactly.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_SetListObjWithUninstall(UInt64 hRemConn, UInt32 dwTableID, UInt32 dwObjID, UInt32 dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szName, UInt32 dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string szData, bool bUninstall, [MarshalAs(UnmanagedType.LPWStr)] string szUsername, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, ref IntPtr szError);

        /// <summary>
        /// Has exactly the same parameter list as Sett_UnlockObjByID below.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_LockObjByID(UInt64 hRemConn, UInt32 dwTableID, UInt32 dwObjID, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_UnlockObjByID(UInt64 hRemConn, UInt32 dwTableID, UInt32 dwObjID, ref IntPtr szError);

        /// <summary>
        /// bRemoveMembers crosses as a 4-byte BOOL. The member data travels as one UTF-16 string in
        /// szData.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_UpdateRDSGroupMap(UInt64 hRemConn, UInt32 dwObjID, UInt32 dwSiteID, bool bRemoveMembers, [MarshalAs(UnmanagedType.LPWStr)] string szData, ref IntPtr szError);

        /// <summary>
        /// dwGuestID is a UTF-16 string despite its prefix. The power state is written back into
        /// the ref uint, and the uint return is the status.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetGuestPowerState(ulong hRemConn, uint dwSiteID, uint dwProviderID, [MarshalAs(UnmanagedType.LPWStr)] string dwGuestID, ref uint dwPowerState, ref IntPtr szError);

        /// <summary>
        /// dwTimeout is passed straight through. Device data and error text both come back as
        /// native pointers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetDevicesInfo(ulong hRemConn, uint dwSiteID, uint dwTimeout, ref IntPtr szData, ref IntPtr szError);

        /// <summary>
        /// Needs no connection handle and exposes no error string. The new object text arrives
        /// through szData.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetNewAdminObj([MarshalAs(UnmanagedType.LPWStr)] string szName, ref IntPtr szData);

        /// <summary>
        /// The new admin object's ID is written back through dwID. dwAdminType is a plain uint, and
        /// szSID is a UTF-16 string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SaveNewAdminObj(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, [MarshalAs(UnmanagedType.LPWStr)] string szData, [MarshalAs(UnmanagedType.LPWStr)] string szSID, uint dwAdminType, ref uint dwID, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetListOfAdminObj(ulong hRemConn, ref IntPtr szData, ref IntPtr szAdminData, ref IntPtr szError);

        /// <summary>
        /// Looked up by SID rather than by ID. The object's ID is written back through dwObjID, and
        /// both data strings come back as pointers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAdminObj(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szSID, bool bLock, ref uint dwObjID, ref IntPtr szData, ref IntPtr szAdminData, ref IntPtr szError);

        /// <summary>
        /// bForceDelete crosses as a 4-byte BOOL. Errors come back through szError.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RemoveAdminObj(ulong hRemConn, uint dwID, bool bForceDelete, ref IntPtr szError);

        /// <summary>
        /// Takes ID, name, SID, type, enabled flag and data together in one call. The order must
        /// match the native signature exactly.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetAdminObj(ulong hRemConn, uint dwID, [MarshalAs(UnmanagedType.LPWStr)] string szName, [MarshalAs(UnmanagedType.LPWStr)] string szSID, uint dwAdminType, bool bEnabled, [MarshalAs(UnmanagedType.LPWStr)] string szData, ref IntPtr szError);

        /// <summary>
        /// szRecipients carries every recipient in a single UTF-16 string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SendTestMail(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szRecipients, ref IntPtr szError);

        /// <summary>
        /// Same signature as Sett_SendTestMail: one recipients string and an error pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SendRASInvitations(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szRecipients, ref IntPtr szError);

        /// <summary>
        /// Returns a BOOL and exposes no error string. The settings text arrives as a raw pointer
        /// in szData.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_GetPermissionSettings(ulong hRemConn, ref IntPtr szData);

        /// <summary>
        /// bIncludeAll crosses as a 4-byte BOOL. Entries and error text come back as native
        /// pointers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAdminSessionEntries(ulong hRemConn, uint dwSiteID, bool bIncludeAll, ref IntPtr szData, ref IntPtr szError);

        /// <summary>
        /// Identifies the target by a uint session ID and reports failure through szError.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_LogOffAdmin(ulong hRemConn, uint dwSessionId, ref IntPtr szError);

        /// <summary>
        /// Needs no connection handle. The new publishing object text comes back through szData.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetNewPubObj(uint dwPubType, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwSitteID, ref IntPtr szData);

        /// <summary>
        /// dwPrevious is passed by ref, so it is both an input and a value the native side may
        /// overwrite. dwID and szDataOut are outputs as well.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_CreatePubObj(ulong hRemConn, uint dwPubType, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwParentID, uint dwIconID, uint dwHDIconID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szDataIn, ref uint dwPrevious, ref uint dwID, ref IntPtr szDataOut, ref IntPtr szError);

        /// <summary>
        /// Identifies the object by dwObjID only; no site or type is given.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RemovePubObj(ulong hRemConn, uint dwObjID, ref IntPtr szError);

        /// <summary>
        /// The path the icon was saved to comes back as a raw pointer in szIconSavePath. The folder
        /// and extension are inputs.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetPubObjIcon(ulong hRemConn, uint dwPubObjID, uint dwFormat, uint dwIconSize, [MarshalAs(UnmanagedType.LPWStr)] string szIconFolderPath, [MarshalAs(UnmanagedType.LPWStr)] string szIconExt, ref IntPtr szIconSavePath, ref IntPtr szError);

        /// <summary>
        /// bLock crosses as a 4-byte BOOL. The object text and error text come back as pointers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetPubObjByID(ulong hRemConn, uint dwObjID, uint dwPubType, uint dwSiteID, bool bLock, ref IntPtr szData, ref IntPtr szError);

        /// <summary>
        /// Filters by parent ID, name, type and site, and returns the list as one pointer in
        /// szData.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetListOfPubObj(ulong hRemConn, uint dwParentID, [MarshalAs(UnmanagedType.LPWStr)] string szPubName, uint dwPubType, uint dwSiteID, bool bLock, ref IntPtr szData, ref IntPtr szError);

        /// <summary>
        /// Takes both standard and HD icon IDs along with the object's name and data.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetPubObj(ulong hRemConn, uint dwObjID, uint dwSiteID, uint dwPubType, [MarshalAs(UnmanagedType.LPWStr)] string szPubName, uint dwIconID, uint dwHDIconID, [MarshalAs(UnmanagedType.LPWStr)] string szData, ref IntPtr szError);

        /// <summary>
        /// Both icon IDs are written back through ref parameters after the icon is created from the
        /// file at dwIconIndex.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_CreateIcon(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szFilePath, uint dwIconIndex, ref uint dwIconID, ref uint dwHDIconID, ref IntPtr szError);

        /// <summary>
        /// dwSiteID is passed by ref, so the caller's value may be overwritten. The result and
        /// error text come back in [In, Out] buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetListOfPersGuestObj(ulong hRemConn, ref uint dwSiteID, [In, Out] UnicodeBuffer persGuestObj, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// The guest is identified by host ID plus a UTF-16 guest ID string within a site.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RemovePersGuestObjByID(ulong hRemConn, uint dwHostID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestID, uint dwSiteID, ref IntPtr szError);

        /// <summary>
        /// Takes user name, SID and device as separate UTF-16 strings for the guest identified by
        /// host and guest ID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetPersGuestObj(ulong hRemConn, uint dwHostID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szUserName, [MarshalAs(UnmanagedType.LPWStr)] string szSID, [MarshalAs(UnmanagedType.LPWStr)] string szDevice, ref IntPtr szError);

        /// <summary>
        /// Has exactly the same parameter list as Sett_UnlockTable below.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_LockTable(ulong hRemConn, uint dwTableID, uint dwSiteID, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_UnlockTable(ulong hRemConn, uint dwTableID, uint dwSiteID, ref IntPtr szError);

        /// <summary>
        /// Mixes buffer outputs with a written-back objID. bRetList crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetObjStatusByServerAndName(ulong hRemConn, uint dwObjType, [MarshalAs(UnmanagedType.LPWStr)] string szServer, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwSiteID, uint dwFlags, bool bRetList, [In, Out] UnicodeBuffer objStatus, ref uint objID, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// The site ID is an output through ref dwSiteID. Status and error text arrive in [In, Out]
        /// buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetStatusByID(ulong hRemConn, uint dwObjType, uint objID, uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string szVMID, [In, Out] UnicodeBuffer objStatus, ref uint dwSiteID, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// dwProviderId is one more filter alongside object type, site and flags.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetListOfStatuses(ulong hRemConn, uint dwObjType, uint siteID, uint dwFlags, uint dwProviderId, [In, Out] UnicodeBuffer listOfStatuses, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Two BOOL flags, bUninstall and bIsGuest, pick the operation's variant. Credentials are
        /// passed in clear UTF-16 strings.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_PerformRASAgentOP(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwSiteID, uint dwHostID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestID, [MarshalAs(UnmanagedType.LPWStr)] string username, [MarshalAs(UnmanagedType.LPWStr)] string password, bool bUninstall, bool bIsGuest, ref IntPtr szError);

        /// <summary>
        /// Passes a level, a duration in seconds and a port for the named server.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetLogLevel(ulong hRemConn, uint dwObjType, [MarshalAs(UnmanagedType.LPWStr)] string szServerName, uint dwLogLevel, uint dwDurationSeconds, uint dwPort, ref IntPtr szError);

        /// <summary>
        /// bAllFiles crosses as a 4-byte BOOL and comes after the port.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ClearLog(ulong hRemConn, uint dwObjType, [MarshalAs(UnmanagedType.LPWStr)] string szServerName, uint dwPort, bool bAllFiles, ref IntPtr szError);

        /// <summary>
        /// The trailing append flag comes after ref szError. Arguments bind by position, so callers
        /// must keep that order.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RetrieveLog(ulong hRemConn, uint dwObjType, [MarshalAs(UnmanagedType.LPWStr)] string szServerName, [MarshalAs(UnmanagedType.LPWStr)] string szLogPath, uint dwPort, bool bAllFiles, ref IntPtr szError, bool append);

        /// <summary>
        /// A byte array of blittable elements is pinned and passed as a bare pointer, so the native
        /// side receives no length with it.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_IsOSSupported(uint dwObjType, byte[] osVer);

        /// <summary>
        /// Both masks are written back through ref uint. The BOOL return is the success flag.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_GetDelegateMasksForType(uint dwUIType, ref uint dwDelegateMask, ref uint dwObjPermMask);

        /// <summary>
        /// Needs no connection handle. The result is the uint return value itself.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAutoEnabledForPermissions(uint dwPermission);

        /// <summary>
        /// Reads the permission object for one admin ID into an [In, Out] buffer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetPermObj(ulong hRemConn, uint dwAdminID, [In, Out] UnicodeBuffer permObj, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Writes permission data for one admin ID as a single UTF-16 string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetPermObj(ulong hRemConn, uint dwAdminID, [MarshalAs(UnmanagedType.LPWStr)] string szData, ref IntPtr szError);

        /// <summary>
        /// Fills the certificate list for one site into an [In, Out] buffer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetListOfCertObj(ulong hRemConn, uint dwSiteID, [In, Out] UnicodeBuffer listOfCert, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// The certificate's ID is written back through dwID. Data and errors arrive in [In, Out]
        /// buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetCertObjByName(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwSiteID, bool bLock, ref uint dwID, [In, Out] UnicodeBuffer certObj, [In, Out] UnicodeBuffer error);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetCertObjByID(ulong hRemConn, uint dwID, bool bLock, [In, Out] UnicodeBuffer certObj, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Takes both a private-key path and a certificate path. The new certificate's ID comes
        /// back through dwID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ImportCertificate(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szDescription, [MarshalAs(UnmanagedType.LPWStr)] string szPrivateKeyFilePath, [MarshalAs(UnmanagedType.LPWStr)] string szCertificateFilePath, uint dwUsage, bool bEnabled, ref uint dwID, ref IntPtr szError);

        /// <summary>
        /// The long string list binds by position. Of the three generate entries, only this one
        /// takes dwExpireInMonths.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GenerateSelfSignedCertificate(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwSiteId, [MarshalAs(UnmanagedType.LPWStr)] string szDescription, uint dwUsage, bool bEnabled, uint dwKeySize, [MarshalAs(UnmanagedType.LPWStr)] string szCountryCode, uint dwExpireInMonths, [MarshalAs(UnmanagedType.LPWStr)] string szFullStateOrProvince, [MarshalAs(UnmanagedType.LPWStr)] string szCity, [MarshalAs(UnmanagedType.LPWStr)] string szOrganisation, [MarshalAs(UnmanagedType.LPWStr)] string szOrganisationUnit, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szCommonName, [MarshalAs(UnmanagedType.LPWStr)] string szAlternateName, ref uint dwId, ref IntPtr szError);

        /// <summary>
        /// Shares most parameters with the self-signed entry, but has no expiry and adds
        /// szRequestFile just before szAlternateName.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GenerateRequestCertificate(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwSiteId, [MarshalAs(UnmanagedType.LPWStr)] string szDescription, uint dwUsage, bool bEnabled, uint dwKeySize, [MarshalAs(UnmanagedType.LPWStr)] string szCountryCode, [MarshalAs(UnmanagedType.LPWStr)] string szFullStateOrProvince, [MarshalAs(UnmanagedType.LPWStr)] string szCity, [MarshalAs(UnmanagedType.LPWStr)] string szOrganisation, [MarshalAs(UnmanagedType.LPWStr)] string szOrganisationUnit, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szCommonName, [MarshalAs(UnmanagedType.LPWStr)] string szRequestFile, [MarshalAs(UnmanagedType.LPWStr)] string szAlternateName, ref uint dwId, ref IntPtr szError);

        /// <summary>
        /// Same parameter list as the request entry without szRequestFile. The new ID comes back
        /// through dwId.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GenerateLetsEncryptCertificate(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwSiteId, [MarshalAs(UnmanagedType.LPWStr)] string szDescription, uint dwUsage, bool bEnabled, uint dwKeySize, [MarshalAs(UnmanagedType.LPWStr)] string szCountryCode, [MarshalAs(UnmanagedType.LPWStr)] string szFullStateOrProvince, [MarshalAs(UnmanagedType.LPWStr)] string szCity, [MarshalAs(UnmanagedType.LPWStr)] string szOrganisation, [MarshalAs(UnmanagedType.LPWStr)] string szOrganisationUnit, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szCommonName, [MarshalAs(UnmanagedType.LPWStr)] string szAlternateName, ref uint dwId, ref IntPtr szError);

        /// <summary>
        /// Takes separate public-key and intermediate file paths alongside the data string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetCertObj(ulong hRemConn, uint dwObjID, [MarshalAs(UnmanagedType.LPWStr)] string szName, [MarshalAs(UnmanagedType.LPWStr)] string szData, [MarshalAs(UnmanagedType.LPWStr)] string szPublicKeyFilePath, [MarshalAs(UnmanagedType.LPWStr)] string szIntermediateFilePath, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RemoveCertObj(ulong hRemConn, uint dwID, ref IntPtr szError);

        /// <summary>
        /// Passes a command code and a reason code for one certificate ID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_InvokeCertCmd(ulong hRemConn, uint dwId, uint dwCmd, uint dwReason, ref IntPtr szError);

        /// <summary>
        /// The text comes back in the eula buffer and errors in the error buffer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetLetsEncryptEULA(ulong hRemConn, [In, Out] UnicodeBuffer eula, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Fills two outputs, the default object and its admin data. bLock crosses as a 4-byte
        /// BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetDefaultListObj(ulong hRemConn, uint dwType, uint dwSiteID, bool bLock, [In, Out] UnicodeBuffer defListObj, [In, Out] UnicodeBuffer adminData, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Writes the default object for one type and site as a UTF-16 string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetDefaultListObj(ulong hRemConn, uint dwType, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szData, ref IntPtr szError);

        /// <summary>
        /// Takes the same type and site keys as Sett_SetDefaultListObj.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_UnlockDefaultListObj(ulong hRemConn, uint dwType, uint dwSiteID, ref IntPtr szError);

        /// <summary>
        /// Returns the table into an [In, Out] buffer. bLock crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetGenTable(ulong hRemConn, uint dwTableID, uint dwSiteID, bool bLock, [In, Out] UnicodeBuffer genTable, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Sends the new table data and receives the previous data back as a raw pointer in
        /// szOldData.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetGenTable(ulong hRemConn, uint dwTableID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szNewData, ref IntPtr szOldData, ref IntPtr szError);

        /// <summary>
        /// Names, local paths and remote paths each travel as one UTF-16 string, so all entries for
        /// a batch are packed into those three strings.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_UploadFiles(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szFileNames, [MarshalAs(UnmanagedType.LPWStr)] string szLocalPaths, [MarshalAs(UnmanagedType.LPWStr)] string szRemotePaths, ref IntPtr szError);

        /// <summary>
        /// Same signature as Sett_UploadFiles, so files are passed in the same three packed
        /// strings.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_UploadFontFiles(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szFileNames, [MarshalAs(UnmanagedType.LPWStr)] string szLocalPaths, [MarshalAs(UnmanagedType.LPWStr)] string szRemotePaths, ref IntPtr szError);

        /// <summary>
        /// Handles a single file name and path pair. bDeleteAfterDownload crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_DownloadFiles(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szFileName, [MarshalAs(UnmanagedType.LPWStr)] string szLocalPath, [MarshalAs(UnmanagedType.LPWStr)] string szRemotePath, bool bDeleteAfterDownload, ref IntPtr szError);

        /// <summary>
        /// Needs no connection handle. It writes a PFX at szPFXFile for szHostName, protected by
        /// szPassword.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_CreateSelfSignedCertificatePfx([MarshalAs(UnmanagedType.LPWStr)] string szPFXFile, [MarshalAs(UnmanagedType.LPWStr)] string szHostName, [MarshalAs(UnmanagedType.LPWStr)] string szPassword);

        /// <summary>
        /// Needs no connection handle. The key and certificate come back in two [In, Out] buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_ReadPfxAsPem([MarshalAs(UnmanagedType.LPWStr)] string szPFXFile, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, [In, Out] UnicodeBuffer key, [In, Out] UnicodeBuffer cert);

        /// <summary>
        /// The two ref bool flags are marshalled as pointers to 4-byte BOOLs, which the native side
        /// sets to report what the PFX held.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_ConvertPfxToPem(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szPFXFile, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, [MarshalAs(UnmanagedType.LPWStr)] string szPEMFile, ref bool bContainsKey, ref bool bContainsCert, ref IntPtr szError);

        /// <summary>
        /// Takes the certificate and key file paths. Failure text comes back through szError.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_ValidSSLFiles(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szCertificateFile, [MarshalAs(UnmanagedType.LPWStr)] string szPrivateKeyFile, ref IntPtr szError);
        #region
        ///////////                     generic machine import/export                       //////////////////////////
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_Export(UInt64 hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string smPath, int flag, uint timeout, ref IntPtr szError);

        /// <summary>
        /// Counterpart to Sett_Export just above. Both take a path and an int flag, but only
        /// Sett_Export also takes a timeout.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_Import(UInt64 hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string smPath, int flag, ref IntPtr szError);
        #endregion

        /// <summary>
        /// bURL crosses as a 4-byte BOOL alongside Path. The result arrives in the idp buffer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ImportIDP(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string Path, bool bURL, [In, Out] UnicodeBuffer idp, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Needs no connection handle. The encoded value comes back as a raw pointer in szEnc.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_HashEnc([MarshalAs(UnmanagedType.LPWStr)] string szClearValue, uint dwTableID, ref IntPtr szEnc);

        /// <summary>
        /// bTenantKey has a C# default of false, so callers may omit it. nDataLen is written back
        /// along with the encrypted pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_Enc([MarshalAs(UnmanagedType.LPWStr)] string szDec, ref IntPtr szEnc, ref uint nDataLen, bool clientEncrypt, bool bTenantKey = false);

        /// <summary>
        /// Also defaults bTenantKey to false. The decoded text comes back as a raw pointer in
        /// szDec.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_Dec([MarshalAs(UnmanagedType.LPWStr)] string szEnc, ref IntPtr szDec, bool bTenantKey = false);

        /// <summary>
        /// bActivate crosses as a 4-byte BOOL. The outcome text returns through szResult rather
        /// than an szError parameter.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ActivateLicense(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, [MarshalAs(UnmanagedType.LPWStr)] string szLicenseKey, [MarshalAs(UnmanagedType.LPWStr)] string szMacAddress, bool bActivate, ref IntPtr szResult);

        /// <summary>
        /// Account email and password are passed as UTF-16 strings. Results and errors come back in
        /// [In, Out] buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetSubscriptions(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, [In, Out] UnicodeBuffer subscriptions, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// bUseCache crosses as a 4-byte BOOL. Details and errors arrive in buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetLicenseDetails(ulong hRemConn, bool bUseCache, [In, Out] UnicodeBuffer licenseDetails, [In, Out] UnicodeBuffer error);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SendResetPasswordRequest(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, ref IntPtr szError);

        /// <summary>
        /// Eleven UTF-16 strings bind by position after the handle, so their order must match the
        /// native signature.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RegisterAccount(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szFirstName, [MarshalAs(UnmanagedType.LPWStr)] string szLastName, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, [MarshalAs(UnmanagedType.LPWStr)] string szLocale, [MarshalAs(UnmanagedType.LPWStr)] string szCompanyName, [MarshalAs(UnmanagedType.LPWStr)] string szCompanyCountry, [MarshalAs(UnmanagedType.LPWStr)] string szCompanyState, [MarshalAs(UnmanagedType.LPWStr)] string szCompanyZipCode, [MarshalAs(UnmanagedType.LPWStr)] string szBusinessPhone, ref IntPtr szError);

        /// <summary>
        /// bIsDesktopOnly crosses as a 4-byte BOOL alongside template, provider and site IDs.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetTemplateGuestList(ulong hRemConn, uint dwTemplateID, uint dwProviderID, [MarshalAs(UnmanagedType.LPWStr)] string szPersUserName, uint dwSiteID, bool bIsDesktopOnly, [In, Out] UnicodeBuffer templateGuestList, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Passes the action code dwVMAction for one VM identified by szVMID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_VDIControlGuest(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szVMID, uint dwProviderID, uint dwSiteID, uint dwVMAction, ref IntPtr szError);

        /// <summary>
        /// InstallFlags crosses as its underlying integer. The SID list is a single UTF-16 string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SaveNewVDIGuestObj(ulong hRemConn, uint dwHostID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestID, [MarshalAs(UnmanagedType.LPWStr)] string szComputerName, InstallFlags installFlags, [MarshalAs(UnmanagedType.LPWStr)] string szArrRDSUsersSIDs, [MarshalAs(UnmanagedType.LPWStr)] string szUsername, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, ref IntPtr szError);

        /// <summary>
        /// Takes two BOOL flags, bUninstall and bClearAgentVersion, on either side of the
        /// credentials.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RemoveVDIGuestObj(ulong hRemConn, uint dwHostID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestID, [MarshalAs(UnmanagedType.LPWStr)] string szComputerName, bool bUninstall, [MarshalAs(UnmanagedType.LPWStr)] string szUsername, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, bool bClearAgentVersion, ref IntPtr szError);

        /// <summary>
        /// Combines object data, guest identity, credentials and install flags in one call. The new
        /// ID comes back through dwID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SaveNewVDITemplateObj(ulong hRemConn, uint dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string szName, [MarshalAs(UnmanagedType.LPWStr)] string szData, uint dwHostID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestID, [MarshalAs(UnmanagedType.LPWStr)] string szComputerName, [MarshalAs(UnmanagedType.LPWStr)] string szUsername, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, InstallFlags installFlags, ref uint dwID, ref IntPtr szError);

        /// <summary>
        /// Needs no connection handle. The input is a UTF-16 string, and the output comes back as a
        /// raw pointer in rDataOut.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_AddRemoveDefaults(uint action, uint dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string rDataIn, ref IntPtr rDataOut, uint dwFlags);

        /// <summary>
        /// bDeleteAllCreatedGuests crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RemoveVDITemplateObj(ulong hRemConn, uint dwTableID, uint dwID, bool bDeleteAllCreatedGuests, ref IntPtr szError);

        /// <summary>
        /// Same parameter order as Sett_SetListObj.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SetVDITemplateObj(ulong hRemConn, uint dwTableID, uint dwObjID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string szData, ref IntPtr szError);

        /// <summary>
        /// Three BOOL flags follow the IDs. They bind by position, so their order matters.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ToggleVDITemplateMaintenance(ulong hRemConn, uint dwTableID, uint dwID, uint dwTemplateVersionID, uint dwSiteID, bool bForceStopUpdateGuests, bool bEnterMaintenance, bool bCreateVersion, ref IntPtr szError);

        /// <summary>
        /// bRecreateAllGuests crosses as a 4-byte BOOL alongside a single szGuestID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RecreateVDITemplateGuests(ulong hRemConn, uint dwHostID, uint dwTemplateID, uint dwTemplateVersionID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestID, bool bRecreateAllGuests, ref IntPtr szError);

        /// <summary>
        /// dwNoOfGuestsToCreate is a plain count passed with the template and version IDs.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_CreateNewVDITemplateGuests(ulong hRemConn, uint dwHostID, uint dwTemplateID, uint dwTemplateVersionID, uint dwSiteID, uint dwNoOfGuestsToCreate, ref IntPtr szError);

        /// <summary>
        /// Needs no connection handle. The encrypted pointer and its length are both written back.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_EncTemplatePass([MarshalAs(UnmanagedType.LPWStr)] string szDec, ref IntPtr szEnc, ref uint nDataLen);

        /// <summary>
        /// bUnicode crosses as a 4-byte BOOL. The decoded text comes back as a raw pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_DecTemplatePass([MarshalAs(UnmanagedType.LPWStr)] string szEnc, bool bUnicode, ref IntPtr szDec);

        /// <summary>
        /// Passes a command code and two UTF-16 data strings for one server within a site.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ExecuteRDSCommand(ulong hRemConn, uint dwServerID, uint dwSiteID, uint dwCmd, uint dwID, [MarshalAs(UnmanagedType.LPWStr)] string rData, [MarshalAs(UnmanagedType.LPWStr)] string rDataEx, ref IntPtr szError);

        /// <summary>
        /// Passes a command code, a process ID, and a message title and body for one guest.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ExecuteVDISessionCommand(ulong hRemConn, uint dwServerID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestID, [MarshalAs(UnmanagedType.LPWStr)] string szGuestName, uint dwSiteID, uint dwCmd, uint processID, [MarshalAs(UnmanagedType.LPWStr)] string szMsgTitle, [MarshalAs(UnmanagedType.LPWStr)] string szMsg, ref IntPtr szError);

        /// <summary>
        /// Every filter is passed on each call, positionally. The sessions come back in the
        /// rdSessions buffer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetListOfRDSessions(ulong hRemConn, uint dwSiteID, uint dwSource, uint dwServerID, [MarshalAs(UnmanagedType.LPWStr)] string szServerName, [MarshalAs(UnmanagedType.LPWStr)] string szHostId, [MarshalAs(UnmanagedType.LPWStr)] string szHostName, uint dwState, [MarshalAs(UnmanagedType.LPWStr)] string szUser, [MarshalAs(UnmanagedType.LPWStr)] string szIP, uint dwThemeID, uint dwGroupID, uint dwAppID, uint dwSessionType, uint dwSessionID, [In, Out] UnicodeBuffer rdSessions, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Filters by one package name within a site.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAppPackageVersions(ulong hRemConn, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string rAppPackageName, [In, Out] UnicodeBuffer appPackageVersions, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Needs no connection handle. bPng crosses as a 4-byte BOOL, and the path comes back as a
        /// pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetWorkAreaImagePath(ref IntPtr szWorkareaImagePath, uint dwImageId, bool bPng, ref IntPtr szError);

        /// <summary>
        /// The new object's ID is written back through dwNewPubID. Its data arrives in the pubObj
        /// buffer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_DuplicatePubObj(ulong hRemConn, uint dwID, uint dwParentID, uint dwPreviousID, ref uint dwNewPubID, [In, Out] UnicodeBuffer pubObj, [In, Out] UnicodeBuffer error);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SortPubObj(ulong hRemConn, uint dwID, ref IntPtr szError);

        /// <summary>
        /// Takes a target parent ID and the ID of the object to place it after.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_MovePubObj(ulong hRemConn, uint dwID, uint dwParentID, uint dwPreviousID, ref IntPtr szError);

        /// <summary>
        /// The result comes back through rData and errors through rError, rather than the usual
        /// szData and szError names.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_PubEffectiveAccess(ulong hRemConn, uint dwSiteId, [MarshalAs(UnmanagedType.LPWStr)] string szUsername, [MarshalAs(UnmanagedType.LPWStr)] string szDeviceName, uint dwDeviceOS, [MarshalAs(UnmanagedType.LPWStr)] string szPrivateIP, [MarshalAs(UnmanagedType.LPWStr)] string szPublicIP, [MarshalAs(UnmanagedType.LPWStr)] string szHardwareId, [MarshalAs(UnmanagedType.LPWStr)] string szGatewayIP, uint dwThemeId, ref IntPtr rData, ref IntPtr rError);

        /// <summary>
        /// Unlike the other string parameters here, szIconData is marshalled as a narrow LPStr, so
        /// its characters are converted to ANSI bytes.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_CreateIconFromData(ulong hRemConn, [MarshalAs(UnmanagedType.LPStr)] string szIconData, uint dwIconSize, uint dwIconDimensions, bool bHDIconType, ref uint dwIconID, ref IntPtr szError);

        /// <summary>
        /// bIncrement crosses as a 4-byte BOOL and decides the direction of the reorder between the
        /// two object IDs.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ReorderObjectsPriority(ulong hRemConn, uint dwSelectedObjID, uint dwAffectedObjID, uint dwTableID, uint dwSiteID, bool bIncrement, ref IntPtr szError);

        /// <summary>
        /// Carries two credential pairs and two BOOL flags. They bind by position, so their order
        /// matters.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_DoPromotePA(ulong hRemConn, uint dwSelectedObjID, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, [MarshalAs(UnmanagedType.LPWStr)] string szKey, [MarshalAs(UnmanagedType.LPWStr)] string szMacAddress, bool bActivate, [MarshalAs(UnmanagedType.LPWStr)] string szPAUsername, [MarshalAs(UnmanagedType.LPWStr)] string szPAPassword, bool bForce, ref IntPtr szError);

        /// <summary>
        /// Adds site and broker IDs in front of the same parameter list as Sett_DoPromotePA.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_DoPromoteSite(ulong hRemConn, uint dwSiteID, uint dwBrokerID, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, [MarshalAs(UnmanagedType.LPWStr)] string szKey, [MarshalAs(UnmanagedType.LPWStr)] string szMacAddress, bool bActivate, [MarshalAs(UnmanagedType.LPWStr)] string szPAUsername, [MarshalAs(UnmanagedType.LPWStr)] string szPAPassword, bool bForce, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GenerateCBAPIToken(ulong hRemConn, uint dwServerID, ref IntPtr szError);

        /// <summary>
        /// Declared with out rather than ref, so callers need not initialize szHash before the
        /// call.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_GenerateHash(ulong hRemConn, uint dwJoinHashType, out IntPtr szHash);

        /// <summary>
        /// Every parameter after the handle is a UTF-16 string except the error pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SendTenantInvitationEmail(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szEmail, [MarshalAs(UnmanagedType.LPWStr)] string szFarmName, [MarshalAs(UnmanagedType.LPWStr)] string szRegistrationHash, [MarshalAs(UnmanagedType.LPWStr)] string szEmailBody, [MarshalAs(UnmanagedType.LPWStr)] string szLogonType, ref IntPtr szError);

        /// <summary>
        /// szSaveZipPath is passed with the request fields as a separate UTF-16 string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_SendSupportRequest(ulong hRemConn, uint dwSupportType, [MarshalAs(UnmanagedType.LPWStr)] string szName, [MarshalAs(UnmanagedType.LPWStr)] string szCompany, [MarshalAs(UnmanagedType.LPWStr)] string szSubject, [MarshalAs(UnmanagedType.LPWStr)] string szMsg, [MarshalAs(UnmanagedType.LPWStr)] string szSaveZipPath, ref IntPtr szError);

        /// <summary>
        /// CAType from OutputModels crosses as its underlying integer. The remaining credentials
        /// and keys are UTF-16 strings.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_VerifyADSettings(ulong hRemConn, uint dwSiteID, uint dwAgentID, OutputModels.CAType caType, [MarshalAs(UnmanagedType.LPWStr)] string szCAServer, [MarshalAs(UnmanagedType.LPWStr)] string szEAUser, [MarshalAs(UnmanagedType.LPWStr)] string szEAPW, [MarshalAs(UnmanagedType.LPWStr)] string szNLAUser, [MarshalAs(UnmanagedType.LPWStr)] string szNLAPW, [MarshalAs(UnmanagedType.LPWStr)] string szAccessKeyId, [MarshalAs(UnmanagedType.LPWStr)] string szSecretAccessKey, [MarshalAs(UnmanagedType.LPWStr)] string szRegion, ref IntPtr szError);

        /// <summary>
        /// Returns result data and error text as two native pointers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ValidateMFAADAccess(ulong hRemConn, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string adAttribute, [MarshalAs(UnmanagedType.LPWStr)] string UPN, ref IntPtr szData, ref IntPtr szError);

        /// <summary>
        /// bCostInsights crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_CheckProviderCredentials(ulong hRemCon, uint dwProviderId, bool bCostInsights, ref IntPtr szError);

        /// <summary>
        /// Needs no connection handle and exposes no error string. The uint return is the only
        /// result.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_ValidateLDAP([MarshalAs(UnmanagedType.LPWStr)] string szAccount, [MarshalAs(UnmanagedType.LPWStr)] string szType);

        /// <summary>
        /// The group ID is written back through ref groupId.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetGroupIdForRDS(ulong hRemConn, uint RDSid, ref uint groupId, ref IntPtr szError);

        /// <summary>
        /// Sett_GetLastErrorCode, Sett_GetLastAgentState and Sett_GetLatestProviderVersion each
        /// take a single uint type code and return a uint, with no handle.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetLastErrorCode(uint dwErrorCodeType);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetLastAgentState(uint dwAgentStateType);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetLatestProviderVersion(uint dwProviderType);

        /// <summary>
        /// Needs no connection handle. All arguments arrive as one UTF-16 string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_ValidateNotifScriptArgs([MarshalAs(UnmanagedType.LPWStr)] string allArgs);

        /// <summary>
        /// Needs no error buffer. The settings come back in adminSettings.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetCurrentAdminSettings(ulong hRemConn, [In, Out] UnicodeBuffer adminSettings);

        /// <summary>
        /// The image path is passed as a UTF-16 string. Packages and errors come back in buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetListOfAppPackagesFromNetworkShare(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string MSIXImagePath, [In, Out] UnicodeBuffer appPackages, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Needs no connection handle. The result is the 4-byte BOOL return.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_IsUserALocalAdmin([MarshalAs(UnmanagedType.LPWStr)] string szUsername, [MarshalAs(UnmanagedType.LPWStr)] string szPassword);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_InvokeClearSessionsIDCache(ulong hRemConn);

        /// <summary>
        /// A C# long is 64-bit, so discReason occupies eight bytes. bSAMLSession crosses as a
        /// 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetRdpErrorMessage(long discReason, bool bSAMLSession, ref IntPtr szMsg);

        /// <summary>
        /// Sett_GetRASServerInstallationPath and Sett_GetRASBinPath return their path only as a raw
        /// pointer and need no handle.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetRASServerInstallationPath(ref IntPtr szRASSrvInstPath);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetRASBinPath(ref IntPtr szPath);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RecreateHosts(ulong hRemConn, uint dwTableID, uint dwSiteID, uint dwHostPoolID, ref IntPtr szError);

        /// <summary>
        /// Takes both a pool name and a pool ID, plus a host count.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_CreateAndAddHostsToHostPool(ulong hRemConn, uint dwTableID, [MarshalAs(UnmanagedType.LPWStr)] string rHostPoolName, uint dwSiteID, uint dwHostPoolID, uint dwNoOfHostsToCreate, ref IntPtr szError);

        /// <summary>
        /// Passes both an account name and a SID as UTF-16 strings.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_AssignUserToAVDHostPool(ulong hRemConn, uint dwAVDHostPoolId, [MarshalAs(UnmanagedType.LPWStr)] string rAccount, [MarshalAs(UnmanagedType.LPWStr)] string rSID, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetLicenseUsage(ulong hRemConn, [In, Out] UnicodeBuffer licenseUsage);

        /// <summary>
        /// InstallFlags crosses as its underlying integer. rVMID identifies the target as a UTF-16
        /// string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_InstallAgent(ulong hRemConn, uint dwSiteId, uint dwProviderId, InstallFlags installFlags, [MarshalAs(UnmanagedType.LPWStr)] string szUsername, [MarshalAs(UnmanagedType.LPWStr)] string szPassword, [MarshalAs(UnmanagedType.LPWStr)] string rVMID, ref IntPtr szError);

        /// <summary>
        /// The Admin_ entries follow the same handle-first, pointer-output pattern as the Sett_
        /// ones.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Admin_ResolveDNS(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, uint dwVersion, uint dwSiteID, ref IntPtr szData, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Admin_ResolveFQDN(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szServer, uint dwSiteID, ref IntPtr szData, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Admin_GetADLocations(ulong hRemConn, uint dwSiteID, uint adLocType, [MarshalAs(UnmanagedType.LPWStr)] string szLocation, ref IntPtr szData, ref IntPtr szError);

        /// <summary>
        /// bADExactMatch crosses as a 4-byte BOOL. attributes and filters are plain uint values.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Admin_GetADObjects(ulong hRemConn, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szLocation, uint attributes, uint filters, [MarshalAs(UnmanagedType.LPWStr)] string szNameFilter, [MarshalAs(UnmanagedType.LPWStr)] string szSIDFilter, bool bADExactMatch, ref IntPtr szData, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Admin_GetInstalledApps(ulong hRemConn, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szServerIDList, [In, Out] UnicodeBuffer installedApps, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// The marshalled uint array reaches native code as a bare pointer, so countPubFromIds must
        /// carry its length. That count is a 64-bit long.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Admin_NewInstalledApps(ulong hRemConn, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szXML, uint publishType, uint dwParentID, uint dwPreviousID, [In] uint[] pubFromIds, long countPubFromIds, uint dwEnableMode, [MarshalAs(UnmanagedType.LPWStr)] string szMaintenanceMsgs, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Admin_StartCheckAgent(ulong hRemConn, uint dwObjType, [MarshalAs(UnmanagedType.LPWStr)] string szServer, uint dwSiteID, ref IntPtr szData, ref IntPtr szError);

        /// <summary>
        /// EventGroups crosses as its underlying integer. Here both the site ID and the array count
        /// are 64-bit ulong.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Admin_SubscribeToEventGroups(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string channelName, ulong dwSiteID, EventGroups eventGroups, [In] uint[] agentTypesFilter, ulong countAgentTypesFilter, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_JoinTenantBroker(ulong hRemConn, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string rHashKey, [MarshalAs(UnmanagedType.LPWStr)] string szTenantBroker, [MarshalAs(UnmanagedType.LPWStr)] string szTenantName, [MarshalAs(UnmanagedType.LPWStr)] string szPublicDomainAddress, ref IntPtr szError);

        /// <summary>
        /// dwType is the only selector besides the site ID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_UnjoinTenantBroker(ulong hRemConn, uint dwSiteID, uint dwType, ref IntPtr szError);

        /// <summary>
        /// PasswordEncoding from OutputModels crosses as its underlying integer. The three bools
        /// each cross as 4-byte BOOLs.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_CheckConnectionMFA([MarshalAs(UnmanagedType.LPWStr)] string szServer, [MarshalAs(UnmanagedType.LPWStr)] string szBackupServer, uint dwPort, bool bIsSerialMode, uint dwTimeout, uint dwRetries, OutputModels.MFA.PasswordEncoding dwPwdEncoding, bool bEnforceMessageAuthenticator, ref IntPtr szError);

        /// <summary>
        /// Users has no MarshalAs, so under the default ANSI character set each element crosses as
        /// a narrow string. CountUsers must give the array's length.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint MFA_ResetUsers(ulong hRemConn, ulong dwSiteID, [In] string[] Users, int CountUsers, uint dwMFAID, uint dwMFAType, ref IntPtr szError);

        /// <summary>
        /// Takes the same MFA keys as MFA_ResetUsers but has no user list.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint MFA_ResetAllUsers(ulong hRemConn, ulong dwSiteID, uint dwMFAID, uint dwMFAType, ref IntPtr szError);

        /// <summary>
        /// The user data is passed as one UTF-16 string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint MFA_ImportUsers(ulong hRemConn, ulong dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string rDataIn, uint dwMFAID, uint dwMFAType, ref IntPtr szError);

        /// <summary>
        /// The pattern is a UTF-16 string. Matches and errors come back in buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint MFA_FindUsers(ulong hRemConn, ulong dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string rUserPattern, uint dwMFAID, uint dwMFAType, [In, Out] UnicodeBuffer users, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// The site ID is a 64-bit ulong here. The router ID is written back through ref.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_HALBComputeVirtualRouterID(ulong hRemConn, ulong dwSiteID, ref uint virtualRouterID, ref IntPtr szError);

        /// <summary>
        /// Takes a device IP and a device password as UTF-16 strings.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_UnInitializeHALBDevice(ulong hRemConnHandle, [MarshalAs(UnmanagedType.LPWStr)] string deviceIP, [MarshalAs(UnmanagedType.LPWStr)] string devicePassword, ref IntPtr szError);

        /// <summary>
        /// logsFilePath names the local file passed alongside the device IP and password.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RetrieveHALBDeviceLog(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string deviceIP, [MarshalAs(UnmanagedType.LPWStr)] string password, [MarshalAs(UnmanagedType.LPWStr)] string logsFilePath, ref IntPtr szError);

        /// <summary>
        /// Same as Sett_UnInitializeHALBDevice plus a 64-bit site ID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_InitializeHALBDevice(ulong hRemConnHandle, ulong dwSiteId, [MarshalAs(UnmanagedType.LPWStr)] string deviceIP, [MarshalAs(UnmanagedType.LPWStr)] string devicePassword, ref IntPtr szError);

        /// <summary>
        /// deviceId is a 64-bit ulong. bEnable crosses as a 4-byte BOOL.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_EnableHALBLogs(ulong hRemConnHandle, ulong dwSiteId, ulong deviceId, bool bEnable, ref IntPtr szError);

        /// <summary>
        /// dwNumberOfHosts is a plain count passed with pool and site IDs.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_NewAVDHost(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szAzureID, uint dwSiteID, uint dwHostPoolID, uint dwNumberOfHosts, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RemoveAVDHost(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szHostID, uint dwSiteID, uint dwHostPoolID, uint dwProviderID, ref IntPtr szError);

        /// <summary>
        /// The host is identified by a UTF-16 ID and a provider ID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAVDHost(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szAzureID, uint dwProviderID, [In, Out] UnicodeBuffer avdHost, [In, Out] UnicodeBuffer error);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAVDPredefinedImages(ulong hRemConn, [In, Out] UnicodeBuffer avdPredefinedImages, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// dwRequestType sits with location, publisher, offer and SKU strings, all passed on each
        /// call.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAVDVMImageGenericData(ulong hRemConn, uint dwSiteID, uint dwProviderID, uint dwRequestType, [MarshalAs(UnmanagedType.LPWStr)] string szLocation, [MarshalAs(UnmanagedType.LPWStr)] string szPublisher, [MarshalAs(UnmanagedType.LPWStr)] string szOffer, [MarshalAs(UnmanagedType.LPWStr)] string szSKU, [In, Out] UnicodeBuffer avdImageGenericData, [In, Out] UnicodeBuffer error);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAVDGalleryList(ulong hRemConn, uint dwSiteId, uint dwProviderId, [In, Out] UnicodeBuffer avdGalleryList, [In, Out] UnicodeBuffer error);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetAVDGalleryImageList(ulong hRemConn, uint dwSiteId, uint dwProviderId, [MarshalAs(UnmanagedType.LPWStr)] string rName, [MarshalAs(UnmanagedType.LPWStr)] string rResourceGroup, [In, Out] UnicodeBuffer avdGalleryImageList, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// bIsDesktopOnly crosses as a 4-byte BOOL. dwType is the last filter before the buffers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_GetHostList(ulong hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szVMID, uint dwProviderID, uint dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szPersUserName, bool bIsDesktopOnly, uint dwType, [In, Out] UnicodeBuffer hostList, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Takes table, object, pool, provider and site IDs together with a UTF-16 ID string.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_Repair(ulong hRemConn, uint dwTableId, uint dwId, [MarshalAs(UnmanagedType.LPWStr)] string szAzureID, uint dwHostPoolId, uint dwProviderId, uint dwSiteId, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RetryLastAction(ulong hRemConn, uint dwTemplateId, uint dwSiteId, uint dwProviderId, uint dwType, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_StopOptimization(ulong hRemConn, uint dwProviderId, [MarshalAs(UnmanagedType.LPWStr)] string szHostID, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_RetryAppPackageStaging(ulong hRemConn, uint siteId, uint dwHostId, [MarshalAs(UnmanagedType.LPWStr)] string packageName, ref IntPtr szError);

        /// <summary>
        /// The success text and the error text both come back as raw pointers.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_DetectClientIPFromServiceURL(ulong m_handle, [MarshalAs(UnmanagedType.LPWStr)] string rServiceURL, ref IntPtr szSuccess, ref IntPtr szError);

        /// <summary>
        /// bEnable crosses as a 4-byte BOOL alongside table, object and type IDs.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern uint Sett_EnablePrintingScanning(ulong m_handle, uint dwTableID, uint dwID, uint dwType, bool bEnable, ref IntPtr szError);
        #region
        /// <summary>
        /// bIsLightTheme crosses as a 4-byte BOOL. The URL comes back as a raw pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetPerformanceMonitorURL(UInt64 hRemConn, bool bIsLightTheme, ref IntPtr url, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetThemeCustomImage(UInt64 hRemConn, UInt32 dwSiteID, [In, Out] UnicodeBuffer themeCustomImage, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// dwFormat and the file path are passed together with the site ID.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_CreateThemeCustomImage(UInt64 hRemConn, [MarshalAs(UnmanagedType.LPWStr)] string szName, UInt32 dwFormat, UInt32 dwSiteID, [MarshalAs(UnmanagedType.LPWStr)] string szFilePath, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_RenameThemeCustomImageName(UInt64 hRemConn, UInt32 dwID, [MarshalAs(UnmanagedType.LPWStr)] string szName, ref IntPtr szError);

        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_DeleteThemeCustomImage(UInt64 hRemConn, UInt32 dwID, ref IntPtr szError);

        /// <summary>
        /// szDirPath is an input folder. The resulting file path comes back as a raw pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetThemeCustomImageFile(UInt64 hRemConn, UInt32 dwID, [MarshalAs(UnmanagedType.LPWStr)] string szDirPath, ref IntPtr szFilePath, ref IntPtr szError);

        /// <summary>
        /// Needs no connection handle. Host name and IP are both passed, and the address comes back
        /// as a pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetMACAddress([MarshalAs(UnmanagedType.LPWStr)] string szHostName, [MarshalAs(UnmanagedType.LPWStr)] string szIP, ref IntPtr szMACAddress, ref IntPtr szError);

        /// <summary>
        /// Sett_IsLinkedCloneSupported and Sett_IsTemplateSupported take a provider type and return
        /// a 4-byte BOOL, with no handle.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_IsLinkedCloneSupported(UInt32 ProviderType);

        [DllImport("RemoteSettings.dll")]
        internal static extern bool Sett_IsTemplateSupported(UInt32 ProviderType);

        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetAWSSubnets(ulong m_handle, UInt32 dwTemplateId, UInt32 dwTemplateType, UInt32 dwSiteId, [In, Out] UnicodeBuffer awsSubnetList, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// bKeepGroupPermissions crosses as a 4-byte BOOL. Errors come back in a buffer, not a
        /// pointer.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_MoveAdminToGroup(ulong m_handle, UInt32 dwId, UInt32 dwGroupId, bool bKeepGroupPermissions, [In, Out] UnicodeBuffer error);

        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetVCenterDatastoresByProviderId(ulong m_handle, UInt32 dwProviderId, UInt32 dwSiteId, [In, Out] UnicodeBuffer vcenterDatastoreList, [In, Out] UnicodeBuffer error);

        /// <summary>
        /// Same output buffers as the by-provider lookup, but keyed by template ID and type.
        /// </summary>
        [DllImport("RemoteSettings.dll")]
        internal static extern UInt32 Sett_GetVCenterDatastoresByTemplateId(ulong m_handle, UInt32 dwTemplateId, UInt32 dwTemplateType, UInt32 dwSiteId, [In, Out] UnicodeBuffer vcenterDatastoreList, [In, Out] UnicodeBuffer error);
    #endregion
    }
}
