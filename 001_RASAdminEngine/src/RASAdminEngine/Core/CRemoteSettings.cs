using System;
using System.Runtime.InteropServices;
using RASAdminEngine.Core.Exceptions;
using System.Xml;
using RASAdminEngine.Core.OutputModels;
using System.Collections.Generic;
using RASAdminEngine.Core.Extensions;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.OutputModels.Tenant;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Allows communicating with the RAS server when the RAS Administration Engine (RASremoteSettings) DLL is referenced.
    /// </summary>
    public class CRemoteSettings : IRemoteSettings, ILockedSettings, IMFAUsersSettings, ITranslateError, IStringCODEC, INativeRASLogger
    {
        /// <summary>
        /// Optional store for locked objects. When it is null, the forwarding methods below act as
        /// if nothing is locked: they return null or true and never throw.
        /// </summary>
        private readonly LockedSettings lockedSettings;
        /// <summary>
        /// Native session handle; 0 means no session. Connect sets it from Sett_Connect and
        /// Disconnect puts it back to 0. Every native call below passes it through without checking
        /// it.
        /// </summary>
        internal ulong m_handle { get; private set; }
        public bool APLocked { get; set; }
        /// <summary>
        /// Sett_Connect fills this through ref, and Disconnect resets it to 0. Most methods use it
        /// in place of a site id of 0, so calls made before connecting fall back to site 0.
        /// </summary>
        private uint m_CurrSiteId = 0;
        /// <summary>
        /// Set by IsUserALocalAdmin. While it is true, Disconnect only clears it and returns 0,
        /// without touching the native handle.
        /// </summary>
        private bool m_isLocalAuthenticated = false;
        private bool m_isConnected = false;
        private bool m_isSessionForced = false;
        /// <summary>
        /// Guards m_isConnected only. The handle and the site id are read and written without this
        /// lock.
        /// </summary>
        private readonly object m_lock = new object();

        /// <summary>
        /// Static, so one cached path is shared by every instance in the process.
        /// </summary>
        private static string m_RASServerInstallationPath;

        public CRemoteSettings() : this(null)
        {
        }

        public CRemoteSettings(LockedSettings ls = null)
        {
            lockedSettings = ls;
        }

        /// <summary>
        /// Finalizer: a session still marked as connected is logged off when the object is
        /// collected. This runs on the finalizer thread.
        /// </summary>
        ~CRemoteSettings()
        {
            if (IsConnected())
                Disconnect(true);
        }

        /// <summary>
        /// Adopts a handle obtained elsewhere, such as a session connected on another thread. The
        /// connected flag and the site id are not changed here.
        /// </summary>
        internal void SetHandle(ulong handle)
        {
            m_handle = handle;
        }

        /// <summary>
        /// Sets the site used when callers pass 0. The next Connect or Disconnect overwrites it.
        /// </summary>
        internal void SetSiteId(uint siteId)
        {
            m_CurrSiteId = siteId;
        }

        public bool GetIsLocalAuthenticated()
        {
            return m_isLocalAuthenticated;
        }

        // clean up any initialization of remote settings
        public void Shutdown()
        {
            // Process-wide native cleanup. It neither uses nor clears m_handle, so a live session
            // has to be disconnected before this call.
            NativeMethods.Sett_Shutdown();
        }

        public string GetVersion()
        {
            // Returns a fixed string built into this assembly, without asking the native library
            // or the server.
            return "21.2.2 (build 27432)";
        }

        /// <summary>
        /// Get the version of RAS Server installed on remote machine. Called before establishing connection
        /// </summary>
        /// <param name="server">IP address or computer name of Primary A/P server</param>
        /// <param name="error">Return of GetLastError() or simple error message</param>
        /// <param name="ver">Version number.</param>
        /// <returns>true if the call succeeds, else false</returns>
        public bool GetRemoteVersion(string server, ref string ver, ref string error)
        {
            //Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr ptrError = new IntPtr();
            IntPtr ptrVer = new IntPtr();
            // Runs before Connect, so m_handle may still be 0 here. Both pointers start at zero,
            // so a non-zero value afterwards means the native side allocated a string.
            bool result = NativeMethods.Sett_RemoteGetVersion(m_handle, server, ref ptrVer, ref ptrError);

            if (!result)
            {
                // On failure ver keeps the caller's value, and error changes only when the native
                // side returned text.
                if (ptrError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(ptrError);

                    //success
                    NativeMethods.Sett_FreeMem(ptrError);
                }

                return false;
            }

            // The string is copied before Sett_FreeMem; reading it after the free would touch
            // released memory.
            ver = Marshal.PtrToStringUni(ptrVer);

            //success
            NativeMethods.Sett_FreeMem(ptrVer);

            return true;

        }

        /// <summary>
        /// Set the language for the output
        /// </summary>
        /// <param name="language">The type of language to use</param>
        /// <returns>Returns 0 on success, else error code</returns> 
        public uint SetLanguage(LanguageType language)
        {
            // The enum goes over as its numeric value, and the native code is returned unchanged.
            uint resultCode = NativeMethods.Sett_SetLanguage(m_handle, (uint)language);


            return resultCode;
        }

        /// <summary>
        /// Connect a RAS peer session. For multiple threads, you can connect RAS in any APP threads, and set the returen handle
        /// to other threads. In other threads, you can use the connected structure for RAS operation.
        /// </summary>
        /// <param name="logonType">The logon type. -> 0 - Logon using Pass Key, 1 - Logon using AD or Local credentials, 2 - Logon using MFA token  </param>
        /// <param name="username">the username of RAS Admin</param>
        /// <param name="password">RAS session password</param>
        /// <param name="server">The server's IP address or computer name. The server is updated in the successfull result </param>
        /// <param name="peSession">Optional</param>
        /// <param name="language">Language</param>
        /// <param name="paList">The output primary A/P server computer name which matched the licensed server.</param>
        /// <param name="error">The place to return error. There are two cases:</param>
        /// <param name="retires">Number of retries in case of failures. defaults to 0</param>
        /// <param name="force">Optional more - allow twice logon to a peer session</param>
        /// <returns>
        /// 0 on success, else failure error code
        /// </returns>
        public uint Connect(LogonType logonType, string username, string password, ref string server, string peSession, Language language, ref string paList, ref string error, uint retires = 0, bool force = false)
        {
            // Any existing session is logged off first, so m_handle is never overwritten while a
            // native session is still open.
            if (IsConnected())
                Disconnect(true);

            //  Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr ptrError = new IntPtr();
            IntPtr ptrServer = new IntPtr();
            IntPtr ptrPaList = new IntPtr();
            uint AMCPort = 0;

            // Besides the handle, Sett_Connect writes the current site id straight into
            // m_CurrSiteId and puts its result code in AMCPort.
            m_handle = NativeMethods.Sett_Connect(logonType, username, password, server, peSession,
                (uint)language, ref m_CurrSiteId, ref ptrServer, ref ptrPaList, ref ptrError, ref AMCPort, retires, force);

            // A 0 handle means the logon failed. error is filled only when the native side
            // supplied text.
            if (m_handle == 0)
            {
                if (ptrError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(ptrError);

                    //success
                    NativeMethods.Sett_FreeMem(ptrError);
                }
            }
            else
            {
                // The connected flag is raised only for a non-zero handle. The finalizer and the
                // next Connect both rely on it.
                SetIsConnected(true);
                WriteNativeLog(5, 0x10000001, "Session connected.");
            }

            // server and paList are copied after a failure as well, because the native side may
            // return them either way. Each pointer is freed right after its copy.
            if (ptrServer != IntPtr.Zero)
            {
                server = Marshal.PtrToStringUni(ptrServer);

                //success
                NativeMethods.Sett_FreeMem(ptrServer);
            }
            if (ptrPaList != IntPtr.Zero)
            {
                paList = Marshal.PtrToStringUni(ptrPaList);

                //success
                NativeMethods.Sett_FreeMem(ptrPaList);
            }

            // With no handle and nothing in AMCPort, this fixed nonzero value keeps a failure from
            // reading as 0, which IsSuccess treats as success.
            if (m_handle == 0 && AMCPort == 0)
                return 0x100000;

            // Otherwise the code Sett_Connect wrote into AMCPort is the result.
            return AMCPort;
        }

        /// <summary>
        /// Close the connection explicitly. That's the best practice to close a connection in the correct way because it will free some memory.
        /// </summary>
        /// <param name="bLogOff">Log off.</param>
        /// <returns>0 on success, else failure error code</returns> 
        public uint Disconnect(bool bLogOff = true)
        {
            // A local-admin logon has no native session, so only this flag is cleared. m_handle
            // and the connected flag stay as they are.
            if (m_isLocalAuthenticated)
            {
                m_isLocalAuthenticated = false;
                return 0;
            }

            // Without a handle nothing is sent and nothing is logged. The result is the same fixed
            // code a failed Connect returns.
            if (m_handle == 0)
                return 0x100000;

            //update flag
            SetIsConnected(false);

            // The connected flag was cleared just before this call, so IsConnected reads false
            // even if the native disconnect fails. The site id goes back to 0 as well.
            uint resultCode = NativeMethods.Sett_Disconnect(m_handle, bLogOff);
            m_CurrSiteId = 0;

            WriteNativeLog(5, 0x10000001, "Session disconnected");

            // The handle is cleared whatever Sett_Disconnect returned, so a failed disconnect
            // cannot be retried with the same handle.
            m_handle = 0;

            return resultCode;
        }

        public bool IsConnected()
        {
            // The lock makes flag changes visible to other threads sharing this object, such as
            // those given the connected handle.
            lock (m_lock)
            {
                return m_isConnected;
            }
        }

        public void SetIsConnected(bool bValue)
        {
            lock (m_lock)
            {
                m_isConnected = bValue;
            }
        }

        public uint GetCurrentSiteId()
        {
            // Returns 0 until Connect has filled it, and again after Disconnect.
            return m_CurrSiteId;
        }

        public bool GetIsSessionForced()
        {
            return m_isSessionForced;
        }

        public void SetIsSessionForced(bool bIsSessionForced)
        {
            m_isSessionForced = bIsSessionForced;
        }

        public bool IsLockedSettingsNull()
        {
            // True when the object was constructed without a LockedSettings.
            if (lockedSettings == null)
                return true;
            return false;
        }

        public void AddLockedBaseObj(RASBaseObj obj)
        {
            // Silently ignored when there is no store.
            if (lockedSettings != null)
                lockedSettings.AddLockedBaseObj(obj);
        }

        public RASBaseObj GetLockedBaseObj(bool apLock, RASObject objTableID, uint objId)
        {
            // Null means either that there is no store or that no object matched; callers cannot
            // tell which.
            if (lockedSettings != null)
                return lockedSettings.GetLockedBaseObj(apLock, objTableID, objId);
            return null;
        }

        public void AddLockedBaseGenericObj(RASBaseGenericObj obj)
        {
            if (lockedSettings != null)
                lockedSettings.AddLockedBaseGenericObj(obj);
        }

        public RASBaseGenericObj GetLockedBaseGenericObj(bool apLock, uint objTableID, uint siteId)
        {
            if (lockedSettings != null)
                return lockedSettings.GetLockedBaseGenericObj(apLock, objTableID, siteId);
            return null;
        }

        public List<RASBaseObj> GetLockedBaseObjList(bool apLock)
        {
            // Returns null, not an empty list, when there is no store.
            if (lockedSettings != null)
                return lockedSettings.GetLockedBaseObjList(apLock);
            return null;
        }

        public List<RASBaseGenericObj> GetLockedBaseGenericObjList(bool apLock)
        {
            if (lockedSettings != null)
                return lockedSettings.GetLockedBaseGenericObjList(apLock);
            return null;
        }

        public object GetAPLockCallSequence()
        {
            // Returns null when there is no store.
            if (lockedSettings != null)
                return lockedSettings.GetAPLockCallSequence();
            return null;
        }

        public bool AreLockedObjsEmpty()
        {
            // With no store nothing can be locked, so this reports empty.
            if (lockedSettings != null)
                return lockedSettings.AreLockedObjsEmpty();
            return true;
        }

        public uint ApplySettings(ref string error, bool waitAllSiteBrokers)
        {

            //Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr ptrError = new IntPtr();

            // waitAllSiteBrokers is passed straight to the native apply. Error text is read only
            // when the code is nonzero.
            uint resultCode = NativeMethods.Sett_ApplySettings(m_handle, ref ptrError, waitAllSiteBrokers);

            //free memory
            if (!IsSuccess(resultCode) && ptrError != IntPtr.Zero) // success
            {
                error = Marshal.PtrToStringUni(ptrError);
                NativeMethods.Sett_FreeMem(ptrError);
            }
            return resultCode;
        }

        public bool GetDefSettings(uint dwTableID, string szName, ref uint dwSiteID, ref XmlDocument xmlDoc, uint dwType, ref string error)
        {
            // The document is filled in place and must exist beforehand. A null document throws
            // instead of returning false.
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Reads of the Site table keep site 0; every other table falls back to the current
            // site.
            if (dwSiteID == 0 && dwTableID != (uint)RASObject.Site)
                dwSiteID = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // Both buffers are disposed by the using blocks on success and on failure alike.
                if (!NativeMethods.Sett_GetDefSettings(m_handle, dwTableID, szName, dwSiteID, rawData, dwType, rError))

                {
                    // On failure xmlDoc is left untouched and only the error text is returned.
                    error = rError.AsString();
                    return false;
                }

                //xml
                xmlDoc.Load(rawData);
            }

            return true;
        }

        public bool GetDefaultSettings(uint dwDefObjId, ref XmlDocument xmlDoc)
        {
            // No handle or site id is passed, so this works without a session. A failure returns
            // false with no error text.
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            {
                if (!NativeMethods.Sett_GetDefaultSettings(dwDefObjId, rawData))
                    return false;

                //xml
                xmlDoc.Load(rawData);
            }
            return true;
        }

        /// <summary>
        /// Write log to the native side
        /// </summary>
        /// <param name="dwLogLevel">verbose level. There are 5 levels</param>
        /// <param name="dwErrCode">uint, error code from ErrorDef.h</param>
        /// <param name="logMsg">The string to write</param>
        public void WriteNativeLog(uint dwLogLevel, uint dwErrCode, string logMsg)
        {
            // Connect and Disconnect log through here at level 5 with the same code. The values
            // reach the native logger unchanged.
            NativeMethods.Sett_NativeLog(dwLogLevel, dwErrCode, logMsg);
        }

        /// <summary>
        /// Explicit interface member: both enums are cast to their numeric values and routed
        /// through WriteNativeLog.
        /// </summary>
        void INativeRASLogger.Log(InternalLogLevel logLevel, ErrorCode errorCode, string message) => WriteNativeLog((uint)logLevel, (uint)errorCode, message);

        /// <summary>
        /// Returns the permissions XML
        /// </summary>
        /// <param name="xmlDoc">keep the XML in the XmlDocument</param>
        /// <returns>true on success, else false</returns>
        public bool GetPermissionSettingsXML(ref XmlDocument xmlDoc)
        {
            // True comes back even when the buffer is empty; in that case xmlDoc is not loaded.
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr buffer = new IntPtr();
            bool result = NativeMethods.Sett_GetPermissionSettings(m_handle, ref buffer);

            //fail
            if (result == false)
                return false;


            //free memory
            if (buffer != IntPtr.Zero)
            {
                // The text is parsed before the buffer is freed.
                xmlDoc.LoadXml(Marshal.PtrToStringUni(buffer));

                //success
                NativeMethods.Sett_FreeMem(buffer);
            }

            return true;

        }

        /// <summary>
        /// Remove the specified farm
        /// </summary>
        /// <param name="szName">The name of the farm to remove</param>
        /// <param name="rUsename">R username</param>
        /// <param name="rPassword">R password</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>True for success, otherwise false</returns>
        public bool RemoveFarm(string szName, string rUsename, string rPassword, ref string error)
        {
            IntPtr buffer = new IntPtr();
            // The buffer carries error text only, so nothing is copied on success.
            bool result = NativeMethods.Sett_RemoveFarm(m_handle, szName, rUsename, rPassword, ref buffer);
            //fail
            if (result == false)
            {
                if (buffer != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(buffer);

                    //success
                    NativeMethods.Sett_FreeMem(buffer);
                }

                return false;
            }

            return true;

        }

        /// <summary>
        /// Create a new farm integrates setting up a peer session with the new P/A server or Broker as well as adding it to the local FarmsList in Menus.rcs2
        /// </summary>
        /// <param name="szName">The name of the farm to create</param>
        /// <param name="bRestart">Restart or not.</param>
        /// <param name="rUsername">R User name.</param>
        /// <param name="rPassword">R Password.</param>
        /// <param name="peSession">Optional</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>True for success, otherwise false</returns>

        public bool CreateNewFarm(string szName, bool bRestart, string rUsername, string rPassword, string peSession, ref string error)
        {
            IntPtr buffer = new IntPtr();
            // No handle is passed, so a farm can be created without a connected session.
            bool result = NativeMethods.Sett_CreateNewFarm(szName, bRestart, rUsername, rPassword, peSession, ref buffer);
            //fail
            if (result == false)
            {
                if (buffer != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(buffer);

                    //success
                    NativeMethods.Sett_FreeMem(buffer);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Get a new list object from server
        /// </summary>
        /// <param name="dwTableID">object ID</param>
        /// <param name="szName">The name of the object. It's required for some types to be supplied(Module, external IDPs and Connection) and must be in the XML </param>
        /// <param name="dwSiteID">The site ID to get the list for. If 0 it will use current site from Authentication</param>
        /// <param name="xmlDoc">The xml doc to store server XML_USER section</param>
        /// <param name="dwType">The object type. It has default values depending on dwTableID</param>
        /// <param name="error">The error message comming from the Admin Engine (Remote server)</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetNewListObject(uint dwTableID, string szName, ref uint dwSiteID, ref XmlDocument xmlDoc, uint dwType, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Object types for which IsSpecificSiteIdNeeded is false keep site 0, and the resolved
            // site goes back through ref.
            if (dwSiteID == 0 && IsSpecificSiteIdNeeded((RASObject)dwTableID))
                dwSiteID = m_CurrSiteId;
            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetNewListObj(m_handle, dwTableID, szName, dwSiteID, rawData, dwType, rError);
                // Error text is copied whatever the result, and the XML is loaded before the code
                // is returned, so callers must check the code themselves.
                error = rError.AsString();

                xmlDoc.Load(rawData);
                return resultCode;
            }
        }


        /// <summary>
        /// Save new list object into the manager
        /// </summary>
        /// <param name="dwTableID">Object ID</param>
        /// <param name="szName">Name of the object. If it's a driver name, pass ans for DB row suject</param>
        /// <param name="xmlDoc">XMl sent from the UI. It must contain XML_USER section</param>
        /// <param name="installFlags">The flags of installation</param>
        /// <param name="szArrRDSUsersSIDs">RDS Hosts. Pass null when not release specified</param>
        /// <param name="UserName">R username</param>
        /// <param name="Password">R password</param>
        /// <param name="siteID">The site of the saved object</param>
        /// <param name="objID">The ID of the newly added object</param>
        /// <param name="error">The error message comming from the Admin Engine (Remote server)</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SaveNewListObject(uint dwTableID, string szName, XmlDocument xmlDoc, InstallFlags installFlags, string szArrRDSUsersSIDs, string UserName, string Password, ref uint siteID, ref uint objID, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Same site rule as GetNewListObject; the resolved site goes back to the caller
            // through ref.
            if (siteID == 0 && IsSpecificSiteIdNeeded((RASObject)dwTableID))
                siteID = m_CurrSiteId;

            uint dwID = 0;
            IntPtr rError = new IntPtr();
            // The document is sent as OuterXml, including any XML declaration.
            uint resultCode = NativeMethods.Sett_SaveNewListObj(m_handle, dwTableID, szName, xmlDoc.OuterXml, installFlags, szArrRDSUsersSIDs, UserName, Password, siteID, ref dwID, ref rError);

            //free memory
            if (rError != IntPtr.Zero) // success
            {
                // Error text is copied whenever the native side returned any, even when the save
                // succeeded.
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError);
            }

            // objID changes only on success; otherwise the caller's value stays.
            if (IsSuccess(resultCode))
                objID = dwID;

            return resultCode;
        }


        /// <summary>
        /// Remove and object from the manager list(object cannot be removed if it's associated to other objects).
        /// </summary>
        /// <param name="dwTableID">ID of the object</param>
        /// <param name="szName">Name of the object. It's required for some types to be supplied(Module, external IDPs and Connection) and must be in the XML </param>
        /// <param name="dwID">SQL ID of the object</param>
        /// <param name="Uninstall">Uninstall (applies for agents only)</param>
        /// <param name="AgentName">Agent name to uninstall. If null, then the name from the manager is used. Applies: AVD agents</param>
        /// <param name="UserName">R username</param>
        /// <param name="Password">R Password</param>
        /// <param name="error">The error message comming from the Admin Engine (Remote server)</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint RemoveListObj(uint dwTableID, string szName, uint dwID, bool Uninstall, string AgentName, string UserName, string Password, ref string error)
        {
            //Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr rError = new IntPtr();
            // Error text is taken whenever the native side returned any, independent of the code.
            uint resultCode = NativeMethods.Sett_RemoveListObj(m_handle, dwTableID, szName, dwID, Uninstall, AgentName, UserName, Password, ref rError);
            //fail
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError);
            }

            return resultCode;

        }


        /// <summary>
        /// Gets the list object for memory by the object name
        /// </summary>
        /// <param name="dwTableID">ID of the object</param>
        /// <param name="szName">Name of the object. It's required for some types to be supplied(Module, external IDPs and Connection) and must be in the XML</param>
        /// <param name="bLock">True/False to lock</param>
        /// <param name="siteID">Site ID of the object</param>
        /// <param name="xmlDoc">XML to put the XML_USER section</param>
        /// <param name="xmlAdminDoc">XML to put the XML_ADMIN section</param>
        /// <param name="objID">Object id if found</param>
        /// <param name="error">The error message comming from the Admin Engine (Remote server)</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListObjByName(uint dwTableID, string szName, bool bLock, ref uint siteID, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref uint objID, ref string error)
        {
            // All three pointers start at zero. A non-zero value after the call means a string was
            // allocated and must be freed here.
            IntPtr rawData = IntPtr.Zero;
            IntPtr rawAdminData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            if (xmlDoc == null || xmlAdminDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Same site rule as GetNewListObject, resolved through ref.
            if (siteID == 0 && IsSpecificSiteIdNeeded((RASObject)dwTableID))
                siteID = m_CurrSiteId;

            uint resultCode = NativeMethods.Sett_GetListObjByName(m_handle, dwTableID, szName, bLock, siteID,
                ref rawData, ref rawAdminData, ref objID, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                // Error text, user data and admin data are each copied and freed on their own,
                // whatever the code.
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            //free memory
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData); //success
            }
            //free memory
            if (rawAdminData != IntPtr.Zero)
            {
                xmlAdminDoc.LoadXml(Marshal.PtrToStringUni(rawAdminData));
                NativeMethods.Sett_FreeMem(rawAdminData); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Determines if a specific site id is needed to get data for a specified object
        /// </summary>
        /// <param name="tableId"></param>
        public static bool IsSpecificSiteIdNeeded(RASObject tableId)
        {
            // Site, ClientRules and Tenants keep site id 0. Every other object type gets the
            // current site when the caller passed 0.
            switch (tableId)
            {
                case RASObject.Site:
                case RASObject.ClientRules:
                case RASObject.Tenants:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Determines if a specific site id is needed to get data for a specified type
        /// </summary>
        /// <param name="defObjId"></param>

        internal static bool IsSpecificSiteIdNeededForDefaultObj(RASDefaultObject defObjId)
        {
            // TenantBrokerSettings, Mailbox and AzureMarketplace keep site id 0. All other default
            // objects get the current site.
            switch (defObjId)
            {
                case RASDefaultObject.TenantBrokerSettings:
                case RASDefaultObject.Mailbox:
                case RASDefaultObject.AzureMarketplace:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the unique name like X(1),X(2)...etc if X(1) i already in the table for the object
        /// </summary>
        /// <param name="dwTableID">ID of the object</param>
        /// <param name="szName">Name of the object.</param>
        /// <param name="siteID">Site ID of the object</param>
        /// <returns>returns empty string on failure</returns>
        public string GetUniqueName(uint dwTableID, string szName, ref uint siteID)
        {
            // Failure and an empty pointer both give an empty string, which callers cannot tell
            // apart.
            if (siteID == 0 && IsSpecificSiteIdNeeded((RASObject)dwTableID))
                siteID = m_CurrSiteId;
            string sRASUniqueName = "";

            IntPtr rawData = IntPtr.Zero;

            if (IsSuccess(NativeMethods.Sett_GetUniqueName(m_handle, dwTableID, szName, siteID, ref rawData)))
            {
                if (rawData != IntPtr.Zero)
                {
                    sRASUniqueName = Marshal.PtrToStringUni(rawData);
                    NativeMethods.Sett_FreeMem(rawData); //success
                }
            }
            return sRASUniqueName;
        }

        public void Log(string message, LogLevel level = LogLevel.Verbose)
        {
            // Writes to the managed logger of RemoteSettDll, not to the native log. Nothing is
            // written when that logger is null.
            NativeMethods.RemoteSettDll.Logger?.Log(message, level);
        }

        /// <summary>
        /// Gets the list object by id
        /// </summary>
        /// <param name="dwTableID">ID of the object</param>
        /// <param name="ObjID"></param>
        /// <param name="bLock">Lock the object or not.</param>
        /// <param name="xmlDoc"> XML to put the XML_USER section</param>
        /// <param name="xmlAdminDoc">XML to put the XML_ADMIN section</param>
        /// <param name="siteID"></param>
        /// <param name="error">The error to return to the callers</param>
        /// <param name="OnBehalfObjId">optional object id on behalf of the main object</param>
        /// <param name="bGetAzureStatus">optional true to return azure Ready status for the object</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListObjByID(uint dwTableID, uint ObjID, bool bLock, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref uint siteID, ref string error, uint OnBehalfObjId = 0, bool bGetAzureStatus = false)
        {
            IntPtr rawData = IntPtr.Zero;
            IntPtr rawAdminData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            // Both documents must exist, because they are filled in place.
            if (xmlDoc == null || xmlAdminDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            //initial call still requires serverid be 0, ergo siteID is not required
            siteID = 0;

            // siteID was zeroed just above, so any incoming value is ignored. The native call
            // writes the object's site back through it.
            uint resultCode = NativeMethods.Sett_GetListObjByID(m_handle, dwTableID, ObjID, OnBehalfObjId, bGetAzureStatus, bLock, ref rawData,
                ref rawAdminData, ref siteID, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            //free memory
            if (rawData != IntPtr.Zero)
            {
                // The documents are loaded whatever the code whenever the native side returned
                // text.
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData); //success
            }
            //free memory
            if (rawAdminData != IntPtr.Zero)
            {
                xmlAdminDoc.LoadXml(Marshal.PtrToStringUni(rawAdminData));
                NativeMethods.Sett_FreeMem(rawAdminData); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Return list of objects by the given type
        /// </summary>
        /// <param name="dwTableID">ID of the object</param>
        /// <param name="xmlDoc"> XML to put the XML_USER section</param>
        /// <param name="xmlAdminDoc">XML to put the XML_ADMIN section</param>
        /// <param name="siteID">Site ID of the object</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListOfListObj(uint dwTableID, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref uint siteID, ref string error)
        {
            if (xmlDoc == null || xmlAdminDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Only the Site table keeps 0 here. Unlike IsSpecificSiteIdNeeded, this rule gives
            // ClientRules and Tenants the current site.
            if (siteID == 0 && dwTableID != (uint)RASObject.Site)
                siteID = m_CurrSiteId;

            IntPtr rawData = IntPtr.Zero;
            IntPtr rawAdminData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            uint resultCode = NativeMethods.Sett_GetListOfListObj(m_handle, dwTableID, siteID, ref rawData,
                ref rawAdminData, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            //free memory
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData); //success
            }
            //free memory
            if (rawAdminData != IntPtr.Zero)
            {
                xmlAdminDoc.LoadXml(Marshal.PtrToStringUni(rawAdminData));
                NativeMethods.Sett_FreeMem(rawAdminData); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Return list of objects by the given type
        /// </summary>
        /// <param name="dwTableID">ID of the object</param>
        /// <param name="dwID">The Object ID</param>
        /// <param name="dwType">The type flag</param>
        /// <param name="rExtraParam">Extra param for in or out, mainly format related</param>
        /// <param name="xmlDoc">XML to put the XML_USER section</param>
        /// <param name="siteID">Site ID of the object</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListOfVirtualListObj(uint dwTableID, uint dwID, uint dwType, string rExtraParam, ref XmlDocument xmlDoc, ref uint siteID, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (siteID == 0 && dwTableID != (uint)RASObject.Site)
                siteID = m_CurrSiteId;

            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            // The site id precedes dwID in the native argument order, the reverse of this method's
            // parameters. The resolved site goes back through ref.
            uint resultCode = NativeMethods.Sett_GetListOfVirtualListObj(m_handle, dwTableID, siteID, dwID, dwType, rExtraParam,
                ref rawData, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            //free memory
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Set existing list object
        /// </summary>
        /// <param name="dwTableID">ID of the object</param>
        /// <param name="ObjID">Object id</param>
        /// <param name="siteID">Site ID of the object</param>
        /// <param name="szName">Name of the object. It's required for some types to be supplied(Module, external IDPs and Connection) and must be in the XML </param> 
        /// <param name="flags">Additional flag to set</param>
        /// <param name="xmlDoc">The xml doc containing XML_USER section</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint SetListObj(uint dwTableID, uint ObjID, uint siteID, string szName, uint flags, XmlDocument xmlDoc, ref string error)
        {
            // siteID is sent exactly as given; there is no fallback to the current site here.
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rError = IntPtr.Zero;

            // Error text is copied whenever present, on success as well.
            uint resultCode = NativeMethods.Sett_SetListObj(m_handle, dwTableID, ObjID, siteID, szName, flags, xmlDoc.OuterXml, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Updates the specified list object and optionally uninstalls the previously installed agent on the old host
        /// </summary>
        /// <param name="tableID"></param>
        /// <param name="objID"></param>
        /// <param name="siteID"></param>
        /// <param name="name"></param>
        /// <param name="flags"></param>
        /// <param name="xmlDoc"></param>
        /// <param name="uninstall"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public uint SetListObjWithUninstall(uint tableID, uint objID, uint siteID, string name, uint flags, XmlDocument xmlDoc, bool uninstall, string username, string password, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rError = IntPtr.Zero;

            // Only this variant passes uninstall, username and password to the native update.
            // siteID is sent as given.
            uint resultCode = NativeMethods.Sett_SetListObjWithUninstall(m_handle, tableID, objID, siteID, name, flags, xmlDoc.OuterXml, uninstall, username, password, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        public uint UpdateRDSHostPoolMember(uint ObjID, uint siteID, bool bRemoveMembers, XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rError = IntPtr.Zero;

            // siteID is sent as given, and the error text is read only when the code is nonzero.
            uint resultCode = NativeMethods.Sett_UpdateRDSGroupMap(m_handle, ObjID, siteID, bRemoveMembers, xmlDoc.OuterXml, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Lock the object by ID for editing
        /// </summary>
        /// <param name="dwTableID">The object type</param>
        /// <param name="ObjID">The object id</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint LockObjByID(uint dwTableID, uint ObjID, ref string error)
        {
            //Allocated memory must be freed by calling Sett_FreeMem function.

            IntPtr rError = IntPtr.Zero;
            // Pairs with UnlockObjByID, which takes the same table and object ids.
            uint resultCode = NativeMethods.Sett_LockObjByID(m_handle, dwTableID, ObjID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Unlock the object by ID for editing
        /// </summary>
        /// <param name="dwTableID">The object type</param>
        /// <param name="ObjID">The id of the object to unlock</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint UnlockObjByID(uint dwTableID, uint ObjID, ref string error)
        {
            //Allocated memory must be freed by calling Sett_FreeMem function.

            IntPtr rError = IntPtr.Zero;
            // Counterpart of LockObjByID, with the same arguments.
            uint resultCode = NativeMethods.Sett_UnlockObjByID(m_handle, dwTableID, ObjID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        public uint GetGuestPowerState(uint siteId, uint providerId, string desktopId, ref uint powerState, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // The native side writes powerState through ref. On failure it holds whatever was left
            // there.
            uint resultCode = NativeMethods.Sett_GetGuestPowerState(m_handle, siteId, providerId, desktopId, ref powerState, ref rError);
            //free memory
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Get new object for the manager tree. Each obejct has its specific type
        /// </summary>
        /// <param name="dwType">Specific public object id</param>
        /// <param name="szName">The name of the object. Can be null</param>
        /// <param name="siteId">Site id of the object. If 0 - the current site id is used.</param>
        /// <param name="xmlDocOut">XML containing the new object data</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetNewPubObj(uint dwType, string szName, uint siteId, ref XmlDocument xmlDocOut)
        {
            if (xmlDocOut == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // No handle is passed, but the site still falls back to the current site whenever it
            // is 0.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr rawDataOut = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_GetNewPubObj(dwType, szName, siteId, ref rawDataOut);
            //fail
            if (!IsSuccess(resultCode))
                return resultCode;

            //load raw out data and free
            xmlDocOut.LoadXml(Marshal.PtrToStringUni(rawDataOut));
            // The buffer is freed only after LoadXml has parsed the copied text.
            NativeMethods.Sett_FreeMem(rawDataOut); //success

            return resultCode;
        }

        /// <summary>
        /// Creates a new publishing resource
        /// </summary>
        /// <param name="dwType">RASAdminEngine.OutputModels.PubType type for the pub resources</param>
        /// <param name="szName">Name of the resource(Folder, Application, Desktop,...etc.)</param>
        /// <param name="dwParentID">New parent ID</param>
        /// <param name="dwIconID">ID of the icon object</param>
        /// <param name="dwHDIconID">ID of the HD icon object if any associated</param>
        /// <param name="dwSiteID">Private site. If 0 - the session site id is used</param>
        /// <param name="xmlDocIn">xml data for the object itself</param>
        /// <param name="dwPrevious">Item before the new one to be created</param>
        /// <param name="dwID">The id of the newly created object</param>
        /// <param name="xmlDocOut">xml containing the new created pub resource</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns></returns>
        public uint CreatePubObj(uint dwType, string szName, uint dwParentID, uint dwIconID, uint dwHDIconID, uint dwSiteID, XmlDocument xmlDocIn, ref uint dwPrevious, ref uint dwID, ref XmlDocument xmlDocOut, ref string error)
        {
            if (xmlDocIn == null || xmlDocOut == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // The publishing calls replace site 0 with the current site for every object type,
            // with no exceptions.
            if (dwSiteID == 0)
                dwSiteID = m_CurrSiteId;

            IntPtr rawDataOut = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;
            // dwPrevious and dwID come back through ref. xmlDocOut is loaded only on success, and
            // only when data came back.
            uint resultCode = NativeMethods.Sett_CreatePubObj(m_handle, dwType, szName, dwParentID, dwIconID,
                dwHDIconID, dwSiteID, xmlDocIn.OuterXml, ref dwPrevious, ref dwID, ref rawDataOut, ref rError); //treat as double byte string
            //free memory
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            //pass to the UI the data for populating the tree
            if (rawDataOut != IntPtr.Zero)
            {
                //load raw out data and free
                xmlDocOut.LoadXml(Marshal.PtrToStringUni(rawDataOut));
                NativeMethods.Sett_FreeMem(rawDataOut); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Removes a publisher resource
        /// </summary>
        /// <param name="dwID">Id of the resource to remove</param>
        /// <param name="error">Error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint RemovePubObj(uint dwID, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Error text is read only on failure.
            uint resultCode = NativeMethods.Sett_RemovePubObj(m_handle, dwID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Gets an item icon
        /// </summary>
        /// <param name="dwPubObjID">Id of the item</param>
        /// <param name="dwFormat">One of the following values: RASAdminEngine.Core.Format</param>
        /// <param name="dwIconSizeType">RASAdminEngine.Core.IconSizeType</param>
        /// <param name="iconFolderSavePath">The folder to save the icon to</param>
        /// <param name="iconExtension">jpeg, png or gif extension</param>
        /// <param name="iconSavePath">The location of the saved icon file if success otherwise empty string</param>
        /// <param name="error">The error message returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetPubObjIcon(uint dwPubObjID, uint dwFormat, uint dwIconSizeType, string iconFolderSavePath, string iconExtension, ref string iconSavePath, ref string error)
        {
            IntPtr rSavedIconExtention = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;
            //caller repsonsible for freeing
            uint resultCode = NativeMethods.Sett_GetPubObjIcon(m_handle, dwPubObjID, dwFormat, dwIconSizeType,
                                    iconFolderSavePath, iconExtension, ref rSavedIconExtention, ref rError);

            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
            }
            // The saved path is copied after a failure as well, so iconSavePath may change even
            // when the code is nonzero.
            if (rSavedIconExtention != IntPtr.Zero)
            {
                iconSavePath = Marshal.PtrToStringUni(rSavedIconExtention);
                NativeMethods.Sett_FreeMem(rSavedIconExtention);
            }

            return resultCode;
        }

        /// <summary>
        /// Get a single pub object based on ID
        /// </summary>
        /// <param name="dwID">Publisher object ID</param>
        /// <param name="objType">One of the following values: RASAdminEngine.Core.PubObject</param>
        /// <param name="dwSiteID">The site id which holds the publisher object. If 0 - the current site is used</param>
        /// <param name="bLock">Only lock. It will be unlocked seperatly</param>
        /// <param name="xmlDoc">XML to keep the pub object data</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetPubObjByID(uint dwID, RASPubObject objType, uint dwSiteID, bool bLock, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (dwSiteID == 0)
                dwSiteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            IntPtr rawDataOut = IntPtr.Zero;
            // With bLock the object stays locked after this returns, and unlocking needs a
            // separate call.
            uint resultCode = NativeMethods.Sett_GetPubObjByID(m_handle, dwID, (uint)objType, dwSiteID, bLock, ref rawDataOut, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            if (rawDataOut != IntPtr.Zero)
            {
                //load raw out data and free
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawDataOut));
                NativeMethods.Sett_FreeMem(rawDataOut); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Get more than one resource(folder, application, desktop,...etc.) using the parent
        /// </summary>
        /// <param name="parentID">Id of the parent publisher object. Use 0 to retrieve resources counter of the root folders which are not specified if it is a folder</param>
        /// <param name="pubName">Public name of the object to get. Can be ""</param>
        /// <param name="pubType">One of the following values: RASAdminEngine.Core.PubObject</param>
        /// <param name="SiteId">The site id to look for the object. If 0 - the current site is used</param>
        /// <param name="bLock">Lock the object for editing</param>
        /// <param name="xmlDoc">XML containing the fetched publisher item(s)</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListOfPubObj(uint parentID, string pubName, RASPubObject pubType, uint SiteId, bool bLock, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (SiteId == 0)
                SiteId = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            IntPtr rawDataOut = IntPtr.Zero;
            // parentID 0 targets the root level, and SiteId 0 falls back to the current site.
            uint resultCode = NativeMethods.Sett_GetListOfPubObj(m_handle, parentID, pubName, (uint)pubType, SiteId, bLock, ref rawDataOut, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            if (rawDataOut != IntPtr.Zero)
            {
                //load raw out data and free
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawDataOut));
                NativeMethods.Sett_FreeMem(rawDataOut); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Sets an existing publisher object
        /// </summary>
        /// <param name="dwObjID">Id of the publisher object to modify existing one</param>
        /// <param name="dwSiteID">Site id of the publisher object</param>
        /// <param name="dwPubType">One of the following values: RASAdminEngine.Core.PubObject</param>
        /// <param name="szPubName">The object's name. Can be null</param>
        /// <param name="dwIconID">Icon id</param>
        /// <param name="dwHDIconID">In case of HD icon set the id. (pass 0 if no intermediate icon is supplied)</param>
        /// <param name="xmlDoc">XML to keep the publisher object settings</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SetPubObj(uint dwObjID, uint dwSiteID, uint dwPubType, string szPubName, uint dwIconID, uint dwHDIconID, XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (dwSiteID == 0)
                dwSiteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            // dwPubType is already a number here, while GetPubObjByID and GetListOfPubObj take the
            // enum.
            uint resultCode = NativeMethods.Sett_SetPubObj(m_handle, dwObjID, dwSiteID, dwPubType, szPubName, dwIconID, dwHDIconID, xmlDoc.OuterXml, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Creates new icon record in the iManager database. No icon row is created if the specified icon already exists
        /// </summary>
        /// <param name="szFilePath">the path of the icon file to add</param>
        /// <param name="dwIconIndex">index of the icon in the supplied file. If RAS_ICON_INDEX_ORIGINAL_ICON is the icon file will be added as is an icon rows are NOT created.</param>
        /// <param name="dwIconID">The inner id of the icon to use (this applies for indexed icons only, use 0 Else)</param>
        /// <param name="dwHDIconID">The inner id of the HD icon to use (this applies for indexed icons only, use 0 Else)</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint CreateIcon(string szFilePath, uint dwIconIndex, ref uint dwIconID, ref uint dwHDIconID, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Both icon ids are in-out, and the native side may overwrite them.
            uint resultCode = NativeMethods.Sett_CreateIcon(m_handle, szFilePath, dwIconIndex, ref dwIconID, ref dwHDIconID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Zip folder at specified path
        /// </summary>
        /// <param name="szFolderPath">the path of the Folder to zip</param>
        /// <returns>Returns True on success otherwise false</returns>
        public bool ZipFolder(string szFolderPath)
        {
            // Runs locally without a handle and reports only success or failure.
            return NativeMethods.Sett_ZipFolder(szFolderPath);
        }

        /// <summary>
        /// Duplicate a resource
        /// </summary>
        /// <param name="dwID">Id of the resource to duplicate</param>
        /// <param name="dwParentID">New parent ID</param>
        /// <param name="dwPreviousID">ID of the resrouce that the new one will come after. 0 to add at the first position</param>
        /// <param name="dwNewPubID">The newly generated publisher object ID</param>
        /// <param name="xmlDocOut">xml containing the new created pub resource</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns></returns>
        public uint DuplicatePubObj(uint dwID, uint dwParentID, uint dwPreviousID, ref uint dwNewPubID, ref XmlDocument xmlDocOut, ref string error)
        {
            if (xmlDocOut == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawDataOut = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // There is no site fallback here; the placement comes from dwParentID and
                // dwPreviousID alone.
                uint resultCode = NativeMethods.Sett_DuplicatePubObj(m_handle, dwID, dwParentID, dwPreviousID, ref dwNewPubID, rawDataOut, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    // On failure xmlDocOut is left as it was.
                    error = rError.AsString();
                    return resultCode;
                }
                //load raw out data and free
                xmlDocOut.Load(rawDataOut);
                return resultCode;
            }
        }


        /// <summary>
        /// Sort resources alphabetically
        /// </summary>
        /// <param name="dwID">Id of the folder. From the folder all its member will be sorted alphabetically</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SortPubObj(uint dwID, ref string error)
        {

            //Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr rError = IntPtr.Zero;

            // Sorts the members of the folder given by dwID.
            uint resultCode = NativeMethods.Sett_SortPubObj(m_handle, dwID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Move a publishing resource from the folder to another one
        /// </summary>
        /// <param name="dwID">Id of the publishing resource to move</param>
        /// <param name="dwParentID">New parent ID</param>
        /// <param name="dwPreviousID">The item id to be placed affter. Use 0 for first position</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns></returns>
        public uint MovePubObj(uint dwID, uint dwParentID, uint dwPreviousID, ref string error)
        {

            //Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr rError = IntPtr.Zero;

            // dwPreviousID 0 places the item first under the new parent.
            uint resultCode = NativeMethods.Sett_MovePubObj(m_handle, dwID, dwParentID, dwPreviousID, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Creates a new icon record in the iManager database from a byte stream. No icon row is created if the specified icon already exists
        /// </summary>
        /// <param name="szIconData">Icon stream raw data in JPEG format (hex string)</param>
        /// <param name="dwIconSize">Icon size in bytes</param>
        /// <param name="dwIconDimensions">RASAdminEngine.Core.IconDimension</param>
        /// <param name="bHDIconType">Use False for creating a normal icon and True for HD one</param>
        /// <param name="dwIconID">id of the new icon if success</param>
        /// <param name="rError">The error to return to the callers</param>
        /// <returns></returns>
        public uint CreateIconFromData(string szIconData, uint dwIconSize, uint dwIconDimensions, bool bHDIconType, ref uint dwIconID, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            // The error is returned through rError, which is a string here rather than a pointer.
            uint resultCode = NativeMethods.Sett_CreateIconFromData(m_handle, szIconData, dwIconSize, dwIconDimensions, bHDIconType, ref dwIconID, ref buffer);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (buffer != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
                return resultCode;
            }
            return resultCode;
        }


        /// <summary>
        /// Checks if object can be locked and lock it
        /// </summary>
        /// <param name="dwTableID">type the lock is relevant to</param>
        /// <param name="dwSiteID">The site ID which object to lock</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise (obj might be locked by someone else)</returns>
        public uint LockTable(uint dwTableID, uint dwSiteID, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback: dwSiteID is sent as given.
            uint resultCode = NativeMethods.Sett_LockTable(m_handle, dwTableID, dwSiteID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Unlock object from editing
        /// </summary>
        /// <param name="dwTableID">type the unlock is relevant to</param>
        /// <param name="dwSiteID">The site ID which object to lock</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint UnlockTable(uint dwTableID, uint dwSiteID, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Counterpart of LockTable, with the same arguments.
            uint resultCode = NativeMethods.Sett_UnlockTable(m_handle, dwTableID, dwSiteID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Get the table data
        /// </summary>
        /// <param name="bLock">True to lock for editing. If locked - set must be called as well</param>
        /// <param name="dwTableID">Table ID</param>
        /// <param name="xmlDoc">XMl containing the table data if found</param>
        /// <param name="dwSiteID">using the site id</param>
        /// <param name="rawData">raw data needed for unlock</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetGenTable(bool bLock, uint dwTableID, ref XmlDocument xmlDoc, ref uint dwSiteID, ref IntPtr rawData, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Table id 29 keeps site 0; every other table gets the current site.
            if (dwSiteID == 0 && dwTableID != 29)
                dwSiteID = m_CurrSiteId;

            using (var rawData_ = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                // With bLock, the raw data from this read has to reach SetGenTable afterwards.
                uint resultCode = NativeMethods.Sett_GetGenTable(m_handle, dwTableID, dwSiteID, bLock, rawData_, rError_);
                if (!IsSuccess(resultCode))
                {
                    error = rError_.AsString();
                    return resultCode;
                }

                //load raw out data and free
                xmlDoc.Load(rawData_);

                // Only a locked read hands the buffer out through rawData, via Release(). An
                // unlocked read leaves it to the using block.
                if (bLock) rawData = rawData_.Release();

                return resultCode;
            }
        }

        /// <summary>
        /// Set the table raw data for the given table
        /// </summary>
        /// <param name="dwTableID">Table ID</param>
        /// <param name="dwSiteID">Site ID</param>
        /// <param name="xmlDoc">XML containing</param>
        /// <param name="rawdata">raw data of the table(needed for unlock - be sure to call the function one more time if the caller calls GetGenTable before)</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SetGenTable(uint dwTableID, uint dwSiteID, XmlDocument xmlDoc, ref IntPtr rawdata, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Same site rule as GetGenTable, so a locked read and its write resolve to the same
            // site.
            if (dwSiteID == 0 && dwTableID != 29)
                dwSiteID = m_CurrSiteId;

            //Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr rError = IntPtr.Zero;

            // rawdata is passed by ref; the value handed out by a locked GetGenTable goes back in
            // here.
            uint resultCode = NativeMethods.Sett_SetGenTable(m_handle, dwTableID, dwSiteID, xmlDoc.OuterXml, ref rawdata, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }

                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Get default list object
        /// </summary>
        /// <param name="dwType">Default object(RASAdminEngine.Core.DefaultObject) type.</param>
        /// <param name="bLock">Lock table or not. This is true if UnlockDefaultListObj has to be called</param>
        /// <param name="xmlDoc">XML to put the XML_USER section</param>
        /// <param name="xmlAdminDoc">XML to put the XML_ADMIN section</param>
        /// <param name="dwSiteID">Site ID passed by the UI</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetDefaultListObj(uint dwType, bool bLock, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref uint dwSiteID, ref string error)
        {
            if (xmlDoc == null || xmlAdminDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Uses the default-object exception list, not the table one, and the resolved site
            // goes back through ref.
            if (dwSiteID == 0 && IsSpecificSiteIdNeededForDefaultObj((RASDefaultObject)dwType))
                dwSiteID = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rawAdminData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // After a call with bLock, UnlockDefaultListObj has to follow.
                uint resultCode = NativeMethods.Sett_GetDefaultListObj(m_handle, dwType, dwSiteID, bLock, rawData, rawAdminData, rError);
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }
                //load raw out data
                xmlDoc.Load(rawData);
                xmlAdminDoc.Load(rawAdminData);
                return resultCode;
            }
        }

        /// <summary>
        /// Set default list object
        /// </summary>
        /// <param name="dwType">Default object(RASAdminEngine.Core.DefaultObject) type.</param>
        /// <param name="dwSiteID">Site ID </param>
        /// <param name="xmlDoc">XML containing the default object values</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SetDefaultListObj(uint dwType, uint dwSiteID, XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            //Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr rError = IntPtr.Zero;
            // dwSiteID is sent as given here. GetDefaultListObj and UnlockDefaultListObj resolve 0
            // first.
            uint resultCode = NativeMethods.Sett_SetDefaultListObj(m_handle, dwType, dwSiteID, xmlDoc.OuterXml, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Unlock default list object from editing
        /// </summary>
        /// <param name="dwType">Default object(RASAdminEngine.Core.DefaultObject) type.</param>
        /// <param name="dwSiteID">Site ID</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint UnlockDefaultListObj(uint dwType, uint dwSiteID, ref string error)
        {
            // Same site rule as GetDefaultListObj, so the unlock reaches the site that was locked.
            if (dwSiteID == 0 && IsSpecificSiteIdNeededForDefaultObj((RASDefaultObject)dwType))
                dwSiteID = m_CurrSiteId;

            //Allocated memory must be freed by calling Sett_FreeMem function.
            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_UnlockDefaultListObj(m_handle, dwType, dwSiteID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Upload file from local database to the RASSettDLL's database
        /// </summary>
        /// <param name="FileNames">Local file names pathes  separated by ';' for MFA pass URLs instead of files by the format: <br></br>
        /// (url1@type1;url2@type2;....urln@typen) where url format: (https://host_name:port/path) and type one of the following:<br></br>
        /// 0x0 CAID_BEFORE_LOGIN_LOGO_L<br></br>
        /// 0x1 CAID_BEFORE_LOGIN_LOGO_M<br></br>
        /// 0x2 CAID_BEFORE_LOGIN_BACKGROUND_L<br></br>
        /// 0x3 CAID_BEFORE_LOGIN_BACKGROUND_M<br></br>
        /// 0x4 CAID_BEFORE_LOGIN_HEADER_LOGO_L<br></br>
        /// 0x5 CAID_BEFORE_LOGIN_HEADER_LOGO_M<br></br>
        /// 0x6 CAID_BEFORE_LOGIN_LOGINASSETS_L<br></br>
        /// 0x7 CAID_BEFORE_LOGIN_LOGINASSETS_M<br></br>
        /// 0x8 CAID_BEFORE_LOGIN_ERRORASSETS_L<br></br>
        /// 0x9 CAID_BEFORE_LOGIN_ERRORASSETS_M<br></br>
        /// 0xa CAID_BEFORE_LOGIN_NOTAVAILABLEASSETS_L<br></br>
        /// 0xb CAID_BEFORE_LOGIN_NOTAVAILABLEASSETS_M<br></br>
        /// 0xc CAID_BEFORE_LOGIN_CSS_L<br></br>
        /// 0xd CAID_BEFORE_LOGIN_CSS_M<br></br>
        /// </param>
        /// <param name="LocalPaths">Local folder pathes  separated by ';' </param>
        /// <param name="RemotePaths">Remote folders to put the files to - the number of items MUST match</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint UploadFiles(string FileNames, string LocalPaths, string RemotePaths, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // The three lists are ';'-separated and matched by position, and each reaches the
            // native side as one string.
            uint resultCode = NativeMethods.Sett_UploadFiles(m_handle, FileNames, LocalPaths, RemotePaths, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Upload Fonts files from local database to the specific folder in iManager's files repostiory
        /// </summary>
        /// <param name="FileNames">Local file names pathes  separated by ';' </param>
        /// <param name="LocalPaths">Local folder pathes  separated by ';' </param>
        /// <param name="RemotePaths">Remote folders to put the files to - the number of items MUST match</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint UploadFontFiles(string FileNames, string LocalPaths, string RemotePaths, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Same list format and pairing rule as UploadFiles.
            uint resultCode = NativeMethods.Sett_UploadFontFiles(m_handle, FileNames, LocalPaths, RemotePaths, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }


        /// <summary>
        /// Download files from the repository in its folder to the specified local one, optionally deleting the files()
        /// </summary>
        /// <param name="FileName">File name download and put to the local path</param>
        /// <param name="LocalPath">Local path</param>
        /// <param name="RemotePath">Remote folder to get the files from - one file at time</param>
        /// <param name="deleteAfterDownload">Boolen to delete the file after download</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint DownloadFiles(string FileName, string LocalPath, string RemotePath, bool deleteAfterDownload, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Downloads one file per call, and deleteAfterDownload is passed straight through.
            uint resultCode = NativeMethods.Sett_DownloadFiles(m_handle, FileName, LocalPath, RemotePath, deleteAfterDownload, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Converts PFX file to PEM format containing either the private key or the certificate(s) or both
        /// </summary>
        /// <param name="szPfxFile">Full path of the PFX file to convert</param>
        /// <param name="szPassword">Password of the file</param>
        /// <param name="szPEMFile">Full path of the output PEM file  to create</param>
        /// <param name="bContainsKey">Pem file contains private key</param>
        /// <param name="bContainsCert">Pem file container certificate(s)</param>
        /// <param name="error">The error to return to the callers if failure</param>
        /// <returns></returns>
        public bool ConvertPfxToPem(string szPfxFile, string szPassword, string szPEMFile, ref bool bContainsKey, ref bool bContainsCert, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Both flags are written through ref and report what the PEM file ended up holding.
            bool resultCode = NativeMethods.Sett_ConvertPfxToPem(m_handle, szPfxFile, szPassword, szPEMFile,
                                                                    ref bContainsKey, ref bContainsCert, ref rError);
            //fail
            if (!resultCode)
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates SSL key and certificate files before uploading
        /// </summary>
        /// <param name="szCertificateFile">Full path of the certificate file </param>
        /// <param name="szPrivateKeyFiles">Full path of the key file</param>
        /// <param name="error">The error to return to the callers if failure</param>
        /// <returns></returns>
        public bool ValidSSLFiles(string szCertificateFile, string szPrivateKeyFiles, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Returns a bool, unlike most calls here, which return a code.
            bool resultCode = NativeMethods.Sett_ValidSSLFiles(m_handle, szCertificateFile, szPrivateKeyFiles, ref rError);

            //fail
            if (!resultCode)
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Encrypt clear value by SELECT PASSWORD(the utility function uses the manager's database and has diffrent encryption/decryption pass on each installation)
        /// </summary>
        /// <param name="clearValue">The Clear text value to encrypt</param>
        /// <param name="tableId">The table ID - key word</param>
        public string HashEncryptString(string clearValue, uint tableId)
        {
            string encString = string.Empty;
            IntPtr buffer = IntPtr.Zero;
            // No handle is passed. Failure or an empty buffer gives string.Empty.
            if (NativeMethods.Sett_HashEnc(clearValue, tableId, ref buffer))
            {
                if (buffer != IntPtr.Zero)
                {
                    encString = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }

            return encString;
        }

        /// <summary>
        /// Encrypt String
        /// </summary>
        /// <param name="stringtoenc">String to encrypt</param>
        /// <param name="encstring">Encrypted string if success</param>
        /// <param name="enclength">the length if success</param>
        /// <param name="clientEncrypt">Encrypted by client</param>
        /// <param name="bTenantKey">Encrypted by tenant encryption key</param>
        /// <returns>True on success, otherwise false</returns>
        public bool EncryptString(string stringtoenc, ref string encstring, ref uint enclength, bool clientEncrypt = false, bool bTenantKey = false)
        {
            IntPtr buffer = IntPtr.Zero;
            // encstring is written only on success with a non-empty buffer. The native side writes
            // enclength through ref.
            bool result = NativeMethods.Sett_Enc(stringtoenc, ref buffer, ref enclength, clientEncrypt, bTenantKey);
            if (result)
            {
                if (buffer != IntPtr.Zero)
                {
                    encstring = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }
            return result;
        }

        /// <summary>
        /// Decrypt String
        /// </summary>
        /// <param name="stringtodec">String to decrypt</param>
        /// <param name="decstring">Decrypted string if success</param>
        /// <param name="bTenantKey">Encrypted by tenant encryption key</param>
        /// <returns>True on success, otherwise false</returns>
        public bool DecryptString(string stringtodec, ref string decstring, bool bTenantKey = false)
        {
            IntPtr buffer = IntPtr.Zero;
            // decstring keeps the caller's value on failure.
            bool result = NativeMethods.Sett_Dec(stringtodec, ref buffer, bTenantKey);
            if (result)
            {
                if (buffer != IntPtr.Zero)
                {
                    decstring = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }

            return result;
        }

        /// <summary>
        /// Activate/Deactivate a license
        /// </summary>
        /// <param name="email">The email address of the account</param>
        /// <param name="password">The password of the account</param>
        /// <param name="licenseKey">The license key to activate</param>
        /// <param name="macAddress">The MAC address of the machine to be activated</param>
        /// <param name="bActivate">True to activate, False to deactivate</param>
        /// <param name="result">The result message</param>
        public uint ActivateLicense(string email, string password, string licenseKey, string macAddress, bool bActivate, ref string result)
        {
            IntPtr buffer = IntPtr.Zero;

            // The license key buffer
            uint resultCode = NativeMethods.Sett_ActivateLicense(m_handle, email, password, licenseKey, macAddress, bActivate, ref buffer);

            // The message is copied whatever the code, because it carries the outcome of both
            // activation and deactivation.
            if (buffer != IntPtr.Zero)
            {
                result = Marshal.PtrToStringUni(buffer);
                NativeMethods.Sett_FreeMem(buffer);
            }
            return resultCode;
        }

        /// <summary>
        /// Gets subscriptions using email &amp; password from the account website to manage licenses on VSG
        /// </summary>
        /// <param name="email">The email address of the account</param>
        /// <param name="password">The password of the account</param>
        /// <param name="xmlDoc">The subscriptions</param>
        /// <param name="rError">Error message from the VSG</param>
        public uint GetSubscriptions(string email, string password, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                // On failure xmlDoc is left as it was.
                uint resultCode = NativeMethods.Sett_GetSubscriptions(m_handle, email, password, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                //load raw out data and free
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Sends reset password request to the account website using email
        /// </summary>
        /// <param name="email">The email of the account</param>
        /// <param name="rError">Error message from the VSG</param>
        public uint SendResetPasswordRequest(string email, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_SendResetPasswordRequest(m_handle, email, ref buffer);

            // Text is copied whatever the code.
            if (buffer != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(buffer);
                NativeMethods.Sett_FreeMem(buffer);
            }

            return resultCode;
        }

        /// <summary>
        /// Sends sign up request to the account website using email as username and password
        /// </summary>
        /// <param name="firstName">First name</param>
        /// <param name="lastName">Last name</param>
        /// <param name="email">The email address of the account</param>
        /// <param name="password">The password of the account</param>
        /// <param name="locale">The localization</param>
        /// <param name="companyName">Company name</param>
        /// <param name="companyCountry">Company Country</param>
        /// <param name="companyState">Company state</param>
        /// <param name="companyZip">Zip code</param>
        /// <param name="companyPhone">Phone number</param>
        /// <param name="rError">Error message from the VSG</param>
        public uint RegisterAccount(string firstName, string lastName, string email, string password, string locale, string companyName, string companyCountry, string companyState, string companyZip, string companyPhone, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_RegisterAccount(m_handle, firstName, lastName, email, password, locale, companyName,
                                  companyCountry, companyState, companyZip, companyPhone, ref buffer);
            // Text is copied whatever the code.
            if (buffer != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(buffer);
                NativeMethods.Sett_FreeMem(buffer);
            }
            return resultCode;
        }

        /// <summary>
        /// Gets License information from the manager's database
        /// </summary>
        /// <param name="bUseCache">use cached data or check on the VSG</param>
        /// <param name="xmlDoc">the license information</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Successful license query returns 0.</returns>
        public uint GetLicenseDetails(bool bUseCache, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetLicenseDetails(m_handle, bUseCache, rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    // The failing code is OR-ed with 0x600000, so 5 becomes 0x600005. The value
                    // stays nonzero, so IsSuccess still reports failure.
                    return 0x600000 | resultCode;
                }

                //load raw out data and free
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }


        /// <summary>
        /// Add import/export to the proper queue.
        /// </summary>
        /// <param name="smPath">local path to export settings to</param>
        /// <param name="flag">import/export flag. Look at ImportExport.h for more details.</param>
        /// <param name="timeout">Timeout to address in case of PE backup</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint Export(string smPath, int flag, uint timeout, ref string error)
        {
            IntPtr rError = IntPtr.Zero;

            // flag is a signed int, unlike most flags here, and timeout is passed straight
            // through.
            uint resultCode = NativeMethods.Sett_Export(m_handle, smPath, flag, timeout, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Add import/export to the proper queue.
        /// </summary>
        /// <param name="smPath">local path to import settings from</param>
        /// <param name="flag">import/export flag look at ImportExport.h for details of each one</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint Import(string smPath, int flag, ref string error)
        {
            IntPtr rError = IntPtr.Zero;

            // Same flag type as Export, but there is no timeout.
            uint resultCode = NativeMethods.Sett_Import(m_handle, smPath, flag, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Import an Identity Provider Data XMl as SQL table row
        /// </summary>
        /// <param name="Path">Path to the XML</param>
        /// <param name="bURL">True for URL, False for a file</param>
        /// <param name="xmlDoc">The XML to be filled</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint ImportIDP(string Path, bool bURL, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // bURL decides whether Path is read as a URL or as a file.
                uint resultCode = NativeMethods.Sett_ImportIDP(m_handle, Path, bURL, rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }
                //load raw out data
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Generates the hash of the specified type.
        /// </summary>
        /// <param name="joinHashType"></param>
        /// <param name="hash">The generated has - in standard Guid format</param>
        /// <returns>true on success, false on failure</returns>
        public bool GenerateHash(JoinHashType joinHashType, out string hash)
        {
            IntPtr hashBuffer;
            // hash is never null on return: it is empty text when no buffer came back, even if the
            // result is true.
            bool result = NativeMethods.Sett_GenerateHash(m_handle, (uint)joinHashType, out hashBuffer);
            if (hashBuffer != IntPtr.Zero)
            {
                hash = Marshal.PtrToStringUni(hashBuffer);
                NativeMethods.Sett_FreeMem(hashBuffer);
            }
            else
                hash = "";

            return result;
        }

        /// <summary>
        /// Sends an invite email to the specified recipient with the specified farm name and hash
        /// </summary>
        /// <param name="email"></param>
        /// <param name="farmName"></param>
        /// <param name="registrationHash"></param>
        /// <param name="emailBody"></param>
        /// <param name="logonType"></param>
        /// <param name="error"></param>
        public uint SendTenantInvitationEmail(string email, string farmName, string registrationHash, string emailBody, LogonType logonType, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // The logon type goes over as its enum name, so renaming a LogonType member changes
            // the text the native side receives.
            string logonString = logonType.ToString();
            uint resultCode = NativeMethods.Sett_SendTenantInvitationEmail(m_handle, email, farmName, registrationHash, emailBody, logonString, ref rError);

            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError);
            }

            return resultCode;
        }

        /// <summary>
        /// Sends a support request to RAS support using the account service with the user as a from name and to email plus subject message and attachment file path
        /// </summary>
        /// <param name="type">0 for email, 1 for live chat</param>
        /// <param name="name">Name of the user</param>
        /// <param name="company">Company name</param>
        /// <param name="subject">Optional subject</param>
        /// <param name="message">Message body</param>
        /// <param name="attachmentPath">Path to file to attach</param>
        /// <param name="error">Error message</param>
        public uint SendSupportRequest(SupportType type, string name, string company, string subject, string message, string attachmentPath, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // The support type is sent as its number.
            uint resultCode = NativeMethods.Sett_SendSupportRequest(m_handle, (uint)type, name, company, subject, message, attachmentPath, ref rError);

            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError);
            }

            return resultCode;
        }


        /// <summary>
        /// Return list of admin objects
        /// </summary>
        /// <param name="xmlDoc">XML to put the XML_USER section</param>
        /// <param name="xmlAdminDoc">XML to put the XML_ADMIN section</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListOfAdminObj(ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref string error)
        {
            if (xmlDoc == null || xmlAdminDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rawData = IntPtr.Zero;
            IntPtr rawAdminData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            // There is no site or table argument: all admin objects come back.
            uint resultCode = NativeMethods.Sett_GetListOfAdminObj(m_handle, ref rawData, ref rawAdminData, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            // The documents are loaded only on success, and only from non-empty buffers.
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData);
            }
            if (rawAdminData != IntPtr.Zero)
            {
                xmlAdminDoc.LoadXml(Marshal.PtrToStringUni(rawAdminData));
                NativeMethods.Sett_FreeMem(rawAdminData);
            }

            return resultCode;
        }

        /// <summary>
        /// Gets the admin object by its SID
        /// </summary>
        /// <param name="SID">SID of the object</param>
        /// <param name="bLock">Lock the object or not.</param>
        /// <param name="ObjID">Object id to return if found</param>
        /// <param name="xmlDoc">XML to put the XML_USER section</param>
        /// <param name="xmlAdminDoc">XML to put the XML_ADMIN section</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetAdminObj(string SID, bool bLock, ref uint ObjID, ref XmlDocument xmlDoc, ref XmlDocument xmlAdminDoc, ref string error)
        {
            if (xmlDoc == null || xmlAdminDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rawData = IntPtr.Zero;
            IntPtr rawAdminData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            // The native side writes ObjID through ref; with bLock the admin object is locked as
            // well.
            uint resultCode = NativeMethods.Sett_GetAdminObj(m_handle, SID, bLock, ref ObjID,
                ref rawData, ref rawAdminData, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData);
            }
            if (rawAdminData != IntPtr.Zero)
            {
                xmlAdminDoc.LoadXml(Marshal.PtrToStringUni(rawAdminData));
                NativeMethods.Sett_FreeMem(rawAdminData);
            }


            return resultCode;
        }

        /// <summary>
        /// Get new admin object
        /// </summary>
        /// <param name="szName">Name of the object</param>
        /// <param name="xmlDoc">XML to put the XML_USER section</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetNewAdminObj(string szName, ref XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rawData = IntPtr.Zero;
            // No handle is passed, and a failure leaves xmlDoc unchanged.
            uint resultCode = NativeMethods.Sett_GetNewAdminObj(szName, ref rawData);
            //fail
            if (!IsSuccess(resultCode))
                return resultCode;

            //load raw out data and free
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData);
            }

            return resultCode;
        }

        /// <summary>
        /// Save new admin object
        /// </summary>
        /// <param name="szName">Name of the object</param>
        /// <param name="xmlDoc">XML containing XML_USER section</param>
        /// <param name="szSID">Object SID</param>
        /// <param name="dwAdmintype">positive : local/domain user,  negative : user group</param>
        /// <param name="objID">the object ID if found</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SaveNewAdminObj(string szName, XmlDocument xmlDoc, string szSID, uint dwAdmintype, ref uint objID, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            uint dwID = 0;
            IntPtr rError = IntPtr.Zero;

            uint resultCode = NativeMethods.Sett_SaveNewAdminObj(m_handle, szName, xmlDoc.OuterXml, szSID, dwAdmintype,
                ref dwID, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            // objID changes only when the save succeeded.
            objID = dwID;

            return resultCode;
        }

        /// <summary>
        /// Remove admin object
        /// </summary>
        /// <param name="dwID">Id of the admin object</param>
        /// <param name="forceDelete">Forece an admin deletion</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint RemoveAdminObj(uint dwID, bool forceDelete, ref string error)
        {

            IntPtr rError = IntPtr.Zero;

            // forceDelete is passed straight to the native removal.
            uint resultCode = NativeMethods.Sett_RemoveAdminObj(m_handle, dwID, forceDelete, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Set existing admin object
        /// </summary>
        /// <param name="ObjID">id of the admin object</param>
        /// <param name="szName">name of the admin object</param>
        /// <param name="szSID">SID of the admin object</param>
        /// <param name="dwAdminType">type of the object</param>
        /// <param name="bEnabled">Enabled or not</param>
        /// <param name="xmlDoc">XML containing the XML_USER section of the admin object</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint SetAdminObj(uint ObjID, string szName, string szSID, uint dwAdminType, bool bEnabled, XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rError = IntPtr.Zero;
            // bEnabled is sent alongside the XML.
            uint resultCode = NativeMethods.Sett_SetAdminObj(m_handle, ObjID, szName, szSID,
                                                            dwAdminType, bEnabled, xmlDoc.OuterXml, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Sends a test email
        /// </summary>
        /// <param name="szRecipients">List of comma or semicolumn seperated email addresss to be sent to</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SendTestMail(string szRecipients, ref string error)
        {
            IntPtr rError = IntPtr.Zero;

            // Recipients travel as one string, separated by commas or semicolons.
            uint resultCode = NativeMethods.Sett_SendTestMail(m_handle, szRecipients, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Sends RAS Invitation email
        /// </summary>
        /// <param name="szRecipients">List of comma or semicolumn seperated email addresss to be sent to</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SendRASInvitations(string szRecipients, ref string error)
        {
            IntPtr rError = IntPtr.Zero;

            // Same recipient format as SendTestMail.
            uint resultCode = NativeMethods.Sett_SendRASInvitations(m_handle, szRecipients, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        ///<summary>
        ///Get list of persistant hosts objects
        /// </summary>
        /// <param name="SiteID">Site ID of the persistant hosts</param>
        /// <param name="xmlDoc">return the target xml string if success</param>
        /// <param name="error">The error comming from the Admin Engine (Remote server)</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListOfPersHosts(ref uint SiteID, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // SiteID is resolved through ref, so the caller sees the site that was used.
            if (SiteID == 0)
                SiteID = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetListOfPersGuestObj(m_handle, ref SiteID, rError, rawData);

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rawData.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rError);
                return resultCode;
            }
        }

        /// <summary>
        /// Removes a persistant host of the specified ID
        /// </summary>
        /// <param name="hostID">ID of the host to remove</param>
        /// <param name="desktopID">Desktop ID of the host</param>
        /// <param name="SiteID">siteID of the persistant hosts</param>
        /// <param name="error">The error comming from the Admin Engine (Remote server)</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint RemovePersHostByID(uint hostID, string desktopID, uint SiteID, ref string error)
        {
            // Site 0 becomes the current site before the native call.
            if (SiteID == 0)
                SiteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_RemovePersGuestObjByID(m_handle, hostID, desktopID, SiteID, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Sets a persistant host's settings
        /// </summary>
        /// <param name="hostID">ID of the host</param>
        /// <param name="desktopID">Desktop ID of the host</param>
        /// <param name="SiteID">SiteID of the host</param>
        /// <param name="userName">the user login name</param>
        /// <param name="sid">SID of the user</param>
        /// <param name="device">the device the guest is assinged to</param>
        /// <param name="error">The error msg from the Admin Engine</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SetPersHost(uint hostID, string desktopID, uint SiteID, string userName, string sid, string device, ref string error)
        {
            // Same site fallback as RemovePersHostByID.
            if (SiteID == 0)
                SiteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_SetPersGuestObj(m_handle, hostID, desktopID, SiteID, userName, sid, device, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Gets an array of hosts by the given template ID
        /// </summary>
        /// <param name="templateId">ID of the template</param>
        /// <param name="ProviderId">Provider ID</param>
        /// <param name="siteID">SiteID of the host</param> 
        /// <param name="persUserName">Optional Persistant User Name. Pass empty string to return hosts not having the user assigned</param>
        /// <param name="isHostOnly">Flag to return only hosts</param>
        /// <param name="xmlDoc">return the target xml string if success</param>
        /// <param name="error">The error msg from the Admin Engine</param>
        /// <returns></returns>
        public uint GetTemplateHostList(uint templateId, uint ProviderId, uint siteID, string persUserName, bool isHostOnly, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (siteID == 0)
                siteID = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // persUserName precedes siteID in the native argument order.
                uint resultCode = NativeMethods.Sett_GetTemplateGuestList(m_handle, templateId, ProviderId, persUserName, siteID, isHostOnly,
                    rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }


        /// <summary>
        /// Control a VM, i.e. Power management, suspend and resume
        /// </summary>
        /// <param name="Id">ID to control</param>
        /// <param name="ProviderId">Provider ID</param>
        /// <param name="siteID">SiteID of the host</param> 
        /// <param name="VMAction">A flag to specify what to do with the VM</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>

        public uint VDIControlHost(string Id, uint ProviderId, uint siteID, uint VMAction, ref string error)
        {

            // Same site fallback as the other host calls.
            if (siteID == 0)
                siteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_VDIControlGuest(m_handle, Id, ProviderId, siteID, VMAction, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Save a new host object. Must check if the host exists. The server will do the checking
        /// </summary>
        /// <param name="hostID"></param>
        /// <param name="siteID">SiteID of the host</param> 
        /// <param name="desktopID"></param>
        /// <param name="computerName">the computer name of the host</param>
        /// <param name="installFlags">install flags</param>
        /// <param name="szArrRDSUsersSIDs">the users SIDs</param>
        /// <param name="username">user logon</param>
        /// <param name="password">password</param>
        /// <param name="error">The error msg from the Admin Engine</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SaveNewHostObj(uint hostID, uint siteID, string desktopID, string computerName, InstallFlags installFlags, string szArrRDSUsersSIDs, string username, string password, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback here; siteID is sent as given.
            uint resultCode = NativeMethods.Sett_SaveNewVDIGuestObj(m_handle, hostID, siteID, desktopID, computerName,
                                                                    installFlags, szArrRDSUsersSIDs, username, password, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Removes a host object for the VDi server
        /// </summary>
        /// <param name="hostID"></param>
        /// <param name="siteID">SiteID of the host</param> 
        /// <param name="desktopID"></param>
        /// <param name="computerName">the computer name of the host</param>
        /// <param name="uninstall">uninstall from the remote machine or not</param>
        /// <param name="username">user logon</param>
        /// <param name="password">password</param>
        /// <param name="clearAgentVersion">clear the native DB version</param>
        /// <param name="error">The error msg from the Admin Engine</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint RemoveHostObj(uint hostID, uint siteID, string desktopID, string computerName, bool uninstall, string username, string password, bool clearAgentVersion, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback, and clearAgentVersion is passed as the last flag.
            uint resultCode = NativeMethods.Sett_RemoveVDIGuestObj(m_handle, hostID, siteID, desktopID, computerName,
                uninstall, username, password, clearAgentVersion, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Save new template object
        /// </summary>
        /// <param name="tableId">The table id for the template, the server has a list</param>
        /// <param name="szName">The name of the template object, must match the object name if multiple </param>
        /// <param name="xmlDoc">An XML representing the Template object settings</param>
        /// <param name="hostID">takes the hostID if clonned template</param>
        /// <param name="desktopID">desktopID of the host</param>
        /// <param name="ComputerName">name of the computer for the installation process</param>
        /// <param name="UserName">Username used for installation(provider username or any local accoiunt)</param>
        /// <param name="Password">password</param>
        /// <param name="installFlags">Agent installation flags</param>
        /// <param name="siteID">site Id of the template object and all it's hosts to be cretaed</param>
        /// <param name="objID">object ID of the new object, if success</param>
        /// <param name="error">The error msg from the Admin Engine</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SaveNewVDITemplateObject(uint tableId, string szName, XmlDocument xmlDoc, uint hostID, string desktopID, string ComputerName, string UserName, string Password,
            InstallFlags installFlags, ref uint siteID, ref uint objID, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // The resolved site goes back to the caller through ref.
            if (siteID == 0)
                siteID = m_CurrSiteId;

            uint dwID = 0;
            IntPtr rError = IntPtr.Zero;

            uint resultCode = NativeMethods.Sett_SaveNewVDITemplateObj(m_handle, tableId, szName, xmlDoc.OuterXml,
                hostID, siteID, desktopID,
                ComputerName, UserName, Password, installFlags, ref dwID, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            // objID changes only on success.
            objID = dwID;

            return resultCode;
        }

        /// <summary>
        /// Remove a template object, optionally deleting all hosts associated to it
        /// </summary>
        /// <param name="tableId">The Template table ID</param>
        /// <param name="dwID">Template ID</param>
        /// <param name="bDeleteAllCreatedHosts">True to delete all hosts associated to the template</param>
        /// <param name="error">The error msg from the Admin Engine</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint RemoveVDITemplateObj(uint tableId, uint dwID, bool bDeleteAllCreatedHosts, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Error text is copied whatever the code.
            uint resultCode = NativeMethods.Sett_RemoveVDITemplateObj(m_handle, tableId, dwID, bDeleteAllCreatedHosts, ref rError);

            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError);
            }

            return resultCode;
        }

        /// <summary>
        /// Updates an existing template object
        /// </summary>
        /// <param name="tableId">The Template table ID</param>
        /// <param name="siteID">Site Id of the template</param>
        /// <param name="ObjID">Object ID</param>
        /// <param name="szName">Name of object to update</param>
        /// <param name="flags">additional flags</param>
        /// <param name="xmlDoc">An XML representing the Template object settings if flags set, like RASAdminEngine.Core.VDITemplateUpdateType.TEMPLATE</param>
        /// <param name="error">The error msg from the Admin Engine</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SetVDITemplateObj(uint tableId, uint ObjID, uint siteID, string szName, uint flags, XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rError = IntPtr.Zero;
            // There is no site fallback; siteID is sent as given.
            uint resultCode = NativeMethods.Sett_SetVDITemplateObj(m_handle, tableId, ObjID, siteID, szName, flags, xmlDoc.OuterXml, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Toogle maintenance mode
        /// </summary>
        /// <param name="tableId">The Template table ID</param>
        /// <param name="ObjID">Object ID</param>
        /// <param name="templateVersionID">template version id</param>
        /// <param name="siteID">Site ID</param>
        /// <param name="forceStopUpdateHosts">force exit from maintenance session of all hosts</param>
        /// <param name="enterMaintenance">True/False to enter or exit maintenance mode</param>
        /// <param name="createVersion">created a new version if createVersion == true and not in maintenance</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint ToggleVDITempMaintenanceMode(uint tableId, uint ObjID, uint templateVersionID, uint siteID, bool forceStopUpdateHosts, bool enterMaintenance, bool createVersion, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback, and all three flags are passed straight through.
            uint resultCode = NativeMethods.Sett_ToggleVDITemplateMaintenance(m_handle, tableId, ObjID, templateVersionID, siteID, forceStopUpdateHosts, enterMaintenance, createVersion, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Recreate hosts
        /// </summary>
        /// <param name="tableId">The Template table ID</param>
        /// <param name="ObjID">Template object ID</param>
        /// <param name="templateVersionID">current version</param>
        /// <param name="hostID">ID of the host to recreate from the template</param>  
        /// <param name="siteID">Site ID</param>
        /// <param name="desktopID">Desktop ID to refer. If empty and hostID set, the ID is retrieved from the hosts table</param>
        /// <param name="recreateAllHosts">Recreate all hosts in the template</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint RecreateVDITempHosts(uint tableId, uint ObjID, uint templateVersionID, uint hostID, uint siteID, string desktopID, bool recreateAllHosts, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // hostID precedes ObjID in the native call, the reverse of this method's parameter
            // order.
            uint resultCode = NativeMethods.Sett_RecreateVDITemplateGuests(m_handle, hostID, ObjID, templateVersionID, siteID, desktopID, recreateAllHosts, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Create new hosts
        /// </summary>
        /// <param name="tableId">The Template table ID</param>
        /// <param name="ObjID">Template object ID</param>
        /// <param name="templateVersionID">current version</param>
        /// <param name="hostID">ID of the host to create from the template</param>  
        /// <param name="siteID">Site ID</param>     
        /// <param name="noOfHostsToCreate">No of hosts to create from the template</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint CreateNewVDITempHosts(uint tableId, uint ObjID, uint templateVersionID, uint hostID, uint siteID, uint noOfHostsToCreate, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Same argument order as RecreateVDITempHosts: hostID comes first.
            uint resultCode = NativeMethods.Sett_CreateNewVDITemplateGuests(m_handle, hostID, ObjID, templateVersionID, siteID, noOfHostsToCreate, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Encrypt clear value for template object
        /// </summary>
        /// <param name="stringtoenc">The template password</param>
        /// <param name="encstring">The encrypted value</param>
        /// <param name="enclength">the encryption string length</param>
        /// <returns>resturns true on success, otherwise false</returns>
        public bool EncryptTemplatePassStr(string stringtoenc, ref string encstring, ref uint enclength)
        {
            IntPtr buffer = IntPtr.Zero;
            // No handle is passed, and encstring changes only on success with data.
            bool result = NativeMethods.Sett_EncTemplatePass(stringtoenc, ref buffer, ref enclength);
            if (result)
            {
                if (buffer != IntPtr.Zero)
                {
                    encstring = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }
            return result;
        }

        public uint GetWorkAreaImagePath(ref string workAreaImagePath, uint imageId, bool png, ref string error)
        {
            IntPtr rawExtension = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;
            // No handle is passed, and the path is copied whatever the code.
            uint resultCode = NativeMethods.Sett_GetWorkAreaImagePath(ref rawExtension, imageId, png, ref rError);

            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
            }
            if (rawExtension != IntPtr.Zero)
            {
                workAreaImagePath = Marshal.PtrToStringUni(rawExtension);
                NativeMethods.Sett_FreeMem(rawExtension);
            }

            return resultCode;
        }

        /// <summary>
        /// Decript template hex string
        /// </summary>
        /// <param name="stringtodec">The template string to decript</param>
        /// <param name="unicode">Not really needed</param>
        /// <param name="decstring">on success return the plain text</param>
        /// <returns>returns true on success, otherwise false</returns>
        public bool DecriptTemplatePassStr(string stringtodec, bool unicode, ref string decstring)
        {
            IntPtr buffer = IntPtr.Zero;
            // No handle is passed, and unicode goes straight through.
            bool result = NativeMethods.Sett_DecTemplatePass(stringtodec, unicode, ref buffer);
            if (result)
            {
                if (buffer != IntPtr.Zero)
                {
                    decstring = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the status of the object from the server by searching for it by the given server name (can be either Netbios name, FQDN, or IP address) and name
        /// </summary>
        /// <param name="dwObjType">RASAdminEngine.Core.DataType type</param>
        /// <param name="szServer">Server object name to search for</param>
        /// <param name="szName">Name of the object</param>
        /// <param name="dwFlags">Flags of the object</param>
        /// <param name="siteID">SiteID of the object</param>
        /// <param name="xmlDoc">XML to re</param>
        /// <param name="objID">ID of the object in the brokers/servers table if found</param>
        /// <param name="error">The error to return to the callers</param>
        /// <param name="bRetList">set it to true to get an array of all objects with the same server name</param>
        /// <returns>returns 0 on success otherwise error code</returns>
        public uint GetObjStatusByServerAndName(uint dwObjType, string szServer, string szName, uint dwFlags, ref uint siteID, ref XmlDocument xmlDoc, ref uint objID, ref string error, bool bRetList = false)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Only the Site type keeps 0; the resolved site goes back through ref.
            if (siteID == 0 && dwObjType != (uint)RASObject.Site)
                siteID = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetObjStatusByServerAndName(
                    m_handle, dwObjType, szServer, szName, siteID, dwFlags, bRetList, rError, ref objID, rawData
                );

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rawData.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rError);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets the status of the object from the server by searching for it by its database id 
        /// </summary>
        /// <param name="dwObjType">RASAdminEngine.Core.DataType type</param>
        /// <param name="ObjID">Server object id</param>
        /// <param name="dwFlags">Flags of the object</param>
        /// <param name="szVMID">Optional VM id if available</param>
        /// <param name="xmlDoc">XML to re</param>
        /// <param name="siteID">SiteID of the object</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>returns 0 on success otherwise error code</returns>
        public uint GetObjStatusByID(uint dwObjType, uint ObjID, uint dwFlags, string szVMID, ref XmlDocument xmlDoc, ref uint siteID, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // There is no fallback here: siteID is in-out, and the native side writes it.
                uint resultCode = NativeMethods.Sett_GetStatusByID(
                    m_handle, dwObjType, ObjID, dwFlags, szVMID,
                    rawData, ref siteID, rError
                );

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets the entire list of objects and thier statuses
        /// </summary>
        /// <param name="dwObjType">RASAdminEngine.Core.DataType type</param>  
        /// <param name="dwFlags">Flags of the object</param>
        /// <param name="dwProviderId">If specified, only servers with the associated provider are returned</param>
        /// <param name="xmlDoc">XML to re</param>
        /// <param name="siteID">SiteID of the object</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>returns 0 on success otherwise error code</returns>
        public uint GetListOfStatuses(uint dwObjType, uint dwFlags, uint dwProviderId, ref XmlDocument xmlDoc, ref uint siteID, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Only the Site type keeps 0; the resolved site goes back through ref.
            if (siteID == 0 && dwObjType != (uint)RASObject.Site)
                siteID = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetListOfStatuses(
                    m_handle, dwObjType, siteID, dwFlags, dwProviderId,
                    rawData, rError
                );

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Perform RAS Server operation over the network. This function will start up all RAS Server serivces if the
        /// server is down. If connection RDS server, install or uninstall the access agent on it if it's not presented, otherwise
        /// perform some operations according to the input flags.
        /// </summary>
        /// <param name="serverName">Name of the server to perform the operation on</param>
        /// <param name="siteID">SiteID of the object</param>
        /// <param name="userName">the Username to perform the operation with if the caller have a local admin account on it</param>
        /// <param name="password">the password</param>
        /// <param name="uninstall">set it to True to uninstall the agent</param>
        /// <param name="isHost">True if guest - VDI only</param>
        /// <param name="hostID">Host ID, set if isHostORGuest is true and desktioID is empty, Excluded when desktopID is set</param>
        /// <param name="desktopID">Desktop ID. Preferred way - if empty and isHostORGuest is true, the hostname is set</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint PerformRASAgentOP(string serverName, uint siteID, string userName, string password, bool uninstall, bool isHost, uint hostID, string desktopID, ref string error)
        {
            // Site 0 falls back, and both hostID and desktopID go to the native call.
            if (siteID == 0)
                siteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_PerformRASAgentOP(m_handle, serverName, siteID, hostID, desktopID, userName, password, uninstall, isHost, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Log off/logoff a session or shutdown/restart a RDS server
        /// </summary>
        /// <param name="serverID">Server ID</param>
        /// <param name="siteID">SiteID of the object</param>
        /// <param name="cmd">The cmd to execute</param>
        /// <param name="sessProcID">Session/Process ID</param>
        /// <param name="msgTitle">Message title</param>
        /// <param name="msg">Message to the sessions</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint ExecRDSCmd(uint serverID, uint siteID, uint cmd, uint sessProcID, string msgTitle, string msg, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback; siteID is sent as given.
            uint resultCode = NativeMethods.Sett_ExecuteRDSCommand(m_handle, serverID, siteID, cmd, sessProcID, msgTitle, msg, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Host operations - Log off/logoff a session or Power Management
        /// </summary>
        /// <param name="serverID">Provider ID</param>
        /// <param name="desktopID">Desktop ID of the VDI host if any or null</param>
        /// <param name="hostName">The hostName of the VDI host - optional</param>
        /// <param name="siteID">SiteID of the object</param>
        /// <param name="cmd">The cmd to execute</param>
        /// <param name="processID">Session/Process ID</param>
        /// <param name="msgTitle">Message title</param>
        /// <param name="msg">Message to the sessions</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint ExecVDISessionCmd(uint serverID, string desktopID, string hostName, uint siteID, uint cmd, uint processID, string msgTitle, string msg, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback, and desktopID may be null.
            uint resultCode = NativeMethods.Sett_ExecuteVDISessionCommand(m_handle, serverID, desktopID, hostName, siteID, cmd, processID, msgTitle, msg, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Gets a list of all connected sessions to the specified server
        /// </summary>
        /// <param name="jsonObject">JSON to keep RAS Sessions</param>
        /// <param name="siteId">Site id to get the data from</param>
        /// <param name="source">Source of the sessions 0 - for RDS, 1 for AVD and 2 for 1st party apps</param>
        /// <param name="serverId">RDS Server Id - if 0 - get it from all servers</param>
        /// <param name="serverName">Server name - if supplied the Server Id will be neglected</param>
        /// <param name="hostId">in case of az - the unique host Id in the Azure environment</param>
        /// <param name="hostName">in case of az - the host unique random name</param>
        /// <param name="state">Session state - if 0 - list all sessions, otherwise filter by the state</param>
        /// <param name="user">user name to filter by</param>
        /// <param name="ip">IP to filter by</param>
        /// <param name="themeId">Portal Theme id to filter by</param>
        /// <param name="groupId">Portal  Group id to filter by</param>
        /// <param name="appId">Portal App id to filter by</param>
        /// <param name="sessionType">Type of the session ex. secure or rdp</param>
        /// <param name="sessionId">Session id to filer by big int</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListOfRDSessions(ref JToken jsonObject, uint siteId, uint source, uint serverId, string serverName, string hostId,
                                        string hostName, uint state, string user, string ip, uint themeId, uint groupId, uint appId, uint sessionType,
                                        uint sessionId, ref string error)
        {
            // jsonObject must be non-null on entry, even though Load replaces it.
            if (jsonObject == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (siteId == 0)
                siteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetListOfRDSessions(
                    m_handle, siteId, source, serverId, serverName, hostId, hostName, state, user, ip,
                    themeId, groupId, appId, sessionType, sessionId, rawData, rError
                );

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }

                // Load writes a new token into jsonObject, replacing the caller's reference.
                JTokenExtensions.Load(out jsonObject, rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets list of the available versions of a specified RAS-enabled application package or bundle from the network share
        /// </summary>
        /// <param name="siteId">Site id to get the data from</param>
        /// <param name="AppPackageName">Identifier of the package</param>        
        /// <param name="xmlDoc">XML</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListOfAppPackageAvailVersions(uint siteId, string AppPackageName, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetAppPackageVersions(
                    m_handle, siteId, AppPackageName, rawData, rError
                );

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rawData);

                return resultCode;
            }
        }

        /// <summary>
        /// Set and retrieve log level specified by the caller
        /// </summary>
        /// <param name="dwObjType">RASAdminEngine.Core.DataType type.</param>  
        /// <param name="serverName">Computer name with or with the port</param>
        /// <param name="dwLogLevel">Log level to set or Zero</param>
        /// <param name="durationSeconds">Logging for how duration in seconds</param>
        /// <param name="dwPort">Port to use or Zero</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns></returns>
        public uint SetAgentLogLevel(uint dwObjType, string serverName, uint dwLogLevel, uint durationSeconds, uint dwPort, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // This call has no site; the server is named directly, with 0 accepted for the level
            // and the port.
            uint resultCode = NativeMethods.Sett_SetLogLevel(m_handle, dwObjType, serverName, dwLogLevel, durationSeconds, dwPort, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Clear the log file
        /// </summary>
        /// <param name="dwObjType">RASAdminEngine.Core.DataType type</param>  
        /// <param name="serverName">Computer name with or without the port</param>
        /// <param name="dwPort">Port to use or Zero</param>
        /// <param name="bAllFiles">True to clear all files, False to clear current</param>
        /// <param name="error">The error message returned from the service</param>
        public uint ClearAgentLogFile(uint dwObjType, string serverName, uint dwPort, bool bAllFiles, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Addressed the same way as SetAgentLogLevel.
            uint resultCode = NativeMethods.Sett_ClearLog(m_handle, dwObjType, serverName, dwPort, bAllFiles, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Retrieve the log file from the server, pack it in zip and save it down in \RAS\Log\Download or wherever specified. If failed the error shows where the file is.
        /// </summary>
        /// <param name="dwObjType">RASAdminEngine.Core.DataType type</param>
        /// <param name="serverName">Computer name with or without port</param>
        /// <param name="logPath">log Path to download relative to the service logs directory</param>
        /// <param name="dwPort">Port to use or Zero</param>
        /// <param name="bAllFiles">True to return all files, False to return current</param>
        /// <param name="error">The error message returned from the service</param>
        /// <param name="append">Append data or overwrite the existing file</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetAgentLogFile(uint dwObjType, string serverName, string logPath, uint dwPort, bool bAllFiles, ref string error, bool append)
        {
            IntPtr rError = IntPtr.Zero;

            // append is the last native argument, after the error pointer.
            uint resultCode = NativeMethods.Sett_RetrieveLog(m_handle, dwObjType, serverName, logPath, dwPort, bAllFiles, ref rError, append);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Downloads HALB device logs from the specified device and device IP
        /// </summary>
        /// <param name="deviceIP">Virtual router ID IP</param>
        /// <param name="password">F5 device password</param>
        /// <param name="logFilePath">Directory path to save the log file</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns></returns>
        public uint GetHALBLogFile(string deviceIP, string password, string logFilePath, ref string error)
        {
            IntPtr rError = IntPtr.Zero;

            // There is no site; the device is addressed by IP.
            uint resultCode = NativeMethods.Sett_RetrieveHALBDeviceLog(m_handle, deviceIP, password, logFilePath, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Changes the priority of a broker, desktop or site
        /// </summary>
        /// <param name="selectedObjID">Object Id to move</param>
        /// <param name="affectedObjID">Matching object Id</param>
        /// <param name="tableID">RASAdminEngine.Core.DataType type</param>
        /// <param name="siteID">Site Id of the object, 0 - if current site</param>
        /// <param name="increment">True to increase priority, else false</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint ReorderObjectsPriority(uint selectedObjID, uint affectedObjID, uint tableID, uint siteID, bool increment, ref string error)
        {
            // ClientRules keeps 0; all other tables fall back to the current site.
            if (siteID == 0 && tableID != (uint)RASObject.ClientRules)
                siteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_ReorderObjectsPriority(m_handle, selectedObjID, affectedObjID, tableID, siteID, increment, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Promotes a Single Broker to a PA
        /// </summary>
        /// <param name="selectedObjID">ID of the object to promote</param>
        /// <param name="email">Account email</param>
        /// <param name="pass">Account password</param>
        /// <param name="licenseKey">License  key to activate . Emply if already activated</param>
        /// <param name="macAddress">MAC address of the local machine. If ClientID is set and the MAC address is neglected or empty the value taken from the local setup.xml is used</param>
        /// <param name="activate">True to activate, False to only check for license data</param>
        /// <param name="brokerUsername">Broker username to use in the setup.exe to check for username/password validity</param>
        /// <param name="brokerPassword">Broker password</param>
        /// <param name="force">Update the local setting ignoring the error from the server</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint DoPromoteBroker(uint selectedObjID, string email, string pass, string licenseKey, string macAddress, bool activate, string brokerUsername, string brokerPassword, bool force, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Goes to Sett_DoPromotePA, and force is passed straight through.
            uint resultCode = NativeMethods.Sett_DoPromotePA(m_handle, selectedObjID, email, pass, licenseKey, macAddress, activate, brokerUsername, brokerPassword, force, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Promotes all brokers of a site
        /// </summary>
        /// <param name="siteID">Site ID of all brokers to promote</param>
        /// <param name="brokerID">ID of the broker to get parameters from(username, password, farm name)</param>
        /// <param name="email">Account email</param>
        /// <param name="pass">Account password</param>
        /// <param name="licenseKey">License  key to activate . Emply if already activated</param>
        /// <param name="macAddress">MAC address of the local machine. If ClientID is set and the MAC address is neglected or empty the value taken from the local setup.xml is used</param>
        /// <param name="activate">True to activate, False to only check for license data</param>
        /// <param name="brokerUsername">Broker username to use in the setup.exe to check for username/password validity</param>
        /// <param name="brokerPassword">Broker password</param>
        /// <param name="force">Update the local setting ignoring the error from the server</param>
        /// <param name="error">The error returned from the admin</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint DoPromoteSite(uint siteID, uint brokerID, string email, string pass, string licenseKey, string macAddress, bool activate, string brokerUsername, string brokerPassword, bool force, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // brokerID supplies the parameters reused for every broker in the site.
            uint resultCode = NativeMethods.Sett_DoPromoteSite(m_handle, siteID, brokerID, email, pass, licenseKey, macAddress, activate, brokerUsername, brokerPassword, force, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Generates CloudBlue API token
        /// </summary>
        /// <param name="serverID">Broker ID</param>
        /// <param name="error">The error message returned from the service</param>
        public uint GenerateCBAPIToken(uint serverID, ref string error)
        {

            IntPtr rError = IntPtr.Zero;
            // Error text is read only on failure.
            uint resultCode = NativeMethods.Sett_GenerateCBAPIToken(m_handle, serverID, ref rError);
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
            }
            return resultCode;

        }

        /// <summary>
        /// Determines if the specified error code is successful.
        /// </summary>
        /// <param name="errorCode">The error code to check</param>
        /// <returns></returns>
        public bool IsSuccess(uint errorCode)
        {
            // Only 0 is success. Any other value, 0x600005 for instance, is a failure.
            if (errorCode != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Gets the host pool id of the specified RDS server
        /// </summary>
        /// <param name="Id">RDS server id</param>
        /// <param name="GroupId">The host pool id</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetHostPoolIdForRDS(uint Id, ref uint GroupId, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // The native side writes GroupId through ref.
            uint resultCode = NativeMethods.Sett_GetGroupIdForRDS(m_handle, Id, ref GroupId, ref rError);
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Gets the delegation masks for the given type
        /// </summary>
        /// <param name="dwUIType">RASAdminEngine.Core.DittoType </param>
        /// <param name="dwDelegateMask">mask to return</param>
        /// <param name="dwObjPermMask">mask to return</param>
        /// <returns>returns true if UI type is masked</returns>
        public bool GetDelegateMasksForType(uint dwUIType, ref uint dwDelegateMask, ref uint dwObjPermMask)
        {
            // No handle is passed; this is a pure lookup.
            return NativeMethods.Sett_GetDelegateMasksForType(dwUIType, ref dwDelegateMask, ref dwObjPermMask);
        }

        /// <summary>
        /// Gets AutoEnables for the specified permission
        /// </summary>
        /// <param name="dwPermission">Permission to list for</param>
        /// <returns>returns list of AutoEnable permission</returns>
        public uint GetAutoEnabledForPermissions(uint dwPermission)
        {
            // No handle is passed, and the native value is returned directly.
            return NativeMethods.Sett_GetAutoEnabledForPermissions(dwPermission);
        }

        /// <summary>
        /// Get admin information
        /// </summary>
        /// <param name="dwAdminID">Admin id</param>        
        /// <param name="xmlDoc">The xml to return</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetPermObj(uint dwAdminID, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // On failure xmlDoc is left unchanged.
                uint resultCode = NativeMethods.Sett_GetPermObj(m_handle, dwAdminID, rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }


        /// <summary>
        /// Set admin information
        /// </summary>
        /// <param name="dwAdminID">Admin id</param>        
        /// <param name="xmlDoc">The xml which contains the XML_ADMIN</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint SetPermObj(uint dwAdminID, XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rError = IntPtr.Zero;
            // The whole document is sent as OuterXml.
            uint resultCode = NativeMethods.Sett_SetPermObj(m_handle, dwAdminID, xmlDoc.OuterXml, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Gets a list of active admin sessions
        /// </summary>
        /// <param name="xmlDoc">Return the list of admin session entries</param>
        /// <param name="siteId">Site ID</param>
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetAdminSessionEntries(ref XmlDocument xmlDoc, uint siteId, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;
            // siteId is sent as given, and the third argument is always true.
            uint resultCode = NativeMethods.Sett_GetAdminSessionEntries(m_handle, siteId, true, ref rawData, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData);
            }

            return resultCode;
        }

        /// <summary>
        /// Ends an admin session
        /// </summary>
        /// <param name="sessionId">admin session id</param>        
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint LogOffAdmin(uint sessionId, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Error text is read only on failure.
            uint resultCode = NativeMethods.Sett_LogOffAdmin(m_handle, sessionId, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Invokes certificate specified command
        /// </summary>
        /// <param name="id">certificate id</param>        
        /// <param name="cmd">command to invoke type RASAdminEngine.Core.CertificateCommand</param>        
        /// <param name="reason">reason why if needed</param>        
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint InvokeCertCmd(uint id, uint cmd, uint reason, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // cmd and reason are passed as plain numbers.
            uint resultCode = NativeMethods.Sett_InvokeCertCmd(m_handle, id, cmd, reason, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Gets EULA needed for Let's encrypt
        /// </summary>
        /// <param name="eula">the returned EULA</param>        
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetLetsEncryptEULA(ref string eula, ref string error)
        {
            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // eula changes only on success.
                uint resultCode = NativeMethods.Sett_GetLetsEncryptEULA(m_handle, rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }

                eula = rawData.AsString();

                return resultCode;
            }
        }

        /// <summary>
        /// Retrieves all SSL certificates information
        /// </summary>
        /// <param name="siteId">Site ID</param>        
        /// <param name="xmlDoc">cert info</param>        
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetListOfCertObj(uint siteId, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // error is set on failure, and the XML is loaded from rawData in either case, so
                // the code is the only failure signal.
                uint resultCode = NativeMethods.Sett_GetListOfCertObj(m_handle, siteId, rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                    error = rError.AsString();

                xmlDoc.Load(rawData);

                return resultCode;
            }
        }

        /// <summary>
        /// Retrieves SSL certificates information for one SSL certificate
        /// </summary>
        /// <param name="name">certificate name</param>        
        /// <param name="siteId">Site ID</param>        
        /// <param name="bLock">lock or not</param>        
        /// <param name="id">the id of the certificate</param>        
        /// <param name="xmlDoc">cert info</param>        
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetCertObjByName(string name, ref uint siteId, bool bLock, ref uint id, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // The resolved site goes back through ref, and the native side writes id.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetCertObjByName(m_handle, name, siteId, bLock, ref id, rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }

                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Retrieves SSL certificates information for specified id
        /// </summary>
        /// <param name="id">certificate id</param>        
        /// <param name="bLock">lock or not</param>        
        /// <param name="xmlDoc">cert info</param>        
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetCertObjByID(uint id, bool bLock, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                // On failure xmlDoc is left unchanged.
                uint resultCode = NativeMethods.Sett_GetCertObjByID(m_handle, id, bLock, rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    error = rError.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rawData);

                return resultCode;
            }
        }

        /// <summary>
        /// Imports a ssl cert from a pfx file 
        /// </summary>
        /// <param name="name">cert name</param>        
        /// <param name="siteId">site id</param>        
        /// <param name="description">description of certificate</param>        
        /// <param name="privateKeyFilePath">the private key in PEM format - password protected</param>        
        /// <param name="certificateKeyFilePath">the certificate content in PEM format</param>        
        /// <param name="usage">bit mask, see RASAdminEngine.Core.CertificateUsageSet for details</param>        
        /// <param name="enabled">true to enable false to disable cert</param>        
        /// <param name="id">id of the newly imported cert</param>          
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint ImportCertificate(string name, ref uint siteId, string description, string privateKeyFilePath, string certificateKeyFilePath, uint usage, bool enabled, ref uint id, ref string error)
        {
            // The resolved site goes back through ref, and the native side writes id.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_ImportCertificate(m_handle, name, siteId, description, privateKeyFilePath, certificateKeyFilePath, usage, enabled, ref id, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Called once when the install is done. All files this DLL added in Files folder MUST be removed and all data added by this resource removed.
        /// That could be iCons, new files, new distribution or new defauls values to extend the standard usage.
        /// Each standard file(the whole index.php for example) has its default value/names preceded by ###addNew###
        /// </summary>
        /// <param name="action">0 - remove, 1 - add</param>
        /// <param name="dwTableId">the table id (optional). Set to 0 if not needed</param>
        /// <param name="rDataIn">data to addd/remove</param>
        /// <param name="rDataOut">data to return in case of success</param>
        /// <param name="dwflags">extra flag required in case of addNew of the topmenu</param>
        /// <returns>Returns (DAC::DBM_NOT_NEEDED) in case of not supported or error code directly if success - otherwise it will be masked the DBM_NOT_NEEDED in the LSB</returns>
        public uint AddRemoveDefaults(uint action, uint dwTableId, string rDataIn, ref string rDataOut, uint dwflags = 0)
        {
            IntPtr rawData = IntPtr.Zero;
            // No handle is passed. rDataOut is copied whenever text came back, whatever the code.
            uint resultCode = NativeMethods.Sett_AddRemoveDefaults(action, dwTableId, rDataIn, ref rawData, dwflags);

            if (rawData != IntPtr.Zero)
            {
                rDataOut = Marshal.PtrToStringUni(rawData);
            }

            return resultCode;
        }

        /// <summary>
        /// Get Error Code for RAS server call
        /// </summary>
        /// <param name="errorCodeType">type of error to get(Provider restapiMask in AMCErrorDef - bit mask)</param>
        public static uint GetLastErrorCode(ErrorCodeType errorCodeType)
        {
            // Static: reads the native library's last error of the given type, not tied to this
            // instance's session.
            return NativeMethods.Sett_GetLastErrorCode((uint)errorCodeType);
        }

        public static uint GetLastAgentState(AgentStateType agentStateType)
        {
            // Static, like GetLastErrorCode.
            return NativeMethods.Sett_GetLastAgentState((uint)agentStateType);
        }

        /// <summary>
        /// Validate arguments passed to the natif library
        /// </summary>
        /// <param name="allArgs">All arguments</param>
        /// <returns>True if arguments are valid else false</returns>
        public static bool ValidateNotifScriptArgs(string allArgs)
        {
            // Static; no handle is passed.
            return NativeMethods.Sett_ValidateNotifScriptArgs(allArgs);
        }

        /// <summary>
        /// Get latest Provider Version
        /// </summary>
        /// <param name="providerType">Provider major type</param>
        internal static uint GetLatestProviderVersion(ProviderMajorTypeAll providerType)
        {
            // Static; the provider type is passed as a number.
            return NativeMethods.Sett_GetLatestProviderVersion((uint)providerType);
        }

        /// <summary>
        /// Generates a self signed cert
        /// </summary>
        /// <param name="name">certificate name</param>        
        /// <param name="siteId">Site ID</param>         
        /// <param name="description">certificate description</param>        
        /// <param name="usage">bit mask, see RASAdminEngine.Core.CertificateUsageSet for details</param>        
        /// <param name="enabled">true to enable false to disable cert</param>        
        /// <param name="keySize">key size, can be 1024 or 2048</param>        
        /// <param name="countryCode">2 letters country code</param>        
        /// <param name="expireInMonths">number of months to expire in</param>        
        /// <param name="fullStateOrProvince">full state of Province name</param>        
        /// <param name="city">city name</param>        
        /// <param name="organisation">organization name</param>        
        /// <param name="organisationUnit">organization unit/department</param>        
        /// <param name="email">email address</param>        
        /// <param name="commonName">common name (full machine name)</param>        
        /// <param name="alternateNames">alternate names if needed</param>        
        /// <param name="id">id of the newly generated cert</param>          
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GenerateSelfSignedCert(string name, ref uint siteId, string description, uint usage, bool enabled, uint keySize, string countryCode, uint expireInMonths, string fullStateOrProvince, string city, string organisation, string organisationUnit, string email, string commonName, string alternateNames, ref uint id, ref string error)
        {
            // The resolved site goes back through ref, and the native side writes id.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_GenerateSelfSignedCertificate(m_handle, name, siteId, description, usage, enabled, keySize, countryCode, expireInMonths, fullStateOrProvince, city, organisation, organisationUnit, email, commonName, alternateNames, ref id, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Generates a certificate request pending signing from a corporate, 3rd party or internal CA
        /// </summary>
        /// <param name="name">certificate name</param>        
        /// <param name="siteId">Site ID</param>         
        /// <param name="description">certificate description</param>        
        /// <param name="usage">bit mask, see RASAdminEngine.Core.CertificateUsageSet for details</param>        
        /// <param name="enabled">true to enable false to disable cert</param>        
        /// <param name="keySize">key size, can be 1024 or 2048</param>        
        /// <param name="countryCode">2 letters country code</param>        
        /// <param name="fullStateOrProvince">full state of Province name</param>        
        /// <param name="city">city name</param>        
        /// <param name="organisation">organization name</param>        
        /// <param name="organisationUnit">organization unit/department</param>        
        /// <param name="email">email address</param>        
        /// <param name="commonName">common name (full machine name)</param>        
        /// <param name="alternateNames">alternate names if needed</param>        
        /// <param name="requestFile">the name of the file to save the request</param>        
        /// <param name="id">id of the newly generated cert</param>          
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GenerateRequestCert(string name, ref uint siteId, string description, uint usage, bool enabled, uint keySize, string countryCode, string fullStateOrProvince, string city, string organisation, string organisationUnit, string email, string commonName, string alternateNames, string requestFile, ref uint id, ref string error)
        {
            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            // requestFile precedes alternateNames in the native call, the reverse of this method's
            // parameter order.
            uint resultCode = NativeMethods.Sett_GenerateRequestCertificate(m_handle, name, siteId, description, usage, enabled, keySize, countryCode, fullStateOrProvince, city, organisation, organisationUnit, email, commonName, requestFile, alternateNames, ref id, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Generate certificate from a CA
        /// </summary>
        /// <param name="name">certificate name</param>        
        /// <param name="siteId">Site ID</param>         
        /// <param name="description">certificate description</param>        
        /// <param name="usage">bit mask, see RASAdminEngine.Core.CertificateUsageSet for details</param>        
        /// <param name="enabled">true to enable false to disable cert</param>        
        /// <param name="keySize">key size, can be 1024 or 2048</param>        
        /// <param name="countryCode">2 letters country code</param>        
        /// <param name="fullStateOrProvince">full state of Province name</param>        
        /// <param name="city">city name</param>        
        /// <param name="organisation">organization name</param>        
        /// <param name="organisationUnit">organization unit/department</param>        
        /// <param name="email">email address</param>        
        /// <param name="commonName">common name (full machine name)</param>        
        /// <param name="alternateNames">alternate names if needed</param>        
        /// <param name="id">id of the newly generated cert</param>          
        /// <param name="error">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GenerateLetsEncryptCert(string name, ref uint siteId, string description, uint usage, bool enabled, uint keySize, string countryCode, string fullStateOrProvince, string city, string organisation, string organisationUnit, string email, string commonName, string alternateNames, ref uint id, ref string error)
        {
            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            // Same site resolution as GenerateSelfSignedCert.
            uint resultCode = NativeMethods.Sett_GenerateLetsEncryptCertificate(m_handle, name, siteId, description, usage, enabled, keySize, countryCode, fullStateOrProvince, city, organisation, organisationUnit, email, commonName, alternateNames, ref id, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }


        /// <summary>
        /// Set existing certificate meta data
        /// </summary>
        /// <param name="xmlDoc">XML containing the settings </param>
        /// <param name="objId">id of the certificate</param>        
        /// <param name="szName">name of the certificate</param>        
        /// <param name="publicKeyFile">file name of the cert (including the full path) to upload for signing</param> 
        /// <param name="intermediateFile">file name of the intermediate cert (including the full path) to attach to the cert</param>        
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint SetCertObj(uint objId, string szName, XmlDocument xmlDoc, string publicKeyFile, string intermediateFile, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            IntPtr rError = IntPtr.Zero;
            // Both file paths are passed straight through.
            uint resultCode = NativeMethods.Sett_SetCertObj(m_handle, objId, szName, xmlDoc.OuterXml, publicKeyFile, intermediateFile, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Removes the selected certificate object
        /// </summary>
        /// <param name="objId">id of the certificate</param>                
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint RemoveCertObj(uint objId, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // Error text is read only on failure.
            uint resultCode = NativeMethods.Sett_RemoveCertObj(m_handle, objId, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Verifies if AD access is possible using the supplied CA account, EA account, NLA account and CA server name
        /// </summary>
        /// <param name="siteID">Site id</param>
        /// <param name="agentID">Agent id. If specifed it will use the agent. If 0 it will use the cert service</param>
        /// <param name="caType">1 for AD, 2 for AWS Directory Service</param>
        /// <param name="caServer">AD CA Server</param>        
        /// <param name="eaUser">EA user</param>        
        /// <param name="eaPW">EA password</param>        
        /// <param name="nlaUser">NLA user</param>        
        /// <param name="nlaPW">NLA password</param>        
        /// <param name="accessKeyId">Access key id</param>        
        /// <param name="secretAccessKey">Secret Access key</param>        
        /// <param name="region">Access key Region</param>        
        /// <param name="error">returned error if failure</param>
        public uint VerifyADSettings(uint siteID, uint agentID, CAType caType, string caServer, string eaUser, string eaPW, string nlaUser, string nlaPW, string accessKeyId, string secretAccessKey, string region, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // caType is passed as the enum itself.
            uint resultCode = NativeMethods.Sett_VerifyADSettings(m_handle, siteID, agentID, caType, caServer, eaUser, eaPW, nlaUser, nlaPW, accessKeyId, secretAccessKey, region, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }

            return resultCode;
        }

        /// <summary>
        /// Checks if the user account has valid access to AD
        /// </summary>
        /// <param name="siteID">siteId</param>
        /// <param name="adAttribute">AD attribute to use</param>        
        /// <param name="UPN">UPN</param>        
        /// <param name="error">returned error if failure</param>
        /// <param name="xmlDoc">AD data if found</param>              
        public uint ValidateMFAADAccess(uint siteID, string adAttribute, string UPN, ref string error, ref XmlDocument xmlDoc)
        {
            IntPtr rError = IntPtr.Zero;
            IntPtr rawData = IntPtr.Zero;
            // The AD data is loaded whatever the code, while error is read only on failure.
            uint resultCode = NativeMethods.Sett_ValidateMFAADAccess(m_handle, siteID, adAttribute, UPN, ref rawData, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
            }

            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData);
            }

            return resultCode;
        }

        /// <summary>
        /// Validates RAS offline access using an LDAP server - this function accesses LDAP directly with the specified account which is specified by the accountType
        /// </summary>
        /// <param name="account">User account to logon with either samaccountname of UPN</param>        
        /// <param name="type">From MFAOfflineAccessLDAPServer type</param>        
        public uint ValidateLDAP(string account, string type)
        {
            // No handle is passed.
            return NativeMethods.Sett_ValidateLDAP(account, type);
        }

        /// <summary>
        /// Gets the current RAS Settings by polling all servers in the site and return if all agents have the smae settings
        /// </summary>
        /// <param name="data">return the JSON object for 1st call or text of the admin settings</param>                
        public uint GetCurrentAdminSettings(ref string data)
        {
            using (var rawData = new UnicodeBuffer())
            {
                // data is set whatever the code.
                uint resultCode = NativeMethods.Sett_GetCurrentAdminSettings(m_handle, rawData);
                data = rawData.AsString();
                return resultCode;
            }
        }

        /// <summary>
        /// Sends clear session tokens cache command to either Azure Web Access Server or SAML server
        /// </summary>
        public uint InvokeClearSessionsIDCache()
        {
            // No error text comes back from this call.
            return NativeMethods.Sett_InvokeClearSessionsIDCache(m_handle);
        }


        /// <summary>
        /// Determines if the username is local admin. If so, this call will prepare the RAS object to be connect not requiring peerID
        /// </summary>
        /// <param name="username">local username - external returns false</param>
        /// <param name="password">password - if empty that returns false</param>
        public bool IsUserALocalAdmin(string username, string password)
        {
            // Success marks this object as locally authenticated, so Disconnect skips the native
            // call. A failed check leaves the flag as it was.
            if (NativeMethods.Sett_IsUserALocalAdmin(username, password))
            {
                m_isLocalAuthenticated = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Recreate host, i.e recreate a new VM of the specified host that already exist by keeping the same values
        /// </summary>
        /// <param name="tableId">Table ID. Use 0 to recreate all hosts in the dabase</param>
        /// <param name="siteID">Site ID</param>
        /// <param name="hpId">Host pool ID</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint RecreateHosts(uint tableId, uint siteID, uint hpId, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback; siteID is sent as given.
            uint resultCode = NativeMethods.Sett_RecreateHosts(m_handle, tableId, siteID, hpId, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Add hosts to a specific group
        /// </summary>
        /// <param name="tableId">Table ID</param>
        /// <param name="hpName">Group Name or Host Name</param>        
        /// <param name="siteID">Site ID</param>
        /// <param name="hpId">Host pool ID - optional</param>
        /// <param name="noOfHostsToCreate">No of hosts to create</param>
        /// <param name="error">The error to return to the callers</param>
        public uint CreateAndAddHostsToHostPool(uint tableId, string hpName, uint siteID, uint hpId, uint noOfHostsToCreate, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback; siteID is sent as given.
            uint resultCode = NativeMethods.Sett_CreateAndAddHostsToHostPool(m_handle, tableId, hpName, siteID, hpId, noOfHostsToCreate, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Assigns a user/user group SID to a host pool group
        /// </summary>
        /// <param name="hpId">Host pool Id</param>        
        /// <param name="account">User account</param>        
        /// <param name="sid">SID</param>        
        /// <param name="error">The error to return to the callers</param>
        public uint AssignUserToAVDHostPool(uint hpId, string account, string sid, ref string error)
        {
            IntPtr rError = IntPtr.Zero;
            // hpId, account and sid are passed straight through.
            uint resultCode = NativeMethods.Sett_AssignUserToAVDHostPool(m_handle, hpId, account, sid, ref rError);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Gets License extended information about the installation such as current number of servers, licensed, VDI sessions, ext assistance etc.
        /// </summary>
        /// <param name="xmlDoc">the license information</param>
        /// <returns>Successful license query returns 0.</returns>
        public uint GetLicenseUsage(ref XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            {
                // The XML is loaded whatever the code.
                uint resultCode = NativeMethods.Sett_GetLicenseUsage(m_handle, rawData);

                //load raw out data and free
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets client connection Information
        /// </summary>
        /// <param name="refresh">true to make roundtrip to the dll</param>
        /// <param name="xmlDoc">The data</param>
        /// <returns>returns eslif specific error</returns>
        public uint GetConnectionInfo(bool refresh, ref XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            {
                // refresh is passed straight through, and the XML is loaded whatever the code.
                uint resultCode = NativeMethods.Sett_GetConnectionInfo(m_handle, refresh, rawData);
                //load raw out data and free
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        public uint ResolveDNS(uint dwSiteID, string ServerName, uint IPVersion, ref string IPs, ref string error)
        {
            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            // Site 0 falls back. IPs and error are each copied whatever the code.
            if (dwSiteID == 0)
                dwSiteID = m_CurrSiteId;

            uint resultCode = NativeMethods.Admin_ResolveDNS(m_handle, ServerName, IPVersion, dwSiteID, ref rawData, ref rError);

            //free memory
            if (rawData != IntPtr.Zero)
            {
                IPs = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData); //success
            }
            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            return resultCode;
        }

        public uint ResolveFQDN(uint dwSiteID, string Server, ref string FQDN, ref string error)
        {
            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            // Site 0 falls back. FQDN and error are each copied whatever the code.
            if (dwSiteID == 0)
                dwSiteID = m_CurrSiteId;

            uint resultCode = NativeMethods.Admin_ResolveFQDN(m_handle, Server, dwSiteID, ref rawData, ref rError);

            //free memory
            if (rawData != IntPtr.Zero)
            {
                FQDN = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData); //success
            }
            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            return resultCode;
        }


        public uint GetADLocations(uint siteId, ADLocationType adLocationType, string location, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back, and the location type is sent as a number.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            uint resultCode = NativeMethods.Admin_GetADLocations(m_handle, siteId, (uint)adLocationType, location, ref rawData, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Queries AD for objects in OUs and group
        /// </summary>
        /// <param name="siteId">SiteID</param>
        /// <param name="location">Optional location if not specified the CA provider would search all objects in the tenant</param>
        ///<param name="attributes">Attributes to get</param>
        ///<param name="filters">Filters to use</param>
        ///<param name="nameFilter">Name to filter by</param>
        ///<param name="SIDFilter">SID to filter by</param>
        /// <param name="exactMatch">Exact match or not</param>
        /// <param name="xmlDoc">xml later used to extract a JSON linked Dictionary</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint GetADObjects(uint siteId, string location, ADAttributeFlags attributes, ADFilterFlags filters, string nameFilter, string SIDFilter, bool exactMatch, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            // Both masks travel as uint; for example, Name | Email gives 0x40 | 0x100 = 0x140.
            uint resultCode = NativeMethods.Admin_GetADObjects(m_handle, siteId, location, (uint)attributes,
                (uint)filters, nameFilter, SIDFilter, exactMatch, ref rawData, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData); //success
            }

            return resultCode;
        }


        //applications        
        /// <summary>
        /// Get list of installed applications
        /// </summary>
        /// <param name="siteId">Site ID</param>
        /// <param name="serverIDList">Semicolumn seperated list of server IDs if we need to query per server ID</param>
        /// <param name="xmlDoc">xml to received installed apps</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint GetInstalledApps(uint siteId, string serverIDList, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back. The error is copied and the XML loaded whatever the code.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Admin_GetInstalledApps(m_handle, siteId, serverIDList, rawData, rError);
                error = rError.AsString();
                xmlDoc.Load(rawData);

                return resultCode;
            }
        }

        /// <summary>
        /// Creates new layout
        /// </summary>
        /// <param name="siteId">Site ID</param>
        /// <param name="parentID">Folder ID - 0 if the application is in the root</param>
        /// <param name="previousID">Put after the previous</param>
        /// <param name="publishFrom">Published mode</param>
        /// <param name="pubFromIds">Id of source of the application eg, Manual or taken from - not neede if the caller specifies at least one</param>
        /// <param name="xmlDoc">Xml to further populate UI tree</param>
        /// <param name="enableMode">Enable mode</param>
        /// <param name="xmlMaintenanceDoc">Maintenance schedule - pass NULL to exclude it</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint AddNewInstalledApps(uint siteId, uint parentID, uint previousID, PublishFrom publishFrom, uint[] pubFromIds, ref XmlDocument xmlDoc, PubResourceEnabledMode enableMode, ref XmlDocument xmlMaintenanceDoc, ref string error)
        {
            // pubFromIds must be non-null because its length is sent.
            if (xmlDoc == null || pubFromIds == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (siteId == 0)
                siteId = m_CurrSiteId;

            // Without a maintenance document, null is sent.
            string innermaintxml = null;
            if (xmlMaintenanceDoc != null)
                innermaintxml = xmlMaintenanceDoc.InnerXml;

            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;

            // The document goes as InnerXml, without an XML declaration.
            uint resultCode = NativeMethods.Admin_NewInstalledApps(m_handle, siteId, xmlDoc.InnerXml, (uint)publishFrom,
                    parentID, previousID, pubFromIds, pubFromIds.Length, (uint)enableMode, innermaintxml, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData); //success
            }

            return resultCode;
        }

        /// <summary>
        /// Reset list of users in the cloud (force token update)
        /// </summary>
        /// <param name="dwSiteID">Site ID</param>
        /// <param name="Users">Array of users to reset - user SIDs. If null or of 0 length nothing is reset</param>
        /// <param name="mfaId">MFA Id</param>
        /// <param name="mfaType">MFA type</param>
        /// <param name="errorMessage">The error to return to the callers</param>
        public uint ResetUsers(ulong dwSiteID, string[] Users, uint mfaId, uint mfaType, ref string errorMessage)
        {
            // A null or empty list returns 0 without contacting the server.
            if (Users == null || Users.Length == 0)
            {
                return 0;
            }


            // The ulong site id is compared with 0 and filled from the uint current site.
            if (dwSiteID == 0)
                dwSiteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.MFA_ResetUsers(m_handle, dwSiteID, Users, Users.Length, mfaId, mfaType, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                errorMessage = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        public uint ResetAllUsers(ulong dwSiteID, uint mfaId, uint mfaType, ref string errorMessage)
        {
            // Site 0 falls back to the current site.
            if (dwSiteID == 0)
                dwSiteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.MFA_ResetAllUsers(m_handle, dwSiteID, mfaId, mfaType, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                errorMessage = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        public uint ImportUsers(ulong dwSiteID, XmlDocument doc, uint mfaId, uint mfaType, ref string errorMessage)
        {
            // A null document returns the same fixed code Disconnect returns without a handle, and
            // no native call is made.
            if (doc == null)
            {
                return 0x100000;
            }

            if (dwSiteID == 0)
                dwSiteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.MFA_ImportUsers(m_handle, dwSiteID, doc.OuterXml, mfaId, mfaType, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                errorMessage = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        public uint FindUsers(ulong dwSiteID, string userPattern, XmlDocument xmlDoc, uint mfaId, uint mfaType, ref string errorMessage)
        {
            // xmlDoc is passed by value and filled in place, so it must exist.
            if (xmlDoc == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            if (dwSiteID == 0)
            {
                dwSiteID = m_CurrSiteId;
            }

            using (var rawData = new UnicodeBuffer())
            using (var rError = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.MFA_FindUsers(m_handle, dwSiteID, userPattern, mfaId, mfaType, rawData, rError);

                //fail
                if (!IsSuccess(resultCode))
                {
                    errorMessage = rError.AsString();
                    return resultCode;
                }

                //resulting xml
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets the Agent Connectivity JSON object to identify connection issues to its services
        /// </summary>
        /// <param name="objType">RASAdminEngine.Core.RASObject</param> 
        /// <param name="server">the server name with or without the port</param> 
        /// <param name="xmlDoc">find the JSON object here</param> 
        /// <param name="siteID">Site ID</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetAgentDiagnostic(uint objType, string server, ref uint siteID, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Only the Site type keeps 0; the resolved site goes back through ref.
            if (siteID == 0 && objType != (uint)RASObject.Site)
                siteID = m_CurrSiteId;

            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Admin_StartCheckAgent(m_handle, objType, server, siteID, ref rawData, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
                return resultCode;
            }
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData);
            }

            return resultCode;
        }

        public uint ComputeVirtualRouterID(ulong dwSiteID, ref uint virtualRouterID, ref string errorMessage)
        {
            // Site 0 falls back, and the native side writes virtualRouterID through ref.
            if (dwSiteID == 0)
            {
                dwSiteID = m_CurrSiteId;
            }

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_HALBComputeVirtualRouterID(m_handle, dwSiteID, ref virtualRouterID, ref rError);
            if (rError != IntPtr.Zero)
            {
                errorMessage = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        public uint UnInitializeHALBDevice(string deviceIP, string devicePassword, ref string errorMessage)
        {
            // There is no site; the device is addressed by IP.
            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_UnInitializeHALBDevice(m_handle, deviceIP, devicePassword, ref rError);
            if (rError != IntPtr.Zero)
            {
                errorMessage = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        public uint InitializeHALB(ulong siteId, string deviceIP, string devicePassword, ref string errorMessage)
        {
            // A null or empty IP returns the fixed code without a native call.
            if (string.IsNullOrEmpty(deviceIP))
            {
                return 0x100000;
            }

            if (siteId == 0)
            {
                siteId = m_CurrSiteId;
            }

            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_InitializeHALBDevice(m_handle, siteId, deviceIP, devicePassword, ref rError);
            if (rError != IntPtr.Zero)
            {
                errorMessage = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        public string GetRASServerInstallationPath()
        {
            // Only a non-empty path is cached, so a failed lookup is tried again on the next call.
            if (string.IsNullOrEmpty(m_RASServerInstallationPath))
            {
                IntPtr rawData = IntPtr.Zero;
                uint resultCode = NativeMethods.Sett_GetRASServerInstallationPath(ref rawData);
                if (IsSuccess(resultCode))
                {
                    if (rawData != IntPtr.Zero)
                    {
                        m_RASServerInstallationPath = Marshal.PtrToStringUni(rawData);
                        NativeMethods.Sett_FreeMem(rawData); //success
                    }
                }
            }

            return m_RASServerInstallationPath;
        }

        public uint EnableHALBLog(uint siteId, uint deviceId, bool enable, ref string errorMessage)
        {
            IntPtr rError = IntPtr.Zero;
            // There is no site fallback; siteId is sent as given.
            uint resultCode = NativeMethods.Sett_EnableHALBLogs(m_handle, siteId, deviceId, enable, ref rError);

            if (rError != IntPtr.Zero)
            {
                errorMessage = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }

            return resultCode;
        }

        public uint SubscribeToEventGroups(string channelName, ulong siteID, EventGroups eventGroups, uint[] agentTypesFilter, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            // A null filter returns 0 without subscribing.
            if (agentTypesFilter == null)
            {
                return 0;
            }
            // The filter length travels as ulong, and siteID is sent as given.
            uint resultCode = NativeMethods.Admin_SubscribeToEventGroups(m_handle, channelName, siteID, eventGroups,
                agentTypesFilter, (ulong)agentTypesFilter.Length, ref buffer);
            //fail
            if (buffer != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(buffer);
                NativeMethods.Sett_FreeMem(buffer);
            }

            return resultCode;
        }

        /// <summary>
        /// Install an agent on the specified machine
        /// </summary>
        /// <param name="siteId">siteId</param>
        /// <param name="providerId">provider Id</param>
        /// <param name="flags">installation flags</param>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="vmId">vmid</param>
        /// <param name="rError">returned error</param>
        /// <returns></returns>
        public uint InstallAgent(uint siteId, uint providerId, InstallFlags flags, string username, string password, string vmId, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            // Error text is copied whatever the code.
            uint resultCode = NativeMethods.Sett_InstallAgent(m_handle, siteId, providerId, flags, username, password, vmId, ref buffer);
            //fail
            if (buffer != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(buffer);
                NativeMethods.Sett_FreeMem(buffer);
            }

            return resultCode;
        }

        public string GetRASBinPath()
        {
            string ret = "";
            IntPtr rawPath = new IntPtr();
            if (IsSuccess(NativeMethods.Sett_GetRASBinPath(ref rawPath)))
            {
                if (rawPath != IntPtr.Zero)
                {
                    ret = Marshal.PtrToStringUni(rawPath);
                    NativeMethods.Sett_FreeMem(rawPath);
                }
            }

            // Expands %VAR% references. A failed lookup gives "", which expands to "".
            return System.Environment.ExpandEnvironmentVariables(ret);
        }

        /// <summary>
        /// Get a list of all applications packages available in the defined network share for user applications
        /// </summary>
        /// <param name="MSIXImagePath">Share for application packages</param>
        /// <param name="xmlDoc">XML doc containing Application Pakcage Details</param>
        /// <param name="rError">The error to return to the callers</param>
        public uint GetListOfAppPackagesFromNetworkShare(string MSIXImagePath, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                // On failure xmlDoc is left unchanged.
                uint resultCode = NativeMethods.Sett_GetListOfAppPackagesFromNetworkShare(m_handle, MSIXImagePath, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                //load raw out data and free
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Creates tenant in the source Mangement Site Environment. 
        /// Creates tenant by source MS &amp; Target MS IP in the tenant MS
        /// </summary>
        /// <param name="siteId">Site ID of this MS</param>
        /// <param name="HashKey">Tenant invie link key</param>
        /// <param name="TenantBroker">Tenant Broker</param>
        /// <param name="TenantName">Tenant Name</param>
        /// <param name="PublicDomainAdresses">Public Domain Addresses</param>
        /// <param name="rError">The error to return to the callers</param>
        public uint JoinTenantBroker(uint siteId, string HashKey, string TenantBroker, string TenantName, string PublicDomainAdresses, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            // Text is copied whatever the code.
            uint resultCode = NativeMethods.Sett_JoinTenantBroker(m_handle, siteId, HashKey, TenantBroker, TenantName, PublicDomainAdresses, ref buffer);
            //fail
            if (buffer != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(buffer);
                NativeMethods.Sett_FreeMem(buffer);
            }
            return resultCode;
        }

        /// <summary>
        /// Removes tenant from the source Management Site Environment. 
        /// Removes tenant by source MS &amp; Target MS IP in the target MS. 
        /// Undos 'SendJoinTenantRequest'
        /// </summary>
        /// <param name="siteId">Site ID of this MS</param>
        /// <param name="dwType">0 Remove, 1 Unjoin, 2 Force remove</param>
        /// <param name="rError">The error to return to the callers</param>
        public uint UnjoinTenantBroker(uint siteId, uint dwType, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            // Text is copied whatever the code.
            uint resultCode = NativeMethods.Sett_UnjoinTenantBroker(m_handle, siteId, dwType, ref buffer);
            //fail
            if (buffer != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(buffer);
                NativeMethods.Sett_FreeMem(buffer);
            }
            return resultCode;
        }

        /// <summary>
        /// Gets joined MS to the tenant environment
        /// </summary>
        /// <param name="xmlDoc">XmlDocument)</param>
        /// <param name="rError">error message to return to the callers</param>
        /// <param name="siteID">the siteId</param>
        public uint GetJoinedBrokerStatus(ref XmlDocument xmlDoc, ref uint siteID, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                // Reuses the status call with the JoinedBroker type and no flags or provider.
                // siteID is sent as given.
                uint resultCode = NativeMethods.Sett_GetListOfStatuses(
                    m_handle, (uint)RASObject.JoinedBroker, siteID, 0, 0,
                    rawData, rError_
                );

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                xmlDoc.Load(rawData);

                return resultCode;
            }
        }

        /// <summary>
        /// Add host to the specified host pool
        /// </summary>
        /// <param name="azureID">AzureID of the VM</param>
        /// <param name="siteID">Site ID</param>
        /// <param name="hostPoolID">Host pool ID</param>
        /// <param name="numberOfHosts">Create this amount of hosts</param>
        /// <param name="rError">error message to return to the callers</param>
        /// <returns></returns>
        public uint NewAVDHost(string azureID, uint siteID, uint hostPoolID, uint numberOfHosts, ref string rError)
        {
            // Site 0 falls back. Error text arrives in the rawData pointer and is read only on
            // failure.
            if (siteID == 0)
                siteID = m_CurrSiteId;

            IntPtr rawData = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_NewAVDHost(m_handle, azureID, siteID, hostPoolID, numberOfHosts, ref rawData);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rawData != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(rawData);
                    NativeMethods.Sett_FreeMem(rawData);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Removes host from a host pool
        /// </summary>
        /// <param name="hostID">ID or AzureID of host to remove</param>
        /// <param name="siteID">Site ID</param>
        /// <param name="hostPoolID">Host pool ID</param>
        /// <param name="providerID">Provider ID</param>
        /// <param name="rError">error message to return to the callers</param>
        /// <returns></returns>
        public uint RemoveAVDHost(string hostID, uint siteID, uint hostPoolID, uint providerID, ref string rError)
        {
            // Same fallback and error handling as NewAVDHost.
            if (siteID == 0)
                siteID = m_CurrSiteId;

            IntPtr rawData = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_RemoveAVDHost(m_handle, hostID, siteID, hostPoolID, providerID, ref rawData);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rawData != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(rawData);
                    NativeMethods.Sett_FreeMem(rawData);
                }
                return resultCode;
            }
            return resultCode;
        }

        /// <summary>
        /// Gets a specified AVD host
        /// </summary>
        /// <param name="azureID">Host ID</param>
        /// <param name="providerID">Provider ID</param>
        /// <param name="xmlDoc">xmldoc</param>
        /// <param name="rError">error message to return to the callers</param>
        /// <returns></returns>
        public uint GetAVDHost(string azureID, uint providerID, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                // This call takes no site.
                uint resultCode = NativeMethods.Sett_GetAVDHost(
                    m_handle, azureID, providerID,
                    rawData, rError_
                );

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                xmlDoc.Load(rawData);
                return resultCode;
            }

        }

        /// <summary>
        /// Gets all hosts which is to be updated/whose provider status is 11 or 12
        /// </summary>
        /// <param name="vmID">ID of one VM host</param>
        /// <param name="providerID">Provider ID</param>
        /// <param name="siteID">Site ID</param>
        /// <param name="persUserName">Optional Persistant User Name. Pass empty string to return hosts not having the user assigned</param>
        /// <param name="isHostOnly">Flag to return only hosts</param>
        /// <param name="type">Host type</param>
        /// <param name="xmlDoc">xmldoc</param>
        /// <param name="rError">error message to return to the callers</param>
        /// <returns></returns>
        public uint GetHostList(string vmID, uint providerID, uint siteID, string persUserName, bool isHostOnly, uint type, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            if (siteID == 0)
                siteID = m_CurrSiteId;

            // A provider id of 0 is sent as uint.MaxValue, 4294967295.
            if (providerID == 0)
                providerID = uint.MaxValue;

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetHostList(m_handle, vmID, providerID, siteID, persUserName, isHostOnly,
                    type, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                //the xml document
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets a list of predefined images
        /// </summary>
        /// <param name="xmlDoc">xmldoc</param>
        /// <param name="rError">error message to return to the callers</param>
        /// <returns></returns>
        public uint GetAVDPredefinedImages(ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                // This call takes no site or provider.
                uint resultCode = NativeMethods.Sett_GetAVDPredefinedImages(m_handle, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                //load raw out data
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets data for VM image like locations, publishers, plans, etc, based on request type
        /// </summary>
        /// <param name="dwRequestType">Request Type</param>
        /// <param name="dwProviderId">Provider ID</param>
        /// <param name="dwSiteId">Site ID</param>
        /// <param name="rLocation">Location</param>
        /// <param name="rPublisher">Publisher</param>
        /// <param name="rOffer">Offer</param>
        /// <param name="rSKU">SKU</param>
        /// <param name="xmlDoc">XML</param>
        /// <param name="rError">Error</param>
        /// <returns></returns>
        public uint GetAVDVMImageGenericObj(uint dwRequestType, uint dwProviderId, uint dwSiteId, string rLocation, string rPublisher, string rOffer, string rSKU, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (dwSiteId == 0)
                dwSiteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetAVDVMImageGenericData(m_handle, dwSiteId, dwProviderId, dwRequestType,
                    rLocation, rPublisher, rOffer, rSKU, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                //load raw out data
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets gallery list with azure provider ID
        /// </summary>
        /// <param name="dwProviderId">Provider ID</param>
        /// <param name="dwSiteId">Site ID</param>
        /// <param name="xmlDoc">XML</param>
        /// <param name="rError">Error</param>
        public uint GetAVDGalleryList(uint dwProviderId, uint dwSiteId, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (dwSiteId == 0)
                dwSiteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetAVDGalleryList(m_handle, dwSiteId, dwProviderId, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                //load raw out data
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets gallery image list based on gallery name and gallery resource group
        /// </summary>
        /// <param name="dwProviderId">Provider ID</param>
        /// <param name="dwSiteId">Site ID</param>
        /// <param name="rName">Gallery name</param>
        /// <param name="rResourceGroup">Gallery resource group</param>
        /// <param name="xmlDoc">XMl</param>
        /// <param name="rError">Error</param>
        public uint GetAVDGalleryImageList(uint dwProviderId, uint dwSiteId, string rName, string rResourceGroup, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (dwSiteId == 0)
                dwSiteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetAVDGalleryImageList(m_handle, dwSiteId, dwProviderId, rName, rResourceGroup, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                //load raw out data
                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Checks connection ot IDP outside the RAS farm. Return XML with success true
        /// </summary>
        /// <param name="szServer">server name or IP address</param>        
        /// <param name="szBackupServer">secondary server</param>        
        /// <param name="dwPort">server port</param>        
        /// <param name="bIsSerialMode">true for serial mode false for parallel</param>        
        /// <param name="dwTimeout">timeout in milli seconds</param>        
        /// <param name="dwRetries">no of retries</param>        
        /// <param name="dwPwdEncoding">password encoding</param>        
        /// <param name="bEnforceMessageAuthenticator">enforce message authenticator</param>        
        /// <param name="xmlDoc">HTTP response</param> 
        /// <param name="rError">error message</param>
        /// <returns>retuns true if the authentication is successful and sever sent accept message, else false</returns>
        public bool MFACheckConnection(string szServer, string szBackupServer, uint dwPort, bool bIsSerialMode, uint dwTimeout, uint dwRetries, RASAdminEngine.Core.OutputModels.MFA.PasswordEncoding dwPwdEncoding, bool bEnforceMessageAuthenticator, ref XmlDocument xmlDoc, ref string rError)
        {
            IntPtr rawData = IntPtr.Zero;
            // No handle is passed. Whatever text the native side returns goes into rError, on
            // success or failure.
            bool resultCode = NativeMethods.Sett_CheckConnectionMFA(szServer, szBackupServer, dwPort, bIsSerialMode, dwTimeout, dwRetries, dwPwdEncoding, bEnforceMessageAuthenticator, ref rawData);

            if (rawData != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData);
            }

            return resultCode;
        }

        /// <summary>
        /// Checks credentials of the provider (update account password in Keyvault with new one after editing cloud account)
        /// </summary>
        /// <param name="dwProviderId">Provider id</param>
        /// <param name="bCostInsights">Check Cost Insights service</param>
        /// <param name="rError">error message</param>
        public uint ProviderCheckCredentials(uint dwProviderId, bool bCostInsights, ref string rError)
        {
            IntPtr rawData = IntPtr.Zero;
            // Text is copied whatever the code.
            uint resultCode = NativeMethods.Sett_CheckProviderCredentials(m_handle, dwProviderId, bCostInsights, ref rawData);

            if (rawData != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData);
            }

            return resultCode;
        }

        public uint Repair(uint tableId, uint id, string azureId, uint hostPoolId, uint providerId, uint siteId, ref string rError)
        {
            IntPtr rawData = IntPtr.Zero;
            // siteId is sent as given.
            uint resultCode = NativeMethods.Sett_Repair(m_handle, tableId, id, azureId, hostPoolId, providerId, siteId, ref rawData);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rawData != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(rawData);
                    NativeMethods.Sett_FreeMem(rawData);
                }
            }
            return resultCode;
        }

        public uint RetryLastAction(uint templateId, uint providerId, uint templateType, uint siteId, ref string rError)
        {
            IntPtr rawData = IntPtr.Zero;
            // siteId precedes providerId and templateType in the native call, a different order
            // from this method's parameters.
            uint resultCode = NativeMethods.Sett_RetryLastAction(m_handle, templateId, siteId, providerId, templateType, ref rawData);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rawData != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(rawData);
                    NativeMethods.Sett_FreeMem(rawData);
                }
            }
            return resultCode;
        }

        public uint StopOptimization(uint providerId, string hostId, ref string rError)
        {
            IntPtr rawData = IntPtr.Zero;
            // Error text is read only on failure.
            uint resultCode = NativeMethods.Sett_StopOptimization(m_handle, providerId, hostId, ref rawData);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rawData != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(rawData);
                    NativeMethods.Sett_FreeMem(rawData);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Retry installations of a specified RAS-enabled application package or bundle on a host
        /// </summary>
        /// <param name="siteId">Site id to get the data from</param>
        /// <param name="hostId">Identifier of the host</param>
        /// <param name="packageName">Identifier of the package</param>        
        /// <param name="rError">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint RetryAppPackageStaging(uint siteId, uint hostId, string packageName, ref string rError)
        {
            IntPtr rawData = IntPtr.Zero;

            // There is no site fallback; siteId is sent as given.
            uint resultCode = NativeMethods.Sett_RetryAppPackageStaging(
                       m_handle, siteId, hostId, packageName, ref rawData
                       );

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rawData != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(rawData);
                    NativeMethods.Sett_FreeMem(rawData);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Checks RDS redirectors
        /// </summary>
        /// <param name="serviceURL">RDS Redirectore URL</param>        
        /// <param name="success">The xml document containing the itme to be checked and the roundtrip in MS</param>
        /// <param name="error">The error to return to the callers</param>
        /// <returns></returns>
        public uint TestDetectClientIPFromServiceURL(string serviceURL, ref string success, ref string error)
        {
            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;
            // The result text is copied whatever the code; error is read only on failure.
            uint resultCode = NativeMethods.Sett_DetectClientIPFromServiceURL(m_handle, serviceURL, ref rawData, ref rError);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
            }

            if (rawData != IntPtr.Zero)
            {
                success = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData);
            }

            return resultCode;
        }

        /// <summary>
        /// Gets monitor tool URL
        /// </summary>
        /// <param name="isLightTheme">Light theme</param>        
        /// <param name="url">returning URL for monitor tool</param>        
        /// <param name="rError">error message</param>
        public bool GetPerformanceMonitorURL(bool isLightTheme, ref string url, ref string rError)
        {
            IntPtr rawData = IntPtr.Zero;
            IntPtr rawError = IntPtr.Zero;
            // url changes only on success.
            uint resultCode = NativeMethods.Sett_GetPerformanceMonitorURL(m_handle, isLightTheme, ref rawData, ref rawError);

            if (!IsSuccess(resultCode))
            {
                if (rawError != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(rawError);
                    NativeMethods.Sett_FreeMem(rawError);
                }
                return false;
            }
            else
            {
                url = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData);
            }

            return true;
        }

        /// <summary>
        /// Gets the list of theme images
        /// </summary>
        /// <param name="siteId">Site ID</param>
        /// <param name="xmlDoc">The xml to return</param>
        /// <param name="rError">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetThemeCustomImage(uint siteId, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetThemeCustomImage(m_handle, siteId, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Creates theme custom image in the manager's database. Overrides an existing image if the name is the same
        /// </summary>
        /// <param name="name">image name</param>
        /// <param name="format">image format see RASAdminEngine.Core.ThemeCustomImageFormat for the type of the image (group cell icon, etc.)</param>
        /// <param name="siteId">site id</param>
        /// <param name="filePath">file containing the image</param>
        /// <param name="rError">The error message returned from the service</param>
        public uint CreateThemeCustomImage(string name, uint format, uint siteId, string filePath, ref string rError)
        {
            // Site 0 falls back to the current site.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr buffer = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_CreateThemeCustomImage(m_handle, name, format, siteId, filePath, ref buffer);
            if (!IsSuccess(resultCode))
            {
                //fail
                if (buffer != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Renames theme custom image name
        /// </summary>
        /// <param name="id">image id</param>
        /// <param name="newName">new image name</param>
        /// <param name="rError">The error message returned from the service</param>
        public uint RenameThemeCustomImageName(uint id, string newName, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            // Error text is read only on failure.
            uint resultCode = NativeMethods.Sett_RenameThemeCustomImageName(m_handle, id, newName, ref buffer);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (buffer != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Deletes a theme image from the manager's database
        /// </summary>
        /// <param name="id">Image ID</param>
        /// <param name="rError">The error message returned from the service</param>
        public uint DeleteThemeCustomImage(uint id, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            // Error text is read only on failure.
            uint resultCode = NativeMethods.Sett_DeleteThemeCustomImage(m_handle, id, ref buffer);
            //fail
            if (!IsSuccess(resultCode))
            {
                if (buffer != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Returns full file path of the theme image
        /// </summary>
        /// <param name="id">image id</param>
        /// <param name="dirPath">the directory path where the data will be written</param>
        /// <param name="filePath">file containing the image</param>
        /// <param name="rError">The error message returned from the service</param>
        public uint GetThemeCustomImageFile(uint id, string dirPath, ref string filePath, ref string rError)
        {
            IntPtr rawData = IntPtr.Zero;
            IntPtr buffer = IntPtr.Zero;

            // A failure without error text falls through, so filePath may still be copied while
            // the nonzero code is returned.
            uint resultCode = NativeMethods.Sett_GetThemeCustomImageFile(m_handle, id, dirPath, ref rawData, ref buffer);

            //fail
            if (!IsSuccess(resultCode) && buffer != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(buffer);
                NativeMethods.Sett_FreeMem(buffer);
                return resultCode;
            }

            //new buffer size
            if (rawData != IntPtr.Zero)
            {
                filePath = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData);
            }

            return resultCode;
        }

        /// <summary>
        /// Gets MAC Address from DHCP Server
        /// </summary>
        /// <param name="HostName">HostName</param>  
        /// <param name="IP">IP</param>  
        /// <param name="MACAddress">The MAC address found</param>
        /// <param name="rError">The error message returned from the service</param>
        public uint GetMACAddress(string HostName, string IP, ref string MACAddress, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            IntPtr rawData = IntPtr.Zero;
            // No handle is passed.
            uint resultCode = NativeMethods.Sett_GetMACAddress(HostName, IP, ref buffer, ref rawData);

            //fail
            if (!IsSuccess(resultCode) && rawData != IntPtr.Zero)
            {
                rError = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData);
                return resultCode;
            }

            //new buffer size
            MACAddress = Marshal.PtrToStringUni(buffer);
            NativeMethods.Sett_FreeMem(buffer);
            return resultCode;
        }

        /// <summary>
        /// Check if the provider supports linked clones type
        /// </summary>
        /// <param name="ProviderType">provider type</param>  
        /// <returns></returns>
        public bool IsLinkedCloneSupported(uint ProviderType)
        {
            // No handle is passed.
            return NativeMethods.Sett_IsLinkedCloneSupported(ProviderType);
        }

        /// <summary>
        /// Gets the list of connected devices in the last time span
        /// </summary>
        /// <param name="siteID">Site ID</param>
        /// <param name="timeout">Timeout Span</param>
        /// <param name="xmlDoc">xml</param>
        /// <param name="error">error</param>
        public uint GetDevicesInfo(uint siteID, uint timeout, ref XmlDocument xmlDoc, ref string error)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back. Error and XML are each taken when present, whatever the code.
            if (siteID == 0)
                siteID = m_CurrSiteId;

            IntPtr rError = IntPtr.Zero;
            IntPtr rawData = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_GetDevicesInfo(m_handle, siteID, timeout, ref rawData, ref rError);

            //free memory
            if (rError != IntPtr.Zero)
            {
                error = Marshal.PtrToStringUni(rError);
                NativeMethods.Sett_FreeMem(rError); //success
            }
            //free memory
            if (rawData != IntPtr.Zero)
            {
                xmlDoc.LoadXml(Marshal.PtrToStringUni(rawData));
                NativeMethods.Sett_FreeMem(rawData); //success
            }
            return resultCode;
        }

        /// <summary>
        /// Check if the provider supports template
        /// </summary>
        /// <param name="ProviderType">provider type</param>  
        /// <returns></returns>
        public bool IsTemplateSupported(uint ProviderType)
        {
            // No handle is passed.
            return NativeMethods.Sett_IsTemplateSupported(ProviderType);
        }

        /// <summary>
        /// Gets the list of subnets for a vpc in this template
        /// </summary>
        /// <param name="dwTemplateId">Template ID</param>
        /// <param name="dwTemplateType">Template Type</param>
        /// <param name="dwSiteId">Site id</param>
        /// <param name="xmlDoc">xml</param>
        /// <param name="rError">error</param>
        /// <returns></returns>
        public uint GetAWSSubnets(uint dwTemplateId, uint dwTemplateType, uint dwSiteId, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (dwSiteId == 0)
                dwSiteId = m_CurrSiteId;

            using (var rError_ = new UnicodeBuffer())
            using (var rawData = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetAWSSubnets(m_handle, dwTemplateId, dwTemplateType, dwSiteId, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }
                xmlDoc.Load(rawData);

                return resultCode;
            }
        }

        /// <summary>
        /// Moves admin object to another administrator group
        /// </summary>
        /// <param name="dwId">Administrator id</param>
        /// <param name="dwGroupId">group id</param>
        /// <param name="bKeepGroupPermissions">Update all permissions instead of some</param>
        /// <param name="rError">error</param>
        /// <returns></returns>
        public uint MoveAdminToGroup(uint dwId, uint dwGroupId, bool bKeepGroupPermissions, ref string rError)
        {
            using (var rError_ = new UnicodeBuffer())
            {
                // Error text is read only on failure.
                uint resultCode = NativeMethods.Sett_MoveAdminToGroup(m_handle, dwId, dwGroupId, bKeepGroupPermissions, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }
                return resultCode;
            }
        }

        /// <summary>
        /// Enables printing on local resources (desktop or application)
        /// </summary>
        /// <param name="tableId">Table id - specify app or desktop</param>
        /// <param name="id">Host or application id</param>
        /// <param name="type">1 - redirect printing to VSC, 0 - don't redirect printing to VSC</param>
        /// <param name="enable">true - enable, false - disable</param>
        /// <param name="rError">Error</param>
        /// <returns></returns>
        public uint EnablePrintingScanning(uint tableId, uint id, uint type, bool enable, ref string rError)
        {
            IntPtr buffer = IntPtr.Zero;
            // Error text is read only on failure.
            uint resultCode = NativeMethods.Sett_EnablePrintingScanning(m_handle, tableId, id, type, enable, ref buffer);

            //fail
            if (!IsSuccess(resultCode))
            {
                if (buffer != IntPtr.Zero)
                {
                    rError = Marshal.PtrToStringUni(buffer);
                    NativeMethods.Sett_FreeMem(buffer);
                }
            }

            return resultCode;
        }

        /// <summary>
        /// Gets list of vSphere datastores by providerId for Capture Template
        /// </summary>
        /// <param name="dwProviderId">Provider id</param>
        /// <param name="dwSiteId">Site id to get the data from</param>
        /// <param name="xmlDoc">XML</param>
        /// <param name="rError">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetVCenterDatastoresByProviderId(uint dwProviderId, uint dwSiteId, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (dwSiteId == 0)
                dwSiteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetVCenterDatastoresByProviderId(m_handle, dwProviderId, dwSiteId, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        /// <summary>
        /// Gets list of allowed vSphere datastores by templateId for Create VDI from Template
        /// </summary>
        /// <param name="dwTemplateId">Template id</param>
        /// <param name="dwTemplateType">Template type</param>
        /// <param name="dwSiteId">Site id to get the data from</param>
        /// <param name="xmlDoc">XML</param>
        /// <param name="rError">The error message returned from the service</param>
        /// <returns>Returns 0 on success and error code otherwise</returns>
        public uint GetVCenterDatastoresByTemplateId(uint dwTemplateId, uint dwTemplateType, uint dwSiteId, ref XmlDocument xmlDoc, ref string rError)
        {
            if (xmlDoc == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Site 0 falls back to the current site.
            if (dwSiteId == 0)
                dwSiteId = m_CurrSiteId;

            using (var rawData = new UnicodeBuffer())
            using (var rError_ = new UnicodeBuffer())
            {
                uint resultCode = NativeMethods.Sett_GetVCenterDatastoresByTemplateId(m_handle, dwTemplateId, dwTemplateType, dwSiteId, rawData, rError_);

                //fail
                if (!IsSuccess(resultCode))
                {
                    rError = rError_.AsString();
                    return resultCode;
                }

                xmlDoc.Load(rawData);
                return resultCode;
            }
        }

        public uint PubEffectiveAccess(uint siteId, string username, string deviceName, uint deviceOS, string privateIP, string publicIP, string hardwareId, string gatewayIP, uint themeId, ref string data, ref string error)
        {
            // Site 0 falls back. data is copied only on success, and error only on failure.
            if (siteId == 0)
                siteId = m_CurrSiteId;

            IntPtr rawData = IntPtr.Zero;
            IntPtr rError = IntPtr.Zero;
            uint resultCode = NativeMethods.Sett_PubEffectiveAccess(m_handle, siteId, username, deviceName, deviceOS, privateIP, publicIP, hardwareId, gatewayIP, themeId, ref rawData, ref rError);

            if (!IsSuccess(resultCode))
            {
                if (rError != IntPtr.Zero)
                {
                    error = Marshal.PtrToStringUni(rError);
                    NativeMethods.Sett_FreeMem(rError);
                }
            }
            else if (rawData != IntPtr.Zero)
            {
                data = Marshal.PtrToStringUni(rawData);
                NativeMethods.Sett_FreeMem(rawData);
            }
            return resultCode;
        }
    }
}
