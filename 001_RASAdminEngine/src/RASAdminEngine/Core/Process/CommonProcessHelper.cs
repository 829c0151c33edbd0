/*
 * Wraps calls on an IRemoteSettings session as typed operations that turn failed results into
 * exceptions. The usual pattern is to pass a string buffer by reference, check the returned code
 * with IsSuccess (or check a bool result), and on failure throw a RAS exception that carries the
 * text the session wrote into that buffer. Methods that fetch data get an XmlDocument back, take
 * its RootXML node and fill an output model from it. The session is set once in the constructor
 * and shared with subclasses through CurrentSession, which also use the lock and unlock helpers
 * here.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.RASBase;

namespace RASAdminEngine.Core.Process
{
    public class CommonProcessHelper
    {
        /// <summary>
        /// Session that every call goes through; it can be assigned only in the constructor and is
        /// readable by subclasses.
        /// </summary>
        protected IRemoteSettings CurrentSession { get; private set; }

        public CommonProcessHelper(IRemoteSettings session)
        {
            CurrentSession = session;
        }

        /// <summary>
        /// Returns the version the session reports for the given server; a false result from the
        /// session becomes an exception whose message is the text it wrote into pBuff.
        /// </summary>
        internal string GetRemoteVersion(string server)
        {
            string pBuff = string.Empty;
            string version = string.Empty;
            if (!CurrentSession.GetRemoteVersion(server, ref version, ref pBuff))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, pBuff);
            return version;
        }

        /// <summary>
        /// Asks the session to create a farm on the named server and logs only after success; on
        /// failure the error text in pBuff is thrown and nothing is logged.
        /// </summary>
        internal void CreateNewFarm(string szName, bool restart, string username, string password, string peSession)
        {
            string pBuff = string.Empty;

            if (!CurrentSession.CreateNewFarm(szName, restart, username, password, peSession, ref pBuff))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, pBuff);

            CurrentSession.Log("Created a new farm on " + szName + ".", LogLevel.Verbose);
        }

        /// <summary>
        /// Fetches permission settings as XML and reads them into a new PermissionSettings from the
        /// RootXML node; a false result from the session throws before any parsing.
        /// </summary>
        internal PermissionSettings GetPermissionSettings()
        {
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            if (!CurrentSession.GetPermissionSettingsXML(ref output))
                throw new RASSerializationException(ResourceName.IDS_FAILED_TO_GET_PERMISSION_SETTINGS);
            PermissionSettings permissionSettings = new PermissionSettings();
            System.Xml.XmlNode root = output.SelectSingleNode("RootXML");
            permissionSettings.Serialize(true, ref root);
            return permissionSettings;
        }

        /// <summary>
        /// Locks one object on the server by its numeric table type and object id, and marks the
        /// local copy locked with SetLock(true) only after the session reports success. A null
        /// object returns false without contacting the session; a failed code is thrown with the
        /// code cast to ErrorCode, so a non-null object never gets a false return.
        /// </summary>
        internal bool LockObj(RASListObj baseObj)
        {
            if (baseObj == null) return false;            

            string pErrorInfo = "";
            // The table ID is cast to RASObject and converted to the uint form the session takes;
            // UnlockObj uses the same conversion, so lock and unlock address the same type.
            uint objType = (RASTypeHelper.GetRASObjectAsUInt32((RASObject)baseObj.GetDBTableID()));
            uint ret = CurrentSession.LockObjByID(objType, baseObj.GetObjectId(), ref pErrorInfo);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_UNLOCK_OBJECT, baseObj.GetObjectTableDesc(), pErrorInfo);
            baseObj.SetLock(true);
            return true;
        }

        /// <summary>
        /// Releases the lock on one object; unlike LockObj it leaves the local lock flag untouched.
        /// Null returns false and failures throw.
        /// </summary>
        internal bool UnlockObj(RASListObj baseObj)
        {
            if (baseObj == null) return false;
            string pErrorInfo = "";
            uint objType = (RASTypeHelper.GetRASObjectAsUInt32((RASObject)baseObj.GetDBTableID()));
            uint ret = CurrentSession.UnlockObjByID(objType, baseObj.GetObjectId(), ref pErrorInfo);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_UNLOCK_OBJECT, baseObj.GetObjectTableDesc(), pErrorInfo);
            return true;
        }

        /// <summary>
        /// Unlocks a default-settings object, found by its default type and site rather than by
        /// table and object id; a null argument is ignored.
        /// </summary>
        internal void UnlockDefaultListObject(RASBaseGenericDefaultObj baseObj)
        {
            if (baseObj == null) return;            
            string pErrorInfo = "";
            
            uint ret = CurrentSession.UnlockDefaultListObj(baseObj.GetDefaultType(), baseObj.GetSiteId(), ref pErrorInfo);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_UNLOCK_OBJECT, baseObj.GetObjectTableDesc(), pErrorInfo);
        }

        /// <summary>
        /// Releases the lock on the whole table of the object's type at its site; null returns
        /// false, so the result of an 'as' cast can be passed in without a check.
        /// </summary>
        internal bool UnlockTable(RASBaseGenericListObj baseObj)
        {
            if (baseObj == null) return false;
            string pErrorInfo = "";
            uint objType = (RASTypeHelper.GetRASObjectAsUInt32((RASObject)baseObj.GetDBTableID()));

            uint ret = CurrentSession.UnlockTable(objType, baseObj.GetSiteId(), ref pErrorInfo);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_UNLOCK_TABLE, baseObj.GetObjectTableDesc(), pErrorInfo);
            return true;
        }

        /// <summary>
        /// Picks the unlock path from the low 16 bits of the unique identifier: non-zero means a
        /// list table, zero means a default object. For example 0x00030002 masks to 0x0002 and goes
        /// to UnlockTable, while 0x00050000 masks to 0 and goes to UnlockDefaultListObject. If the
        /// object is not of the cast type, 'as' yields null and the chosen method returns without
        /// acting. The argument itself must not be null, because its identifier is read first.
        /// </summary>
        internal void Unlock(RASBaseGenericObj rasBaseGenericObj)
        {
            if ((rasBaseGenericObj.GetUniqueObjectIdentifier() & 0xFFFFu) != 0) UnlockTable(rasBaseGenericObj as RASBaseGenericListObj);
            else UnlockDefaultListObject(rasBaseGenericObj as RASBaseGenericDefaultObj);
        }

        /// <summary>
        /// Imports a settings file through the session, passing 0 as the second argument; on
        /// failure any error text from the session is appended after " - " to a fixed message
        /// before the throw.
        /// </summary>
        internal void ImportSettings(string filePath)
        {
            string error = string.Empty;
            uint ret = CurrentSession.Import(filePath, 0, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                string msg = "Failed to import settings";
                if (!string.IsNullOrEmpty(error)) msg += " - " + error;
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, msg);
            }
            CurrentSession.Log("Settings Imported Successfully from: " + filePath, LogLevel.Verbose);
        }

        /// <summary>
        /// Exports settings to filePath within the given timeout and returns the path it was given,
        /// unchanged; failures are handled the same way as in ImportSettings.
        /// </summary>
        internal string ExportSettings(string filePath, uint timeout)
        {
            string error = string.Empty;
            uint ret = CurrentSession.Export(filePath, 0, timeout, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                string msg = "Failed to export settings file";
                if (!string.IsNullOrEmpty(error)) msg += " - " + error;
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, msg);
            }
            CurrentSession.Log("Settings Exported successfully.", LogLevel.Verbose);
            return filePath;
        }

        internal System.Xml.XmlDocument ImportIDPMetadataFromURL(string url)
        {
            return ImportIDP(url, true);
        }

        internal System.Xml.XmlDocument ImportIDPMetadataFromFile(string path)
        {
            return ImportIDP(path, false);
        }

        /// <summary>
        /// Shared body of both IDP imports: bURL tells the session whether path is a URL or a file
        /// path. The metadata comes back through the ref XmlDocument and is returned as is, without
        /// parsing.
        /// </summary>
        private System.Xml.XmlDocument ImportIDP(string path, bool bURL)
        {
            System.Xml.XmlDocument moniker = new System.Xml.XmlDocument();
            string error = string.Empty;
            uint ret = CurrentSession.ImportIDP(path, bURL, ref moniker, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                string msg = "Failed to import IDP";
                if (!string.IsNullOrEmpty(error)) msg += " - " + error;
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, msg);
            }
            CurrentSession.Log("IDP Imported Successfully from: " + path, LogLevel.Verbose);
            return moniker;
        }

        /// <summary>
        /// Asks the session for a join hash of the given type. A failure is only logged at verbose
        /// level, not thrown, so callers get whatever value the session assigned to hash and must
        /// check it themselves.
        /// </summary>
        internal void GenerateHash(OutputModels.Tenant.JoinHashType joinHashType, out string hash)
        {
            bool bCreate = CurrentSession.GenerateHash(joinHashType, out hash);
            if (!bCreate)
            {
                string msg = "Failed to generate tenant hash";
                CurrentSession.Log(msg, LogLevel.Verbose);
            }
        }

        /// <summary>
        /// Sends a tenant invitation. On failure an empty error is replaced by a default text
        /// before the throw; on success any text the session still put in error is treated as a
        /// note and logged at verbose level.
        /// </summary>
        internal void SendTenantInvitationEmail(string email, string farmName, string registrationHash, string emailBody, LogonType logonType)
        {
            string error = string.Empty;
            uint ret = CurrentSession.SendTenantInvitationEmail(email, farmName, registrationHash, emailBody, logonType, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                if (string.IsNullOrEmpty(error)) error = "Failed to send email";                
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                CurrentSession.Log(error, LogLevel.Verbose);
            }
        }

        /// <summary>
        /// Handles failure and success the same way as SendTenantInvitationEmail, for a support
        /// request that carries an attachment path.
        /// </summary>
        internal void SendSupportRequest(SupportType type, string name, string company, string subject, string message, string attachmentPath)
        {
            string error = string.Empty;
            uint ret = CurrentSession.SendSupportRequest(type, name, company, subject, message, attachmentPath, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                if (string.IsNullOrEmpty(error)) error = "Failed to send support request";
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, error);
            }
            if (!string.IsNullOrEmpty(error))
            {
                CurrentSession.Log(error, LogLevel.Verbose);
            }
        }

        /// <summary>
        /// Reports failure through the return value instead of throwing. On failure, error gets a
        /// default text if the session left it empty, and false is returned; on success, a
        /// non-empty error is logged and true is returned. The caller owns the error string and can
        /// read it in both cases.
        /// </summary>
        internal bool SendResetPasswordRequest(string email, ref string error)
        {
            uint ret = CurrentSession.SendResetPasswordRequest(email, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                if (string.IsNullOrEmpty(error)) error = "Failed to send reset password request";
                return false;
            }
            if (!string.IsNullOrEmpty(error))
            {
                CurrentSession.Log(error, LogLevel.Verbose);
            }
            return true;
        }

        /// <summary>
        /// Uses the same return-value contract as SendResetPasswordRequest, here for registering an
        /// account from the given profile and company fields.
        /// </summary>
        internal bool RegisterAccount(string firstName, string lastName, string email, string password, string locale, string companyName, string companyCountry, string companyState, string companyZipCode, string businessPhone, ref string error)
        {
           uint ret = CurrentSession.RegisterAccount(firstName, lastName, email, password, locale, companyName, companyCountry, companyState, companyZipCode, businessPhone, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                if (string.IsNullOrEmpty(error)) error = "Failed to register the account.";                
                return false;
            }
            if (!string.IsNullOrEmpty(error))
            {
                CurrentSession.Log(error, LogLevel.Verbose);
            }
            return true;
        }

        /// <summary>
        /// Loads license details, optionally from the session's cache, and builds the licensing
        /// object through RASObjFactory with an XMLIdentifierExtractor over the RootXML node. A
        /// document with no child nodes counts as nothing loaded and raises ObjectNotFound;
        /// otherwise the XML is read into the object with SerializeObject. siteID and bLock are
        /// local values handed to the serializer by ref and not used afterwards.
        /// </summary>
        internal RASBaseGenericObj GetLicenseDetailsObj(bool bUseCache)
        {
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            uint siteID = 0;
            bool bLock = false;
            string pBuff = "";
            uint ret = CurrentSession.GetLicenseDetails(bUseCache, ref output, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_RAS_LICENSE_INFORMATION, pBuff);
            System.Xml.XmlNode root = output.SelectSingleNode("RootXML");
            RASBaseGenericObj licencesObj = (RASBaseGenericObj)RASObjFactory.GetNewObject(RASObject.Licensing, new XMLIdentifierExtractor(root));
            if (!output.HasChildNodes) throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RAS_LICENSING_INFORMATION_WAS_NOT_LOADED);
            if (!licencesObj.SerializeObject(CurrentSession, true, ref output, ref siteID, ref bLock, ref pBuff))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, pBuff);
            return licencesObj;
        }

        /// <summary>
        /// Fetches the subscriptions for the given account credentials and reads them into a new
        /// Subscriptions object, with the same empty-document check and error texts as the license
        /// details path.
        /// </summary>
        internal RASBaseGenericObj GetSubscriptionsObj(string email, string pass)
        {
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            uint siteID = 0;
            bool bLock = false;
            string pBuff = "";
            uint ret = CurrentSession.GetSubscriptions(email, pass, ref output, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_RAS_LICENSE_INFORMATION, pBuff);
            System.Xml.XmlNode root = output.SelectSingleNode("RootXML");
            Subscriptions subscriptions = new Subscriptions();
            if (!output.HasChildNodes) throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RAS_LICENSING_INFORMATION_WAS_NOT_LOADED);
            if (!subscriptions.SerializeObject(CurrentSession, true, ref output, ref siteID, ref bLock, ref pBuff))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, pBuff);
            return subscriptions;
        }

        /// <summary>
        /// Clears the session ID cache on the server; only a failed code has an effect here, as an
        /// exception.
        /// </summary>
        internal void InvokeClearSessionsIDCache()
        {
            uint ret = CurrentSession.InvokeClearSessionsIDCache();
            if (!CurrentSession.IsSuccess(ret)) throw new RASOperationException((ErrorCode)ret, ResourceName.IDS_FAILED_TO_CLEAR_CACHED_SESSIONS);
        }

        /// <summary>
        /// Reads license usage into a new LicenseUsage; there is no empty-document check on this
        /// path, so the fetched XML goes straight to SerializeObject.
        /// </summary>
        internal LicenseUsage GetLicenseUsage()
        {
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            uint ret = CurrentSession.GetLicenseUsage(ref output);
            if (!CurrentSession.IsSuccess(ret)) throw new RASOperationException((ErrorCode)ret, ResourceName.IDS_FAILED_TO_OBTAIN_LICENSE_USAGE);
            LicenseUsage licUsage = new LicenseUsage();
            uint siteId = 0;
            bool bLock = false;
            string pBuff = "";
            if (!licUsage.SerializeObject(CurrentSession, true, ref output, ref siteId, ref bLock, ref pBuff))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, pBuff);
            return licUsage;
        }

        /// <summary>
        /// Converts the secure string to plain text and has the session hash-encrypt it for the
        /// given table type.
        /// </summary>
        internal string GetHashedPassword(System.Security.SecureString value, RASObject tableId)
        {
            string key = ProcessHelpers.SecureStringToString(value);            
            return CurrentSession.HashEncryptString(key, RASTypeHelper.GetRASObjectAsUInt32(tableId));
        }

        /// <summary>
        /// Normalises a comma-separated server list into a semicolon-separated one in which every
        /// entry has a port. Empty entries are skipped and entries are not trimmed. Example with
        /// port 80: "a,b:81,,c" becomes "a:80;b:81;c:80".
        /// </summary>
        internal static string ParseServers(string inputServers, uint port)
        {
            string servers = "";

            string[] server = inputServers.Split(',');
            foreach (string addr in server)
            {
                if (string.IsNullOrEmpty(addr))
                {
                    continue;
                }
                string resAddr = addr;

                // Any colon in the entry counts as an explicit port, so such entries are kept
                // unchanged.
                int n = addr.IndexOf(':');
                if (n == -1)
                {
                    // no port was supplied, we will use the specified one
                    resAddr = addr + ":" + port.ToString();
                }
                // A separator is added only before the second and later entries, so the result has
                // no leading or trailing ';'.
                if (servers.Length > 0) servers += ";";
                servers += resAddr;
            }
            return servers;
        }

        /// <summary>
        /// Lists the MSIX packages found under the share path, reading the list entries at
        /// "Packages/item_0" under RootXML; a failed lookup throws with the session's error text.
        /// </summary>
        internal List<PackageDetails> GetListOfAppPackagesFromNetworkShare(string MSIXImagePath)
        {
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            string error = "";            
            uint ret = CurrentSession.GetListOfAppPackagesFromNetworkShare(MSIXImagePath, ref output, ref error);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_NO_APPPACKAGES_FOUND_FROM_NETWORK_SHARE_PATH, error);

            var root = output.SelectSingleNode("RootXML");
            List<PackageDetails> packageDetailsList = new List<PackageDetails>();
            RASSerialize.List(packageDetailsList, true, ref root, "Packages/item_0");
            return packageDetailsList;
        }

        /// <summary>
        /// Returns the available versions of a named app package at a site. An empty result is not
        /// an error: it is logged as a warning and the empty list is returned. The error string is
        /// reused as the serializer's buffer, so a parsing failure reports the serializer's text.
        /// </summary>
        internal List<AppPackageVersion> GetListOfAppPackageAvailVersions(uint siteId, string AppPackageName)
        {
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            string error = "";
            
            uint ret = CurrentSession.GetListOfAppPackageAvailVersions(siteId, AppPackageName, ref output, ref error);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_APPPACKAGE_AVAILABLE_VERSION_LIST, error);

            AppPackageVersions res = new AppPackageVersions();
            bool bLock = false;
            
            if (!res.SerializeObject(CurrentSession, true, ref output, ref siteId, ref bLock, ref error))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);

            if (res.Versions.Count <= 0)
                CurrentSession.Log("No versions found for Application Package with name \"" + AppPackageName + "\".", LogLevel.Warning);
    
            return res.Versions;
        }

        /// <summary>
        /// Asks the session to retry staging the named package on one host of a site; only a failed
        /// code has an effect here, as an exception.
        /// </summary>
        internal void InvokeRetryAppPackageStaging(uint siteId, uint hostId, string AppPackageName)
        {
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            string error = "";            
            uint ret = CurrentSession.RetryAppPackageStaging(siteId, hostId, AppPackageName, ref error);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRY_APPPACKAGE_STAGING, error);
        }

        /// <summary>
        /// Fills powerState through the ref argument. The method returns true or throws, never
        /// false, and the exception carries the site, provider and desktop ids.
        /// </summary>
        internal bool GetGuestPowerState(uint siteId, uint providerId, string desktopId, ref uint powerState)
        {
            string error = "";
            uint ret = CurrentSession.GetGuestPowerState(siteId, providerId, desktopId, ref powerState, ref error);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_GET_GUEST_POWER_STATE, siteId, providerId, desktopId, error);

            return true;
        }

        /// <summary>
        /// Unlike the other list loaders, this one accepts a missing RootXML node and returns an
        /// empty list; the logged count is the number of images actually parsed.
        /// </summary>
        public List<Core.OutputModels.AVD.AVDPredefinedVMImage> GetAVDPredefinedImages()
        {
            string pBuff = "";
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            List<Core.OutputModels.AVD.AVDPredefinedVMImage> predefinedImages = new List<Core.OutputModels.AVD.AVDPredefinedVMImage>();
            uint ret = CurrentSession.GetAVDPredefinedImages(ref output, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
            {
                string msg = "Failed to load list of Predefined Azure VM Images";
                if (!string.IsNullOrEmpty(pBuff)) msg += " - " + pBuff;
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, msg);
            }
            var root = output.SelectSingleNode("RootXML");
            if (root != null)
                RASSerialize.List(predefinedImages, true, ref root, "GalleryImageCache/item_0");
            CurrentSession.Log("Successfully retrieved " + predefinedImages.Count.ToString() + " predefined Azure VM Images", LogLevel.Verbose);
            return predefinedImages;
        }

        /// <summary>
        /// Returns the path the session reports for a work-area image, passing png through
        /// unchanged. On failure the exception carries the image id instead of the session's error
        /// text.
        /// </summary>
        public string GetWorkAreaImagePath(uint imageId, bool png) 
        {
            string pBuff = "";
            string imagePath = null;
            uint ret = CurrentSession.GetWorkAreaImagePath(ref imagePath, imageId, png, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_WORKAREA_IMAGE_PATH, imageId);

            return imagePath;
        }

        /// <summary>
        /// Returns the client IP the session reports when it tests the given service URL; failures
        /// throw with the session's text.
        /// </summary>
        internal string TestDetectClientIPFromServiceURL(string serviceURL)
        {
            string pBuff = string.Empty;
            string Client_IP = string.Empty;
            uint ret = CurrentSession.TestDetectClientIPFromServiceURL(serviceURL, ref Client_IP, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, pBuff);
            return Client_IP;
        }

        /// <summary>
        /// Writes the MAC address the session finds for the host name and IP into the ref argument;
        /// the method returns true or throws.
        /// </summary>
        public bool GetMACAddress(string HostName, string IP, ref string MACAddress)
        {
            string pBuff = string.Empty;
            uint ret = CurrentSession.GetMACAddress(HostName, IP, ref MACAddress, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, pBuff);
            return true;
        }

        /// <summary>
        /// Passes the question straight to the session with no error handling, here and in
        /// IsTemplateSupported.
        /// </summary>
        public bool IsLinkedCloneSupported(uint ProviderType)
        {
            return CurrentSession.IsLinkedCloneSupported(ProviderType);
        }

        public bool IsTemplateSupported(uint ProviderType)
        {
            return CurrentSession.IsTemplateSupported(ProviderType);
        }
    }
}
