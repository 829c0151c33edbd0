/*
 * Fetches status data from the RAS session, turns it into typed status objects added to
 * caller-supplied lists, and runs agent operations: install or remove, log level, and log-file get
 * or clear, plus HALB device logging. The element type of the target list decides what gets built.
 * GetBaseGenericObjFromType makes a probe object, and GetListOfStatusObjs uses it to send host
 * system info types to the VM parser and every other type to the per-item parser. Each retrieval
 * method calls one CurrentSession query and throws if the result code is not success. It then
 * hands the returned XML or JSON to that dispatcher. The server type given at construction is
 * reused by every factory call for template types.
 */
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ProviderSystemInfo;
using RASAdminEngine.Core.OutputModels.Core;
using RASAdminEngine.Core.OutputModels.RASBase;
using RASAdminEngine.Core.OutputModels.Status;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.OutputModels.Template.TemplateStatus;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Xml;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// Status and agent helper bound to one session and one server type for its whole lifetime.
    /// </summary>
    public class StatusProcessHelper : ListsProcessHelper
    {
        #region Members

        /// <summary>
        /// Only read by GetBaseGenericObjFromType, where it picks the factory product for
        /// TemplateStatus and TemplateVersionStatus lists.
        /// </summary>
        internal RASServerType m_ServerType { get; set; }
        #endregion

        public StatusProcessHelper(IRemoteSettings session, RASServerType serverType)
            : base(session)
        {
            m_ServerType = serverType;
        }

        /// <summary>
        /// Maps a list element type to a fresh object. TemplateStatus and TemplateVersionStatus
        /// come from RASObjFactory using m_ServerType. Any other type is built by reflection, so it
        /// needs a public parameterless constructor and must derive from RASBaseGenericObj, or the
        /// cast throws.
        /// </summary>
        RASBaseGenericObj GetBaseGenericObjFromType(Type type)
        {
            RASBaseGenericObj baseGenericObj;
            if (type == typeof(TemplateStatus))
                baseGenericObj = RASObjFactory.GetNewAgentObject(m_ServerType);
            else if (type == typeof(TemplateVersionStatus))
                baseGenericObj = RASObjFactory.GetNewObject(m_ServerType);
            else
                baseGenericObj = (RASBaseGenericObj)Activator.CreateInstance(type);

            return baseGenericObj;
        }

        /// <summary>
        /// Dispatches on the list's first generic argument, so the list must be a constructed
        /// generic such as List&lt;T&gt;. The probe object is not added to the list. It only picks
        /// the branch and, for host info, supplies its status type.
        /// </summary>
        internal void GetListOfStatusObjs(IList list, JToken jsonToken, ref uint siteID, ref string error)
        {

            RASBaseGenericObj baseGenericObj = GetBaseGenericObjFromType(list.GetType().GenericTypeArguments[0]);

            if (typeof(HostSysInfo).IsAssignableFrom(baseGenericObj.GetType()))
                ParseVMStatusInfo(list, jsonToken, baseGenericObj.GetStatusObjType());
            else
                ParsePAStatusInfo(list, jsonToken, ref siteID, ref error);
        }

        /// <summary>
        /// XML twin of the JSON dispatcher above, using the same probe-and-branch rule.
        /// </summary>
        internal void GetListOfStatusObjs(IList list, XmlDocument xmlDocAllObjects, ref uint siteID, ref string error)
        {
            RASBaseGenericObj baseGenericObj = GetBaseGenericObjFromType(list.GetType().GenericTypeArguments[0]);

            if (typeof(HostSysInfo).IsAssignableFrom(baseGenericObj.GetType()))
                ParseVMStatusInfo(list, xmlDocAllObjects, baseGenericObj.GetStatusObjType());
            else
                ParsePAStatusInfo(list, xmlDocAllObjects, ref siteID, ref error);
        }



        /// <summary>
        /// Expects the document's top element to be ItemList, and treats each child element as one
        /// status object.
        /// </summary>
        private void ParsePAStatusInfo(IList list, XmlDocument xmlDocAllObjects, ref uint siteID, ref string error)
        {
            bool success = false;
            XmlNodeList itemNodes = xmlDocAllObjects.SelectSingleNode("ItemList").ChildNodes;

            foreach (XmlNode itemNode in itemNodes)
            {
                // Each item is deep-copied into its own standalone document because
                // SerializeObject takes a whole XmlDocument by ref. Importing also leaves the
                // source document untouched.
                XmlDocument itemDoc = new XmlDocument();
                itemDoc.AppendChild(itemDoc.ImportNode(itemNode, true));

                RASBaseGenericObj baseGenericObj;
                // Agent lists are built by the factory from the item node itself, so the concrete
                // object can differ per item. Other lists get one new element-type instance per
                // item.
                if (list.GetType().GenericTypeArguments[0] == typeof(RASAgentInfo))
                    baseGenericObj = RASObjFactory.GetNewAgentObject(itemNode);
                else
                    baseGenericObj = GetBaseGenericObjFromType(list.GetType().GenericTypeArguments[0]);

                // A null from the factory drops just this item and parsing continues with the next
                // one.
                if (baseGenericObj == null)
                    continue;

                // siteID, success and error are shared across all items by ref. On the first
                // failure the exception carries the error text, and items added earlier stay in
                // the list.
                if (!baseGenericObj.SerializeObject(CurrentSession, true, ref itemDoc, ref siteID, ref success, ref error))
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);

                baseGenericObj.PostSerialize(CurrentSession);
                // The per-item document is detached, by passing null, before the object is stored
                // in the list.
                baseGenericObj.SetDocument<XmlDocument>(null);
                list.Add(baseGenericObj);
            }
        }

        /// <summary>
        /// Reads the array at ItemList.JSON. If that node is absent, itemNodes?.Count is null and
        /// the loop body never runs, leaving the list unchanged. Items are passed as JTokens
        /// without copying.
        /// </summary>
        private void ParsePAStatusInfo(IList list, JToken jsonObjectList, ref uint siteID, ref string error)
        {

            bool success = false;

            JArray itemNodes = (JArray)RASJsonSerialize.GetNode("ItemList.JSON", ref jsonObjectList, false);

            for (int i = 0; i < itemNodes?.Count; i++)
            {
                JToken itemNode = itemNodes[i];

                RASBaseGenericObj baseGenericObj;
                if (list.GetType().GenericTypeArguments[0] == typeof(RASAgentInfo))
                    baseGenericObj = RASObjFactory.GetNewAgentObject((JObject)itemNode);
                else
                    baseGenericObj = GetBaseGenericObjFromType(list.GetType().GenericTypeArguments[0]);

                if (baseGenericObj == null)
                    continue;

                if (!baseGenericObj.SerializeObject(CurrentSession, true, ref itemNode, ref siteID, ref success, ref error))
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);

                baseGenericObj.PostSerialize(CurrentSession);
                baseGenericObj.SetDocument<JToken>(null);
                list.Add(baseGenericObj);
            }
        }



        /// <summary>
        /// Bulk-serializes the children of RootXML into the list and then filters the list. When
        /// RootXML is missing, the serialize step is skipped but the filter still runs.
        /// </summary>
        private void ParseVMStatusInfo(IList list, XmlDocument xmlDocAllObjects, uint serverType)
        {
            XmlNode rootXMLNode = xmlDocAllObjects.SelectSingleNode("RootXML");

            if (rootXMLNode != null)
                RASSerialize.List(list, true, ref rootXMLNode, "Guest0000", 1, false);

            // A snapshot is taken before removing because the list is modified inside the loop.
            // The filter also applies to entries that were in the list before this call, and every
            // entry must be a HostSysInfo or the cast throws.
            List<HostSysInfo> hostList = list.Cast<HostSysInfo>().ToList();
            foreach (HostSysInfo item in hostList)
            {
                // UpdateNulls runs on every entry, including those removed next. Only entries that
                // are desktops and not templates stay in the list.
                item.UpdateNulls();
                if (!item.m_IsDesktop || item.m_IsTemplate)
                    list.Remove(item);
            }
        }

        /// <summary>
        /// JSON twin of the XML VM parser. It serializes the whole token with an empty name, then
        /// applies the same desktop and non-template filter.
        /// </summary>
        private void ParseVMStatusInfo(IList list, JToken jsonObjectList, uint serverType)
        {
            RASJsonSerialize.List(list, true, ref jsonObjectList, "", 1, false, null, null);

            List<HostSysInfo> hostList = list.Cast<HostSysInfo>().ToList();

            foreach (HostSysInfo item in hostList)
            {
                item.UpdateNulls();
                if (!item.m_IsDesktop || item.m_IsTemplate)
                    list.Remove(item);
            }

        }

        /// <summary>
        /// Fetches every status object of the list's element type. siteId is passed by ref, so any
        /// value the session writes back goes on to serialization. ProviderId narrows the query,
        /// and 0 is its default.
        /// </summary>
        internal void GetListOfObjStatus(IList list, uint siteId = 0, uint ProviderId = 0)
        {
            XmlDocument xmlDoc = new XmlDocument();
            string err = "";

            RASBaseGenericObj baseGenericObj = GetBaseGenericObjFromType(list.GetType().GenericTypeArguments[0]);

            // Bit 2 is set only for the four session-app types. For example, a
            // List<VDIHostSysSessionApp> gives flags = 2 and a List<RASAgentInfo> gives flags = 0.
            uint flags = 0;
            if (baseGenericObj.GetType() == typeof(RDSHostSysInfoSessionApp) ||
                baseGenericObj.GetType() == typeof(ProviderSysInfoHostApp) ||
                baseGenericObj.GetType() == typeof(VDIHostSysSessionApp) ||
                baseGenericObj.GetType() == typeof(AVDHostSysSessionApp))
                flags |= 2;

            //Get Type
            uint type = baseGenericObj.GetStatusObjType().GetRASTypeAsUInt32();

            uint retVal = CurrentSession.GetListOfStatuses(type, flags, ProviderId, ref xmlDoc, ref siteId, ref err);

            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF, baseGenericObj.GetObjectTableDesc(), err);

            // The XML overload is used here because GetListOfStatuses returns an XmlDocument.
            GetListOfStatusObjs(list, xmlDoc, ref siteId, ref err);
            CurrentSession.Log("Successfully retrieved " + list.Count + " " + baseGenericObj.GetObjectTableDesc() + " Objects", LogLevel.Verbose);
        }

        /// <summary>
        /// Looks up a single status object by server and optional name. Unlike the list call, only
        /// two types set bit 2 here, and the last session argument is false where the agent lookup
        /// passes true.
        /// </summary>
        internal RASBaseGenericObj GetObjStatusByServerAndName(Type type, uint siteId, string ObjServer, string ObjName = "")
        {

            XmlDocument xmlDoc = new XmlDocument();
            string err = "";
            uint pRetID = 0;

            RASBaseGenericObj baseGenericObj = GetBaseGenericObjFromType(type);

            uint flag = 0;

            if (baseGenericObj.GetType() == typeof(RDSHostSysInfoSessionApp) ||
                baseGenericObj.GetType() == typeof(ProviderSysInfoHostApp))
                flag |= 2;

            uint retVal = CurrentSession.GetObjStatusByServerAndName(baseGenericObj.GetStatusObjType().GetRASTypeAsUInt32(),
                                                                    ObjServer, ObjName, flag, ref siteId, ref xmlDoc, ref pRetID, ref err, false);

            if (!CurrentSession.IsSuccess(retVal))
            {
                // For example, server "srv1" and name "" give "Failed to retrieve <desc> - 'srv1'
                // - ''". The session's error text is appended when it is non-empty.
                string errorMsg = "Failed to retrieve " + baseGenericObj.GetObjectTableDesc() + " - '" + ObjServer + "' - '" + ObjName + "'";
                if (!string.IsNullOrEmpty(err))
                    errorMsg += ". Error: " + err;
                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, errorMsg);
            }

            // A success code with an empty document is reported as ObjectNotFound, not as a call
            // failure.
            if (string.IsNullOrEmpty(xmlDoc.InnerText))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NOT_FOUND,
                                                         baseGenericObj.GetObjectTableDesc(), ObjServer, ObjName);

            bool bSuccess = false;
            // The whole returned document is serialized into the single probe object, which
            // becomes the result.
            if (!baseGenericObj.SerializeObject(CurrentSession, true, ref xmlDoc, ref siteId, ref bSuccess, ref err))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, err);

            baseGenericObj.PostSerialize(CurrentSession);

            CurrentSession.Log("Successfully retrieved " + baseGenericObj.GetObjectTableDesc() + " - '" + ObjServer + "' - '" + ObjName + "'", LogLevel.Verbose);
            return baseGenericObj;
        }

        /// <summary>
        /// Looks up one status object by numeric id. It can also take a VM id, which then replaces
        /// objId in the not-found message.
        /// </summary>
        internal RASBaseGenericObj GetObjStatusByID(Type type, uint objId, string vmId = "")
        {

            XmlDocument xmlDoc = new XmlDocument();
            string err = "";
            uint pRetID = 0;
            RASBaseGenericObj baseGenericObj = GetBaseGenericObjFromType(type);

            uint flag = 0;
            // Same four session-app types as the list call set bit 2. The first two are compared
            // on the requested type, the other two on the built object.
            if (type == typeof(RDSHostSysInfoSessionApp) ||
                type == typeof(ProviderSysInfoHostApp) ||
                baseGenericObj.GetType() == typeof(VDIHostSysSessionApp) ||
                baseGenericObj.GetType() == typeof(AVDHostSysSessionApp))
                flag |= 2;

            uint retVal = CurrentSession.GetObjStatusByID(baseGenericObj.GetStatusObjType().GetRASTypeAsUInt32(), objId,
                                                               flag, vmId, ref xmlDoc, ref pRetID, ref err);

            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE, baseGenericObj.GetObjectTableDesc(), objId, err);

            if (string.IsNullOrEmpty(xmlDoc.InnerText))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_OBJECT_WAS_NOT_FOUND,
                                                        baseGenericObj.GetObjectTableDesc(), string.IsNullOrEmpty(vmId) ? objId.ToString() : vmId);

            bool bSuccess = false;
            // The pRetID filled by the session call goes in the site-id slot of SerializeObject.
            if (!baseGenericObj.SerializeObject(CurrentSession, true, ref xmlDoc, ref pRetID, ref bSuccess, ref err))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, err);

            baseGenericObj.PostSerialize(CurrentSession);

            CurrentSession.Log("Successfully retrieved " + baseGenericObj.GetObjectTableDesc() + "  ID: " + objId, LogLevel.Verbose);
            return baseGenericObj;
        }

        /// <summary>
        /// Agent lookup by server and name. The query type comes from serverType rather than from
        /// the list, but the list's element type still decides how results are parsed. Flag 0 is
        /// used, and the final argument is true.
        /// </summary>
        internal void GetAgentInfoByServerAndName(IList list, uint siteId, string ObjServer, string ObjName, RASServerType serverType = RASServerType.All)
        {

            XmlDocument xmlDoc = new XmlDocument();
            string err = "";
            uint pRetID = 0;

            // The enum value is converted with GetRASTypeAsUInt32 before being used as the query
            // type.
            uint type = ((uint)serverType).GetRASTypeAsUInt32();
            uint retVal = CurrentSession.GetObjStatusByServerAndName(type, ObjServer, ObjName, 0, ref siteId, ref xmlDoc, ref pRetID, ref err, true);

            if (!CurrentSession.IsSuccess(retVal))
            {
                string errorMsg = "Failed to retrieve RAS Agent information - " + ObjName;
                if (!string.IsNullOrEmpty(err))
                    errorMsg += ". Error: " + err;
                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, errorMsg);
            }

            GetListOfStatusObjs(list, xmlDoc, ref siteId, ref err);

            CurrentSession.Log("Successfully retrieved " + list.Count + " RAS Agents for '" + ObjName + "'", LogLevel.Verbose);
        }

        /// <summary>
        /// Lists agent info for one server type and site, with flags and provider both 0. Results
        /// are parsed by the list's element type.
        /// </summary>
        internal void GetListOfAgentInfo(IList list, RASServerType serverType, uint siteId)
        {

            XmlDocument xmlDoc = new XmlDocument();
            string err = "";

            uint type = ((uint)serverType).GetRASTypeAsUInt32();
            uint retval = CurrentSession.GetListOfStatuses(type, 0, 0, ref xmlDoc, ref siteId, ref err);

            if (!CurrentSession.IsSuccess(retval))
                throw new RASOperationExceptionWithParams((ErrorCode)retval, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF_AGENT_INFORMATION, err);

            GetListOfStatusObjs(list, xmlDoc, ref siteId, ref err);

            CurrentSession.Log("Successfully retrieved " + list.Count + " Agent information Object/s", LogLevel.Verbose);
        }

        /// <summary>
        /// uninstall chooses the verb: true gives "remove" and false gives "update". The success
        /// log appends "d", producing "removed" or "updated". Non-empty error text on success is
        /// kept as a warning, not an exception.
        /// </summary>
        internal void PerformRASAgentOP(string ObjName, uint siteId, bool uninstall, string UserName = "", string Password = "", bool isHost = false, uint hostID = 0, string desktopID = "")
        {
            string op = uninstall ? "remove" : "update";
            string error = "";
            uint retVal = CurrentSession.PerformRASAgentOP(ObjName, siteId, UserName, Password, uninstall, isHost, hostID, desktopID, ref error);
            if (CurrentSession.IsSuccess(retVal))
            {
                if (!string.IsNullOrEmpty(error))
                    CurrentSession.Log(error, LogLevel.Warning);

                CurrentSession.Log("Successfully " + op + "d RAS Agent for " + ObjName, LogLevel.Verbose);
            }
            else
            {
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_OP, op, error);
            }
        }

        /// <summary>
        /// Virtual so subclasses can override it. The log level is sent as its underlying uint
        /// along with durationSeconds. dwPort defaults to 0.
        /// </summary>
        internal virtual void UpdateLogLevel(RASServerType serverType, string serverName, RASLogLevel logLevel, uint durationSeconds, uint dwPort = 0)
        {
            string err = "";
            //Get Type
            uint type = ((uint)serverType).GetRASTypeAsUInt32();

            uint retVal = CurrentSession.SetAgentLogLevel(type, serverName, (uint)logLevel, durationSeconds, dwPort, ref err);
            if (CurrentSession.IsSuccess(retVal))
            {
                if (!string.IsNullOrEmpty(err))
                    CurrentSession.Log(err, LogLevel.Warning);

                CurrentSession.Log(string.Format("Successfully set RAS Agent log level {0} for {1} [{2}]", logLevel, serverName, serverType), LogLevel.Verbose);
            }
            else
            {
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_SET_RAS_AGENT_LOG_LEVEL, err);
            }
        }

        /// <summary>
        /// Clears one agent log, or all log files when bAllFiles is true, on the given server and
        /// port.
        /// </summary>
        internal void RemoveLogFile(RASServerType serverType, string serverName, uint dwPort = 0, bool bAllFiles = false)
        {
            string err = "";
            //Get Type
            uint type = ((uint)serverType).GetRASTypeAsUInt32();

            uint retVal = CurrentSession.ClearAgentLogFile(type, serverName, dwPort, bAllFiles, ref err);
            if (CurrentSession.IsSuccess(retVal))
            {
                if (!string.IsNullOrEmpty(err))
                    CurrentSession.Log(err, LogLevel.Warning);

                CurrentSession.Log("Successfully removed RAS Agent log file for " + serverName + " [" + serverType.ToString() + "]", LogLevel.Verbose);
            }
            else
            {
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_REMOVE_RAS_AGENT_LOG_FILE, err);
            }
        }

        /// <summary>
        /// Downloads a HALB device log to logFilePath. Failure is checked first, and error text
        /// returned alongside success is then logged as a warning.
        /// </summary>
        internal void GetHALBLogFile(string deviceIP, string password, string logFilePath)
        {

            string err = "";

            uint retval = CurrentSession.GetHALBLogFile(deviceIP, password, logFilePath, ref err);

            if (!CurrentSession.IsSuccess(retval))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)retval, ResourceName.IDS_FAILED_TO_RETRIEVE_RAS_AGENT_LOG_FILE, err);
            }

            if (!string.IsNullOrEmpty(err))
                CurrentSession.Log(err, LogLevel.Warning);

            CurrentSession.Log("Successfully retrieved RAS HALB Device (" + deviceIP + ") log file '" + logFilePath + "'.", LogLevel.Verbose);
        }

        /// <summary>
        /// Public and virtual, unlike most members here. Only failure text is reported; no warning
        /// is logged on success.
        /// </summary>
        public virtual void EnableHALBLog(uint siteId, uint deviceId, bool enable)
        {
            string err = string.Empty;

            uint retval = CurrentSession.EnableHALBLog(siteId, deviceId, enable, ref err);

            if (!CurrentSession.IsSuccess(retval))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)retval, ResourceName.IDS_FAILED_TO_ENABLE_HALB_DEVICE_LOG,
                                                          err);
            }

            CurrentSession.Log(string.Format("Successfully enabled logging for HALB Device with ID '{0}'", deviceId), LogLevel.Verbose);
        }


        /// <summary>
        /// Writes the agent log to logFilePath. The append flag is forwarded to the session call
        /// unchanged.
        /// </summary>
        internal void GetLogFile(RASServerType serverType, string serverName, string logFilePath, uint dwPort = 0, bool bAllFiles = false, bool append = false)
        {
            string err = "";
            //Get Type
            uint type = ((uint)serverType).GetRASTypeAsUInt32();

            uint retVal = CurrentSession.GetAgentLogFile(type, serverName, logFilePath, dwPort, bAllFiles, ref err, append);
            if (CurrentSession.IsSuccess(retVal))
            {
                if (!string.IsNullOrEmpty(err))
                    CurrentSession.Log(err, LogLevel.Warning);

                CurrentSession.Log("Successfully retrieved RAS Agent log file [" + logFilePath + "] for " + serverName + " [" + serverType.ToString() + "]", LogLevel.Verbose);
            }
            else
            {
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE_RAS_AGENT_LOG_FILE, err);
            }
        }

        #region Session
        /// <summary>
        /// Returns sessions as List&lt;T&gt; via the JSON dispatcher, so T must be a type
        /// GetBaseGenericObjFromType can build. siteId is passed by ref into parsing.
        /// </summary>
        internal List<T> GetListOfRDSessions<T>(uint siteId, uint source, uint serverId, string serverName, string hostName, uint state, string user, string ip, uint themeId, uint groupId)
        {
            JToken jSonDoc = new JObject();
            string err = "";

            // Host id is "", app id is 0, sessionType is uint.MaxValue and session id is 0, in the
            // slots GetListOfRunningApps fills from its parameters.
            uint retval = CurrentSession.GetListOfRDSessions(ref jSonDoc, siteId, source, serverId, serverName, "", hostName, state, user, ip, themeId, groupId, 0, uint.MaxValue, 0, ref err);

            if (!CurrentSession.IsSuccess(retval))
                throw new RASOperationExceptionWithParams((ErrorCode)retval, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF_RD_SESSIONS, err);

            List<T> rdSessions = new List<T>();
            GetListOfStatusObjs(rdSessions, jSonDoc, ref siteId, ref err);

            CurrentSession.Log("Successfully retrieved " + rdSessions.Count + " RD Session Objects", LogLevel.Verbose);

            return rdSessions;
        }

        /// <summary>
        /// Same session query as GetListOfRDSessions, but every filter comes from the caller and
        /// the results are always PubItemStatus.
        /// </summary>
        internal List<PubItemStatus> GetListOfRunningApps(uint siteId, uint source, uint serverId, string serverName, uint state, string user, string ip, uint themeId, uint groupId, uint appId, uint sessionType, uint sessionId, string hostId = "", string hostName = "")
        {
            JToken jSonDoc = new JObject();
            string err = "";


            uint retval = CurrentSession.GetListOfRDSessions(ref jSonDoc, siteId, source, serverId, serverName, hostId, hostName, state, user, ip, themeId, groupId, appId, sessionType, sessionId, ref err);

            if (!CurrentSession.IsSuccess(retval))
                throw new RASOperationExceptionWithParams((ErrorCode)retval, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF_RD_SESSIONS, err);

            List<PubItemStatus> rdSessions = new List<PubItemStatus>();
            GetListOfStatusObjs(rdSessions, jSonDoc, ref siteId, ref err);

            CurrentSession.Log("Successfully retrieved " + rdSessions.Count + " Running App Objects", LogLevel.Verbose);

            return rdSessions;
        }

        #endregion
    }
}
