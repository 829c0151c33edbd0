/*
 * Wraps the remote settings session with typed helpers for list objects, default settings, and
 * host, broker, AD and MFA operations. Most methods follow one pattern. They turn the RASObject
 * table into a numeric type and call the session with ref XmlDocument and error buffers. When
 * IsSuccess rejects the return code, they throw RASSerializationException or
 * RASOperationExceptionWithParams. Otherwise a factory-made object deserializes itself from the
 * returned RootXML. Writes run the other way: the object serializes itself to XML before the
 * session call. Objects read or set with a lock can be parked in the session's locked-object
 * cache, and later locked reads by ID reuse that instance, so a locked query and a later set share
 * one object.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.OutputModels;
using RASSerializeLib.Interfaces;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.ADIntegrationSettingsProc;
using RASAdminEngine.Core.OutputModels.MFA;

using RASBase = RASAdminEngine.Core.OutputModels.RASBase;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// Every method is a thin bridge to CurrentSession. Several of them treat error text returned
    /// together with a success code as a warning to log rather than a failure.
    /// </summary>
    public class ListsProcessHelper : CommonProcessHelper
    {
        /// <summary>
        /// The session goes to CommonProcessHelper, and each method here reaches the remote
        /// settings through CurrentSession.
        /// </summary>
        public ListsProcessHelper(IRemoteSettings session) : base(session)
        {
        }

        /// <summary>
        /// Looks up one object by name in a site and returns it deserialized. In this class it
        /// throws rather than returning null, both when the call fails and when the session reports
        /// object ID 0, which counts as not found. siteId is passed by ref, so the session may
        /// replace it before SerializeObject gets it. bLock is forwarded as the lock request.
        /// </summary>
        internal virtual RASListObj GetListObjByName(RASObject objTableID, uint siteId, string ObjName, bool bLock = false)
        {
            XmlDocument objDataXmlDoc = new XmlDocument();
            XmlDocument adminDataXmlDoc = new XmlDocument();
            string error = "";
            uint objId = 0;

            // The table enum goes through RASTypeHelper to the numeric type the session calls
            // expect.
            uint dwRASTypeObj = RASBase.RASTypeHelper.GetRASObjectAsUInt32(objTableID);
            uint ret = CurrentSession.GetListObjByName(dwRASTypeObj, ObjName, bLock, ref siteId, ref objDataXmlDoc, ref adminDataXmlDoc, ref objId,  ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                // A throwaway factory object supplies the table description, giving for example
                // "Failed to retrieve <desc> (Name) - Error: <text>" when error text exists.
                string errorMsg = "Failed to retrieve " + RASObjFactory.GetNewObject(objTableID).GetObjectTableDesc() + " (" + ObjName + ")";
                if (!string.IsNullOrEmpty(error))
                {
                    errorMsg += " - Error: " + error;
                }
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, errorMsg);
            }

                // The object is built before the objId check so that the not-found message can use
                // its table description.
                RASListObj rasObj = CreateRASBaseObjWithID(objTableID, objDataXmlDoc);

            if (objId == 0)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_OBJECT_BYNAME_WAS_NOT_FOUND, rasObj.GetObjectTableDesc(), ObjName);
            }

            // This class passes true when XML from the session is read into an object and false
            // when an object writes itself out. Admin data travels in a separate document.
            if (!rasObj.SerializeObject(CurrentSession, true, ref objDataXmlDoc, ref objId, ref siteId, ref bLock, ref error, adminDataXmlDoc))
            {
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, error);
            }

            CurrentSession.Log("Successfully retrieved " + rasObj.GetObjectTableDesc() + " - " + ObjName, LogLevel.Verbose);
        
            return rasObj;
        }

        /// <summary>
        /// Resolves site 0 to the session's current site, then fills the caller's settings object
        /// in place and returns that same instance.
        /// </summary>
        internal RASBaseGenericDefaultObj GetDefaultSettings(uint siteId, bool apLock, RASBaseGenericDefaultObj settings)
        {
            if (siteId == 0)
            {
                siteId = CurrentSession.GetCurrentSiteId();
            }
            GetDefaultListObject(settings, siteId, apLock);
            return settings;
        }

        /// <summary>
        /// The factory picks the concrete type from the table and the RootXML identifier. The as
        /// cast yields null if that type is not a RASListObj.
        /// </summary>
        protected virtual RASListObj CreateRASBaseObjWithID(RASObject objTableID, XmlDocument xmlDoc)
        {
            XmlNode xmlRoot = xmlDoc.SelectSingleNode("RootXML");

            RASListObj rasObj = RASObjFactory.GetNewObject(objTableID, new XMLIdentifierExtractor(xmlRoot)) as RASListObj;

            return rasObj;
        }

        /// <summary>
        /// Throws when the session call fails, unlike UnInitHALBDevice, which only logs and returns
        /// false.
        /// </summary>
        public virtual void InitHALBDevice(ulong siteId, string deviceIP, string devicePassword)
        {
            string error = string.Empty;

            uint ret = CurrentSession.InitializeHALB(siteId, deviceIP, devicePassword, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                string errorMsg = "Failed to initialize the HALB device specified";
                if (!string.IsNullOrEmpty(error))
                {
                    errorMsg += " - " + error;
                }
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, errorMsg);
            }
        }

        /// <summary>
        /// On failure it logs a warning and returns false instead of throwing, so callers must
        /// check the result.
        /// </summary>
        public virtual bool UnInitHALBDevice(string deviceIP, string devicePassword)
        {
            string error = string.Empty;

            uint ret = CurrentSession.UnInitializeHALBDevice(deviceIP, devicePassword, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                string errorMsg = "Failed to uninitialize the HALB devices specified.";
                if (!string.IsNullOrEmpty(error))
                {
                    errorMsg += " - " + error;
                }
                CurrentSession.Log(errorMsg, LogLevel.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends an increasing counter in parentheses until IsItemNameUnique accepts the result,
        /// so the bare name is never returned. Example: with "Policy" and "Policy (1)" taken, the
        /// loop tries "Policy (1)", then returns "Policy (2)". The loop has no upper bound.
        /// </summary>
        internal string CreateUniqueName(string name, RASObject objTableId, uint siteId)
        {
            string uniqueName;

            int nameCounter = 0;
            do
            {
                // The prefix increment makes the first candidate use 1, not 0.
                uniqueName = name + " (" + ++nameCounter + ")";
            } while (!IsItemNameUnique(uniqueName, objTableId, siteId));

            return uniqueName;
        }

        /// <summary>
        /// Returns false only when an object comes back. Any exception from GetListObjByName makes
        /// the name count as free, which covers the not-found case but also any other failure of
        /// the lookup. The lookup runs without a lock.
        /// </summary>
        internal bool IsItemNameUnique(string name, RASObject tableId, uint siteId)
        {
            bool bLock = false;
            try
            {
                RASListObj ClientPolicyObj = GetListObjByName(tableId, siteId, name, bLock);
                if (ClientPolicyObj != null)
                {
                    return false;
                }
            }
            catch(Exception e)
            {
                CurrentSession.Log("Unexpected exception while retrieving object by name", LogLevel.Verbose);
            }

            return true;
        }
        /// <summary>
        /// Without a lock no cache is consulted and null is returned, which forces a fresh read
        /// from the session.
        /// </summary>
        internal RASListObj InitialiseOrGetCachedObj(bool bLock, RASObject objTableID, uint objId)
        {
            RASListObj rasObj = null;
            if (bLock)
            {
                // check if we recently locked this object so that we can use
                // the cached copy - to allow chaining parameters
                rasObj = CurrentSession.GetLockedBaseObj(bLock, objTableID, objId) as RASListObj;
            }

            return rasObj;
        }

        /// <summary>
        /// For a locked read, returns the cached locked copy when one exists and skips the session
        /// call. Otherwise the session fills siteId, which starts at 0. bForUpdate keeps a locked
        /// object out of the cache, for callers that will send or cache it themselves.
        /// </summary>
        internal virtual RASListObj GetListObjByID(RASObject objTableID, uint objId, bool bLock = false, bool bForUpdate = false, uint OnBehalfObjId = 0, bool bGetAzureStatus = false)
        {

            RASListObj rasObj = InitialiseOrGetCachedObj(bLock,objTableID,objId);

            if (rasObj != null)
            {
                    return rasObj;
            }
            else
            {
                XmlDocument objDataXmlDoc = new XmlDocument();
                XmlDocument adminDataXmlDoc = new XmlDocument();
                string error = "";
                uint siteId = 0;

                uint dwRASTypeObj = RASBase.RASTypeHelper.GetRASObjectAsUInt32(objTableID);
                // OnBehalfObjId and bGetAzureStatus pass straight through to the session.
                uint ret = CurrentSession.GetListObjByID(dwRASTypeObj, objId, bLock, ref objDataXmlDoc, ref adminDataXmlDoc, ref siteId, ref error, OnBehalfObjId, bGetAzureStatus);
                
                if (!CurrentSession.IsSuccess(ret))
                    throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE, RASObjFactory.GetNewObject(objTableID).GetObjectTableDesc(), objId, error);

                XmlNode xmlRoot = objDataXmlDoc.SelectSingleNode("RootXML");

                rasObj = RASObjFactory.GetNewObject(objTableID, new XMLIdentifierExtractor(xmlRoot)) as RASListObj;

                // An empty document means the ID was not found even though the call returned
                // success.
                if (!objDataXmlDoc.HasChildNodes)
                {
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_OBJECT_WAS_NOT_FOUND, rasObj.GetObjectTableDesc(), objId);
                }

                if (!rasObj.SerializeObject(CurrentSession, true, ref objDataXmlDoc, ref objId, ref siteId, ref bLock, ref error, adminDataXmlDoc))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
                }

                CurrentSession.Log("Successfully retrieved " + rasObj.GetObjectTableDesc() + "  ID: " + objId, LogLevel.Verbose);
            
                // Caching lets a later locked read or locked set of the same ID reuse this
                // instance rather than fetching it again.
                if (bLock && !bForUpdate)
                {
                    CurrentSession.AddLockedBaseObj(rasObj);
                }

                return rasObj;
            }
        }

        /// <summary>
        /// Reads every object of one table. siteId 0 is sent as given and may be overwritten by the
        /// session before per-item deserialization uses it.
        /// </summary>
        internal virtual List<RASBaseObj> GetListOfListObj(RASObject objTableID, uint siteId = 0)
        {
            XmlDocument xmlDocAllObjects = new XmlDocument();
            string error = "";
            XmlDocument xmlAdminDocAllObjects = new XmlDocument();

            uint dwRASTypeObj = RASBase.RASTypeHelper.GetRASObjectAsUInt32(objTableID);
            uint ret = CurrentSession.GetListOfListObj(dwRASTypeObj, ref xmlDocAllObjects, ref xmlAdminDocAllObjects, ref siteId, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF, RASObjFactory.GetNewObject(objTableID).GetObjectTableDesc(), error);
            }
            
            XmlNode xmlRoot = xmlDocAllObjects.SelectSingleNode("RootXML");

            List<RASBaseObj> listOfObjs = GetListOfRASObjs(objTableID, xmlDocAllObjects, ref siteId, ref error, xmlAdminDocAllObjects);
            // The factory object here exists only to obtain the description for the count message.
            CurrentSession.Log("Successfully retrieved " + listOfObjs.Count + " " + RASObjFactory.GetNewObject(objTableID, new XMLIdentifierExtractor(xmlRoot)).GetObjectTableDesc() + " Objects", LogLevel.Verbose);

            return listOfObjs;
        }

        /// <summary>
        /// Follows the same flow as GetListOfListObj, but always for the current site and without
        /// admin data. id and type reach GetListOfVirtualRASObjs as provider ID and resource type.
        /// </summary>
        internal virtual List<VirtualRASListObj> GetListOfVirtualListObj(RASObject objTableID, uint id, uint type, string extraParam)
        {
            XmlDocument xmlDocAllObjects = new XmlDocument();
            string error = "";

            uint dwRASTypeObj = RASBase.RASTypeHelper.GetRASObjectAsUInt32(objTableID);
            uint dwSiteID = CurrentSession.GetCurrentSiteId();
            uint ret = CurrentSession.GetListOfVirtualListObj(dwRASTypeObj, id, type, extraParam, ref xmlDocAllObjects, ref dwSiteID, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF, RASObjFactory.GetNewObject(objTableID).GetObjectTableDesc(), error);
            }

            XmlNode xmlRoot = xmlDocAllObjects.SelectSingleNode("RootXML");

            List<VirtualRASListObj> listOfObjs = GetListOfVirtualRASObjs(objTableID, xmlDocAllObjects, id, type, ref dwSiteID, ref error);
            CurrentSession.Log("Successfully retrieved " + listOfObjs.Count + " " + RASObjFactory.GetNewObject(objTableID, new XMLIdentifierExtractor(xmlRoot)).GetObjectTableDesc() + " Objects", LogLevel.Verbose);

            return listOfObjs;
        }

        /// <summary>
        /// Serializes the object to XML with the false flag and saves it as new. It then reads it
        /// back unlocked by the ID the session assigned, so the caller gets the stored state rather
        /// than the input instance. bLock starts true only for the serialization call.
        /// </summary>
        internal virtual RASBaseObjWithTableId BaseAddListObj(RASBaseObjWithTableId baseObj, uint objSiteId, string objName, InstallFlags installFlags = InstallFlags.None, string arrRDSUsersSIDs = "", string UserName = "", string Password = "")
        {
            uint objId = 0;
            XmlDocument objXmlDoc = new XmlDocument();
            bool bLock = true;
            string error = "";

            RASObject objTableID = (RASObject)baseObj.GetDBTableID();
            uint dwRASTypeObj = RASBase.RASTypeHelper.GetRASObjectAsUInt32(objTableID);
            string objDesc = baseObj.GetObjectTableDesc();

            if (!baseObj.SerializeObject(CurrentSession, false, ref objXmlDoc, ref objId, ref objSiteId, ref bLock, ref error)) {
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
            }

            // objSiteId and objId are passed by ref, and the ID the session assigns is what the
            // read-back below uses.
            uint ret = CurrentSession.SaveNewListObject(dwRASTypeObj, objName, baseObj.GetDocument<XmlDocument>(), installFlags, arrRDSUsersSIDs, UserName, Password, ref objSiteId, ref objId, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_ADD, objDesc, error);
            }

            // A success code with error text means the save went through with a warning.
            if (!string.IsNullOrEmpty(error))
            {
                 CurrentSession.Log(error, LogLevel.Warning);
            }

            CurrentSession.Log("Successfully added " + objDesc + " with ID:" + objId, LogLevel.Verbose);

            return GetListObjByID(objTableID, objId, false);
        }

       /// <summary>
       /// Asks the session for a new-object template for the table, name and site, then hands it to
       /// the overload below. dwType is forwarded only to that template request.
       /// </summary>
       internal virtual RASBaseObjWithTableId AddListObj(IInputModel model, RASObject objTableID, uint objSiteId, string objName, InstallFlags installFlags, string arrRDSUsersSIDs, string UserName = "", string Password = "", uint dwType =0)
        {
            XmlDocument newObjectXMLDoc = new XmlDocument();
            string error = "";
            uint dwRASTypeObj = RASBase.RASTypeHelper.GetRASObjectAsUInt32(objTableID);
            uint ret = CurrentSession.GetNewListObject(dwRASTypeObj, objName, ref objSiteId, ref newObjectXMLDoc, dwType, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, error);
            }

            return AddListObj(ref newObjectXMLDoc, model, objTableID, objSiteId, objName, installFlags, arrRDSUsersSIDs, UserName, Password, dwType);
        }

        /// <summary>
        /// Builds the object from the template XML and applies the model's values over it when a
        /// model is given, then saves it through BaseAddListObj. A null model adds the template
        /// unchanged.
        /// </summary>
        internal virtual RASBaseObjWithTableId AddListObj(ref XmlDocument newObjectXMLDoc, IInputModel model, RASObject objTableID, uint objSiteId, string objName, InstallFlags installFlags, string arrRDSUsersSIDs, string UserName = "", string Password = "", uint dwType = 0)
        {
            uint objId = 0;
            string error = "";
            bool bLock = true;

            XmlNode xmlRoot = newObjectXMLDoc.SelectSingleNode("RootXML");

            RASBaseObjWithTableId baseObj = RASObjFactory.GetNewObject(objTableID, new XMLIdentifierExtractor(xmlRoot)) as RASBaseObjWithTableId;
            if (!baseObj.SerializeObject(CurrentSession, true, ref newObjectXMLDoc, ref objId, ref objSiteId, ref bLock, ref error, null, false, true))
            {
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
            }

            if (model != null)
            {
                // The model runs after deserialization so its values overwrite the template's
                // defaults.
                model.UpdateObject(baseObj);
            }

            return BaseAddListObj(baseObj, objSiteId, objName,installFlags, arrRDSUsersSIDs, UserName, Password);
        }

        /// <summary>
        /// Reads the source object unlocked, lets the model override fields, and re-adds it under
        /// the object's own site and name.
        /// </summary>
        internal virtual RASListObj DuplicateListObj(IInputModel model, RASObject objTableID, uint objId)
        {
            RASListObj objectFromDB = GetListObjByID(objTableID, objId, false);

            if (model != null)
            {
                model.UpdateObject(objectFromDB);
            }

            // now reset the id so it becomes a new entry when added.
            objectFromDB.Id = 0;
            // Site and name are read after the model has run, so a name change made by the model
            // is the one saved.
            return (RASListObj)BaseAddListObj(objectFromDB, objectFromDB.GetObjectSiteId(), objectFromDB.GetObjectName());
        }

        /// <summary>
        /// Imports a client policy from file XML. The session converts the file content into policy
        /// XML, which is read into a ClientRules object. inputMethod chooses between overwriting a
        /// same-named policy and adding it under a free name, and any other value adds it under its
        /// own name. The results are cast to ClientRules, so the table must yield that type.
        /// </summary>
        internal void NewClientPolicy(RASObject objTableID, string fileXml, ClientPolicyInputMethod inputMethod)
        {
            uint objId = 0;
            XmlDocument objXmlDoc = new XmlDocument();
            bool bLock = false;
            string error = "";
            string strXML = "";

            // strXML receives the converted policy XML, which is loaded into objXmlDoc below.
            uint ret = CurrentSession.AddRemoveDefaults((uint)(AddRemoveDefaultsType.Client_Policy_File), (uint)objTableID, fileXml, ref strXML, 0);

            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, error);
            }

            XmlNode xmlRoot = objXmlDoc.SelectSingleNode("RootXML");

            RASListObj rasObj = RASObjFactory.GetNewObject(objTableID, new XMLIdentifierExtractor(xmlRoot)) as RASListObj;
            uint dwRASTypeObj = RASBase.RASTypeHelper.GetRASObjectAsUInt32((RASObject)rasObj.GetDBTableID());
            string objDesc = rasObj.GetObjectTableDesc();

            uint siteId = 0;
            objXmlDoc.LoadXml(strXML);
            if (!rasObj.SerializeObject(CurrentSession, true, ref objXmlDoc, ref objId, ref siteId, ref bLock, ref error))
            {
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
            }
            RASListObj baseObj;
            bool overwritten = false;
            
            switch (inputMethod)
            {
                // GetListObjByName throws when no policy has this name. The catch then leaves
                // overwritten false, so the policy is added as new. When one exists it is locked,
                // updated from the imported values and sent at once, since SetListObj is called
                // with bLock false.
                case ClientPolicyInputMethod.Overwrite:
                    try
                    {
                        baseObj = GetListObjByName(objTableID, siteId, ((ClientRules)rasObj).Name, true);
                        if (baseObj != null)
                        {
                            ((ClientRules)baseObj).UpdateFromObject((ClientRules)rasObj, true);
                            SetListObj(baseObj, 0, false);
                        }
                        overwritten = true;
                    }
                        catch(Exception e) {
                            CurrentSession.Log("A new client policy will be added with the given name" + ((ClientRules)rasObj).Name, LogLevel.Verbose);
                        }
                break;
                // If the name is taken, CreateUniqueName picks the first free "Name (n)". If the
                // lookup throws, the original name is kept.
                case ClientPolicyInputMethod.AddWithNewName:
                    try
                    {
                        baseObj = GetListObjByName(objTableID, siteId, ((ClientRules)rasObj).Name, bLock);
                        if (baseObj != null)
                        {
                            string uniqueName = CreateUniqueName(((ClientRules)rasObj).Name, objTableID, siteId);
                            ((ClientRules)rasObj).Name = uniqueName;
                        }
                    }
                    catch(Exception e) {
                        CurrentSession.Log("A new client policy will be added with the given name" + ((ClientRules)rasObj).Name, LogLevel.Verbose);
                    }
                break;
            }

            // The policy is written back to XML, now carrying any new name, and saved as a new
            // object.
            if (!overwritten)
            {
                if (!rasObj.SerializeObject(CurrentSession, false, ref objXmlDoc, ref objId, ref siteId, ref bLock, ref error))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
                }

                ret = CurrentSession.SaveNewListObject(dwRASTypeObj, ((ClientRules)rasObj).Name, rasObj.GetDocument<System.Xml.XmlDocument>(), InstallFlags.None, "", "", "", ref siteId, ref objId, ref error);
            }

            // After an overwrite, ret still holds the earlier successful AddRemoveDefaults result,
            // so this check passes.
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_ADD, objDesc, error);
            }

            CurrentSession.Log("Successfully added " + objDesc + " with ID:" + objId, LogLevel.Verbose);
        }
        /// <summary>
        /// Returns the ID the session computes for the site, and throws on failure.
        /// </summary>
        internal uint ComputeVirtualRouterID(uint siteId)
        {
            uint objId = 0;
            string error = string.Empty;

            uint ret = CurrentSession.ComputeVirtualRouterID(siteId, ref objId, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, error);
            }
            return objId;
        }

        /// <summary>
        /// With bLock true nothing is sent; the object is stored in the session's locked cache for
        /// a later send. Otherwise the object serializes itself, which also supplies its ID and
        /// site, and the session update runs at once. A null object throws before either path.
        /// </summary>
        internal virtual void SetListObj(RASListObj baseObj, uint flags = 0, bool bLock = false)
        {
                if(baseObj == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

                if (bLock)
                {
                    CurrentSession.AddLockedBaseObj(baseObj);
                }
                else
                {

                    XmlDocument objXmlDoc = new XmlDocument();
                    uint objId = 0;
                    uint siteId = 0;
                    string error = "";

                    // objId and siteId start at 0 and are filled from the object during
                    // serialization, not from the caller.
                    if (!baseObj.SerializeObject(CurrentSession, false, ref objXmlDoc, ref objId, ref siteId, ref bLock, ref error))
                    {
                        throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
                    }

                    string objName = baseObj.GetObjectName();
                    uint objTableId = RASBase.RASTypeHelper.GetRASObjectAsUInt32((RASObject)baseObj.GetDBTableID());
                    uint ret = CurrentSession.SetListObj(objTableId, objId, siteId, objName, flags, objXmlDoc, ref error);

                    if (!CurrentSession.IsSuccess(ret))
                    {
                        throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_UPDATE, baseObj.GetObjectTableDesc(), error);
                    }

                    CurrentSession.Log("Successfully updated " + baseObj.GetObjectTableDesc() + " - " + objName, LogLevel.Verbose);
            }
        }

        /// <summary>
        /// Uses the same send path as SetListObj without the lock option, and adds the uninstall
        /// flag and credentials. A success code with error text is logged as a warning.
        /// </summary>
        internal void UpdateListObjWithUninstall(RASListObj baseObj, uint flags = 0, bool uninstall = false, string username = "", string password = "")
        {

            XmlDocument objXmlDoc = new XmlDocument();
            uint objId = 0;
            uint siteId = 0;
            string error = "";
            bool bLock = false;


            if (!baseObj.SerializeObject(CurrentSession, false, ref objXmlDoc, ref objId, ref siteId, ref bLock, ref error))
            {
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
            }

            string objName = baseObj.GetObjectName();
            uint objTableId = RASBase.RASTypeHelper.GetRASObjectAsUInt32((RASObject)baseObj.GetDBTableID());
            uint ret = CurrentSession.SetListObjWithUninstall(objTableId, objId, siteId, objName, flags, objXmlDoc, uninstall, username, password, ref error);

            if (CurrentSession.IsSuccess(ret))
            {
                if (!string.IsNullOrEmpty(error))
                {
                    CurrentSession.Log(error, LogLevel.Warning);
                }

                CurrentSession.Log("Successfully updated " + baseObj.GetObjectTableDesc() + " - " + objName, LogLevel.Verbose);
            }
            else
            {
                    throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_UPDATE, baseObj.GetObjectTableDesc(), error);
            }
        }

        /// <summary>
        /// Reads the object locked with bForUpdate true, so the read does not cache it. It applies
        /// the model, then sends the object or caches it according to the model's lock flag. Any
        /// failure unlocks the object first. RASException passes through unchanged, and other
        /// exceptions are wrapped with the original as inner exception.
        /// </summary>
        internal virtual void UpdateRASObjByID(IInputModel model, RASObject objTableID, UInt32 objId, UInt32 flags=0)
        {
            RASListObj baseObj = null;
            try
            {
                baseObj = GetListObjByID(objTableID, objId, true, true);
                model.UpdateObject(baseObj);
                SetListObj(baseObj,flags, model.GetAPLock());
            }
            catch (RASException)
            {
                UnlockObj(baseObj);
                throw;
            }
            catch (Exception e)
            {
                UnlockObj(baseObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
            }
        }

        /// <summary>
        /// Site, ClientRules and Tenants are not scoped to a site; every other table is.
        /// </summary>
        private bool IsPerSite(RASObject objTableID)
        {
            switch(objTableID)
            {
                case RASObject.Site:
                case RASObject.ClientRules:
                case RASObject.Tenants:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Site 0 becomes the current site only for per-site tables, so the three tables above keep
        /// site 0. The object is fetched locked and then sent at once, because SetListObj gets
        /// bLock false.
        /// </summary>
        internal virtual void UpdateRASObjByName(IInputModel model, RASObject objTableID, uint siteId, string ObjName, uint flags=0)
        {
            if (siteId == 0 && IsPerSite(objTableID))
            {
                siteId = CurrentSession.GetCurrentSiteId();
            }
            RASListObj baseObj = null;
            try
            {
                baseObj = GetListObjByName(objTableID, siteId, ObjName, true);

                model.UpdateObject(baseObj);

                SetListObj(baseObj, flags, false);
            }
            catch (RASException)
            {
                UnlockObj(baseObj);
                throw;
            }
            catch(Exception e)
            {
                UnlockObj(baseObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
            }
        }

        /// <summary>
        /// Sends both name and ID to the session. A success code with error text is logged as a
        /// warning. The table description comes from a throwaway factory object.
        /// </summary>
        internal virtual void DelListObj(RASObject objTableID, string ObjName, uint objId, bool Uninstall = false, string AgentName = "", string UserName = "", string Password = "")
        {
            string objDesc = RASObjFactory.GetNewObject(objTableID).GetObjectTableDesc();
            string error = "";
            uint typeRASObj = RASBase.RASTypeHelper.GetRASObjectAsUInt32(objTableID);

            uint ret = CurrentSession.RemoveListObj(typeRASObj, ObjName, objId, Uninstall, AgentName, UserName, Password, ref error);
            if (CurrentSession.IsSuccess(ret))
            {
                if (!string.IsNullOrEmpty(error))
                {
                    CurrentSession.Log(error, LogLevel.Warning);
                }
                CurrentSession.Log("Successfully removed " + objDesc + " - " + ObjName + "(ID: " + objId + ")", LogLevel.Verbose);
            }
            else
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_REMOVE, objDesc, error);
            }
        }

        /// <summary>
        /// Expects an ItemList element whose children each hold an ID and a RootXML. Each child is
        /// copied into its own document and deserialized. When admin data is given, admin items are
        /// paired with data items by index, so both lists must share one order and the admin list
        /// must be at least as long. siteID and error are shared across iterations by ref.
        /// </summary>
        internal List<RASBaseObj> GetListOfRASObjs(RASObject objTableID, XmlDocument xmlDocAllObjects, ref uint siteID, ref string error, XmlDocument xmlAdminDocAllObjects = null)
        {
            bool bLock = false;
            
            List<RASBaseObj> listOfObjs = new List<RASBaseObj>();
            XmlNodeList allItems = xmlDocAllObjects.SelectSingleNode("ItemList").ChildNodes;
            XmlNodeList allAdminRASItems = null;
            if (xmlAdminDocAllObjects != null)
            {
                allAdminRASItems = xmlAdminDocAllObjects.SelectSingleNode("ItemList").ChildNodes;
            }

            for (int itemIndex = 0; itemIndex < allItems.Count; itemIndex++)
            {
                XmlNode item = allItems[itemIndex].SelectSingleNode("ID");
                // UInt32.Parse throws on a non-numeric or out-of-range ID, which aborts the whole
                // list.
                uint obj_ID = UInt32.Parse(item.InnerText, System.Globalization.CultureInfo.CurrentCulture);

                XmlNode rootXml = allItems[itemIndex].SelectSingleNode("RootXML");

                XmlDocument objDataXmlDoc = new XmlDocument();
                objDataXmlDoc.LoadXml(rootXml.OuterXml);

                XmlDocument adminDataXmlDoc = null;
                if (allAdminRASItems != null)
                {
                    adminDataXmlDoc = new XmlDocument();
                    XmlNode AdminItem = allAdminRASItems[itemIndex].SelectSingleNode("ID");
                    uint AdminObj_ID = UInt32.Parse(AdminItem.InnerText, System.Globalization.CultureInfo.CurrentCulture);

                    XmlNode AdminRootXml = allAdminRASItems[itemIndex].SelectSingleNode("RootXML");
                    adminDataXmlDoc.LoadXml(AdminRootXml.OuterXml);
                }

                RASBaseObj rasObj = RASObjFactory.GetNewObject(objTableID,     new XMLIdentifierExtractor(rootXml )) as RASBaseObj;

                // A single item that fails to deserialize throws, so no partial list is returned.
                if (!rasObj.SerializeObject(CurrentSession, true, ref objDataXmlDoc, ref obj_ID, ref siteID, ref bLock, ref error, adminDataXmlDoc))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
                }

                listOfObjs.Add(rasObj);
            }

            return listOfObjs;
        }

        /// <summary>
        /// Works like GetListOfRASObjs for virtual items without admin data. providerId goes into
        /// the objId slot of SerializeObject.
        /// </summary>
        internal List<VirtualRASListObj> GetListOfVirtualRASObjs(RASObject objTableID, XmlDocument xmlDocAllObjects, uint providerId, uint resourceType, ref uint siteID, ref string error)
        {
            bool bLock = false;

            List<VirtualRASListObj> listOfObjs = new List<VirtualRASListObj>();
            XmlNodeList allItems = xmlDocAllObjects.SelectSingleNode("ItemList").ChildNodes;
                for (int itemIndex = 0; itemIndex < allItems.Count; itemIndex++)
                {
                    XmlNode rootXml = allItems[itemIndex].SelectSingleNode("RootXML");

                    XmlDocument objDataXmlDoc = new XmlDocument();
                    objDataXmlDoc.LoadXml(rootXml.OuterXml);

                    VirtualRASListObj virtualObj = RASObjFactory.GetNewObject(objTableID, new XMLIdentifierExtractor(rootXml)) as VirtualRASListObj;
                    // The resource type is set on every item before deserialization runs.
                    virtualObj.m_ResourceType = (ResourceType)resourceType;

                    if (!virtualObj.SerializeObject(CurrentSession, true, ref objDataXmlDoc, ref providerId, ref siteID, ref bLock, ref error))
                    {
                        throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
                    }

                    listOfObjs.Add(virtualObj);
                }

            return listOfObjs;
        }

        /// <summary>
        /// An increment of true is reported as "up" and false as "down". Here the table enum is
        /// cast straight to its numeric value rather than going through RASTypeHelper.
        /// </summary>
        internal void ReorderObjectsPriority(RASObject objTableID, UInt32 selectedObjID, UInt32 affectedObjID, UInt32 siteID, bool increment)
        {
            String error = "";

            uint ret = CurrentSession.ReorderObjectsPriority(selectedObjID, affectedObjID, (UInt32)objTableID, siteID, increment, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_MOVE_OBJECT, objTableID.ToString(), (increment ? "up" : "down"), error);
            }
            else
            {
                CurrentSession.Log("Successfully moved " + objTableID.ToString() + "object with ID: " + selectedObjID + " " + (increment ? "up." : "down."), LogLevel.Verbose);
            }

        }

        /// <summary>
        /// Passes activation and licence details and optional broker credentials to the session;
        /// force is forwarded as given.
        /// </summary>
        internal virtual void PromoteBroker(UInt32 selectedObjID, bool activate, string email, string pass, string licenseKey, string macAddress, bool force,  string brokerUsername = "", string brokerPassword = "")
        {
            String error = "";
            uint ret = CurrentSession.DoPromoteBroker(selectedObjID, email, pass, licenseKey, macAddress, activate, brokerUsername, brokerPassword, force, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_PROMOTE_CONNECTION_BROKER, selectedObjID, error);
            }
            else
            {
                CurrentSession.Log("Successfully Promoted Connection Broker with ID: " + selectedObjID + ".", LogLevel.Verbose);
            }

        }

        /// <summary>
        /// Same as PromoteBroker but targets a site together with a broker ID.
        /// </summary>
        internal virtual void PromoteSite(UInt32 siteId, UInt32 brokerId, bool activate, string email, string pass, string licenseKey, string macAddress, bool force, string brokerUsername = "", string brokerPassword = "")
        {
            String error = "";
            uint ret = CurrentSession.DoPromoteSite(siteId, brokerId, email, pass, licenseKey, macAddress, activate, brokerUsername, brokerPassword, force, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_PROMOTE_SITE, siteId, error);
            }
            else
            {
                CurrentSession.Log("Successfully Promoted Site with ID: " + siteId + ".", LogLevel.Verbose);
            }

        }

        /// <summary>
        /// On success, error text is logged as a warning before the success line.
        /// </summary>
        internal void GenerateCBAPIToken(UInt32 serverId)
        {
            String error = "";
            uint ret = CurrentSession.GenerateCBAPIToken(serverId, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_GENERATE_CB_API_TOKEN, error);
            }
            else
            {
                if (!string.IsNullOrEmpty(error))
                {
                    CurrentSession.Log(error, LogLevel.Warning);
                }

                CurrentSession.Log("Successfully generated Connection Broker API token", LogLevel.Verbose);
            }

        }
        /// <summary>
        /// Sends a session-level command by number with a message and an optional title. Messages
        /// format the number with the current culture.
        /// </summary>
        internal void ExecuteRDSCmd(UInt32 serverId, UInt32 siteId, UInt32 cmd, UInt32 sessionId, string msg, string msgTitle = "")
        {
            String error = "";
            uint ret = CurrentSession.ExecRDSCmd(serverId, siteId, cmd, sessionId, msgTitle, msg, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_SEND_RDS_HOST_SESSION_COMMAND, cmd.ToString(System.Globalization.CultureInfo.CurrentCulture), error);
            }
            else
            {
                if (!string.IsNullOrEmpty(error))
                {
                    CurrentSession.Log(error, LogLevel.Warning);
                }

                CurrentSession.Log("Successfully sent RDS session command: " + cmd.ToString(System.Globalization.CultureInfo.CurrentCulture), LogLevel.Verbose);
            }

        }
        /// <summary>
        /// Host-level variant: it sends session ID 0 and an empty title and message.
        /// </summary>
        internal void ExecuteRDSCmd(UInt32 serverId, UInt32 siteId, RDSCmd cmd)
        {
            String error = "";
            uint ret = CurrentSession.ExecRDSCmd(serverId, siteId, (uint)cmd, 0, "", "", ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_SEND_RDS_HOST_COMMAND, cmd.ToString(), error);
            }
            else
            {
                if (!string.IsNullOrEmpty(error))
                {
                    CurrentSession.Log(error, LogLevel.Warning);
                }

                CurrentSession.Log("Successfully sent RDS command: " + cmd.ToString(), LogLevel.Verbose);
            }

        }
        /// <summary>
        /// Turns each SecureString into plain text, using an empty string for each one that is
        /// missing. The CA type comes from the ValidateAWS switch: present means AWSPrivateCA and
        /// absent means MicrosoftADCS. Failure always reports AdminEngine_InvalidResult rather than
        /// the session's return code.
        /// </summary>
        internal void ValidateADSettings(InvokeADIntegrationSettingsProcModel inputModel)
        {
            String EnrollmentAgentPassword = "";
            if (inputModel.EnrollmentAgentPassword != null)
            {
                EnrollmentAgentPassword = ProcessHelpers.SecureStringToString(inputModel.EnrollmentAgentPassword);
            }
            String NLAPassword = "";
            if (inputModel.NLAPassword != null)
            {
                NLAPassword = ProcessHelpers.SecureStringToString(inputModel.NLAPassword);
            }
            String SecretAccessKey = "";
            if (inputModel.SecretAccessKey != null)
            {
                SecretAccessKey = ProcessHelpers.SecureStringToString(inputModel.SecretAccessKey);
            }

            String error = "";

            uint ret = CurrentSession.VerifyADSettings(inputModel.SiteId, inputModel.EnrollmentServerId,
                    (inputModel.ValidateAWS.IsPresent ? CAType.AWSPrivateCA : CAType.MicrosoftADCS),
                    inputModel.CertificateAuthority, inputModel.EnrollmentAgentUsername,
                    EnrollmentAgentPassword, inputModel.NLAUsername, NLAPassword, inputModel.AccessKeyId, SecretAccessKey,
                    inputModel.Region, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_FAILED_TO_VALIDATE_AD_SETTINGS_ERROR, error);
            }
        }
        /// <summary>
        /// Reads the access results under RootXML into a new list through RASSerialize.List and
        /// returns it.
        /// </summary>
        internal List<MFAValidateADAccess> ValidateMFAADAccess(uint siteId, string adCustomAttribute, string userPrincipalName)
        {
           string error="";
           XmlDocument objXmlDoc = new XmlDocument();
           uint ret = CurrentSession.ValidateMFAADAccess(siteId, adCustomAttribute, userPrincipalName, ref error, ref objXmlDoc);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, error);
            }
           XmlNode rootXml = objXmlDoc.SelectSingleNode("RootXML");
            List<MFAValidateADAccess> MFAValidateADAccessList = new List<MFAValidateADAccess>();
            RASSerialize.List(MFAValidateADAccessList, true, ref rootXml, "item_0", 0, false);
            return MFAValidateADAccessList;
        }
        /// <summary>
        /// siteId is passed by ref, so the session may change it before deserialization. A locked
        /// read is cached in the generic locked store unless bForUpdate says the caller handles it.
        /// </summary>
        internal void GetDefaultListObject(RASBaseGenericDefaultObj baseObj, uint siteId, bool bLock = false, bool bForUpdate = false)
        {
            XmlDocument objDataXmlDoc = new XmlDocument();
            XmlDocument adminDataXmlDoc = new XmlDocument();
            string error = "";
            
            uint ret = CurrentSession.GetDefaultListObj(baseObj.GetDefaultType(), bLock, ref objDataXmlDoc, ref adminDataXmlDoc, ref siteId, ref error);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_DEFAULTS_FOR, baseObj.GetObjectTableDesc(), error);

            if (!baseObj.SerializeObject(CurrentSession, true, ref objDataXmlDoc, ref siteId, ref bLock, ref error))
            {
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
            }

            if (bLock && !bForUpdate)
            {
                CurrentSession.AddLockedBaseGenericObj(baseObj);
            }
        }

        /// <summary>
        /// Reuses a locked copy the session already holds. Otherwise it reads and locks the
        /// defaults with bForUpdate true, so that read does not cache them. The model is applied,
        /// and the result is sent or cached according to bLock. On failure the defaults are
        /// unlocked; RASException is rethrown and others are wrapped.
        /// </summary>
        internal void UpdateDefaultListObject(IInputModel model, RASBaseGenericDefaultObj baseGenericObj, uint siteId, bool bLock = false)
        {
            // If the settings are already locked (via a query), don't get them again
            RASBaseGenericDefaultObj lockedObj = ((ILockedSettings)CurrentSession).GetLockedBaseGenericObj(bLock, baseGenericObj.GetUniqueObjectIdentifier(), siteId) as RASBaseGenericDefaultObj;
            if (lockedObj != null)
                baseGenericObj = lockedObj;

            try
            {
                if (lockedObj == null)
                    GetDefaultListObject(baseGenericObj, siteId, true, true); // lock the settings for set operation

                model.UpdateObject(baseGenericObj);
                // With bLock true this only caches the updated defaults; with false it sends them.
                SetDefaultListObject(baseGenericObj, siteId, bLock);
            }
            catch (RASException)
            {
                if (baseGenericObj != null) UnlockDefaultListObject(baseGenericObj);
                throw;
            }
            catch (Exception e)
            {
                if (baseGenericObj != null) UnlockDefaultListObject(baseGenericObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
            }
        }

        /// <summary>
        /// With bLock true it only caches the object. With false it serializes the object and sends
        /// it for the site.
        /// </summary>
        internal void SetDefaultListObject(RASBaseGenericDefaultObj baseDefObj, uint siteId, bool bLock = false)
        {
            if (bLock)
            {
                CurrentSession.AddLockedBaseGenericObj(baseDefObj);
            }
            else
            {
                XmlDocument objXmlDoc = new XmlDocument();
                string error = "";

                if (!baseDefObj.SerializeObject(CurrentSession, false, ref objXmlDoc, ref siteId, ref bLock, ref error))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
                }

                uint ret = CurrentSession.SetDefaultListObj(baseDefObj.GetDefaultType(), siteId, objXmlDoc, ref error);
                if (!CurrentSession.IsSuccess(ret))
                {
                    throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_UPDATE, baseDefObj.GetObjectTableDesc(), error);
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the reply has no RootXML. timeout is passed to the session as
        /// given.
        /// </summary>
        internal List<DevicesInfo> GetDevicesInfo(uint siteID, uint timeout)
        {
            XmlDocument xmlDocAllObjects = new XmlDocument();
           string error = "";
           List<DevicesInfo> DevicesInfoList = new List<DevicesInfo>();

            uint ret = CurrentSession.GetDevicesInfo(siteID, timeout, ref xmlDocAllObjects, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_DEVICES_INFO, error);
            }
           XmlNode rootXml = xmlDocAllObjects.SelectSingleNode("RootXML");
           if (rootXml != null)
           {
               RASSerialize.List(DevicesInfoList, true, ref rootXml, "State0000", 1, false);
           }
           return DevicesInfoList;
        }
        /// <summary>
        /// Serializes the object to get its XML, ID and site, then asks the session to add or
        /// remove the pool members it holds.
        /// </summary>
        internal void UpdateRDSHostPoolMembers(RASListObj baseObj, bool removeMember)
        {

            XmlDocument objDataXmlDoc = new XmlDocument();
            uint objId = 0;
            uint objSiteId = 0;
            bool bLock = false;
            string error = "";

            if (!baseObj.SerializeObject(CurrentSession, false, ref objDataXmlDoc, ref objId, ref objSiteId, ref bLock, ref error))
            {
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, error);
            }

            uint ret = CurrentSession.UpdateRDSHostPoolMember(objId, objSiteId, removeMember, objDataXmlDoc, ref error);
            if (!CurrentSession.IsSuccess(ret))
            {                    
                throw new RASOperationExceptionWithParams((ErrorCode)ret,ResourceName.IDS_FAILED_TO_RDS_HOSTPOOL_MEMBERS, (removeMember ? "remove" : "add"), error);

            }
        }

        /// <summary>
        /// Reads by ID, which caches the object when bLock is true, applies the model and sends the
        /// member change. Failures unlock the object only when a lock was requested.
        /// </summary>
        internal void UpdateRDSHostPoolMembersByID(IInputModel model, RASObject objTableID, UInt32 objId, bool bLock, bool removeMember = false)
        {
            RASListObj baseObj = null;
            try
            {
                baseObj = GetListObjByID(objTableID, objId, bLock);
              if (baseObj != null) {
                model.UpdateObject(baseObj);
                UpdateRDSHostPoolMembers(baseObj, removeMember);
            }
            }
            catch (RASException)
            {
              if (bLock)  UnlockObj(baseObj);
                throw;
            }
            catch (Exception e)
            {
              if (bLock)  UnlockObj(baseObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
            }
        }

        /// <summary>
        /// Same as the ID variant but looks the object up by name in the given site. There is no
        /// site-0 fallback here.
        /// </summary>
        internal void UpdateRDSHostPoolMembersByName(IInputModel model, RASObject objTableID, UInt32 siteId, string ObjName, bool bLock, bool removeMember = false)
        {
            RASListObj baseObj = null;
            try
            {
                baseObj = GetListObjByName(objTableID, siteId, ObjName, bLock);
              if (baseObj != null) {
                model.UpdateObject(baseObj);
                UpdateRDSHostPoolMembers(baseObj, removeMember);
              }
            }
            catch (RASException)
            {
              if (bLock)  UnlockObj(baseObj);
                throw;
            }
            catch (Exception e)
            {
              if (bLock)  UnlockObj(baseObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
            }
        }
        /// <summary>
        /// When the session returns warning text, only the warning is logged, not the success line.
        /// </summary>
        internal void RecreateHosts(RASObject tableId, UInt32 siteID, UInt32 hpId)
        {
            string error = "";
            uint ret = CurrentSession.RecreateHosts((uint)tableId, siteID, hpId, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_SEND_HOST_POOL_COMMAND, "RecreateHosts", error);
            }
            else
            {
                if (!string.IsNullOrEmpty(error))
                {
                    CurrentSession.Log(error, LogLevel.Warning);
                }
                else
                {
                  CurrentSession.Log("Successfully sent Host Pool command: RecreateHosts.", LogLevel.Verbose);
                }
            }
        }
        /// <summary>
        /// noOfHostsToCreate is forwarded as given. Logging follows RecreateHosts: a warning
        /// replaces the success line.
        /// </summary>
        internal void CreateAndAddHostsToHostPool(RASObject tableId, string hpName, UInt32 siteID, UInt32 hpId, UInt32 noOfHostsToCreate)
        {
            string error = "";

            uint ret = CurrentSession.CreateAndAddHostsToHostPool((uint)tableId, hpName, siteID, hpId, noOfHostsToCreate, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_SEND_HOST_POOL_COMMAND, "CreateHosts", error);
            }
            else
            {
                if (!string.IsNullOrEmpty(error))
                {
                    CurrentSession.Log(error, LogLevel.Warning);
                }
                else
                {
                    CurrentSession.Log("Successfully sent Host Pool command: CreateHosts.", LogLevel.Verbose);
                }
            }
        }
        /// <summary>
        /// Uses the same logging rule: warning text from the session replaces the success line.
        /// </summary>
        internal void AssignUserToAVDHostPool(UInt32 hpId, String account, String sid)
        {
            string error = "";

            uint ret = CurrentSession.AssignUserToAVDHostPool(hpId, account, sid, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_ADD_ASSIGNMENT_TO_AVDHOSTPOOL, error);
            }
            else
            {
                if (!string.IsNullOrEmpty(error))
                {
                    CurrentSession.Log(error, LogLevel.Warning);
                }
                else
                {
                    CurrentSession.Log("Successfully added AVD Host Pool Assignment.", LogLevel.Verbose);
                }
            }
        }

        /// <summary>
        /// Returns the session's output text on success. The same text becomes the exception
        /// message when the check returns false.
        /// </summary>
        public string MFACheckConnection(string szServer, string szBackupServer, UInt32 dwPort, bool bIsSerialMode, UInt32 dwTimeout, UInt32 dwRetries, RASAdminEngine.Core.OutputModels.MFA.PasswordEncoding dwPwdEncoding, bool bEnforceMessageAuthenticator, List<MFARadiusAttr> szAttr)
        {
            string szOutput = "";
            XmlDocument objXmlDoc = new XmlDocument();
            if (!CurrentSession.MFACheckConnection(szServer, szBackupServer, dwPort, bIsSerialMode, dwTimeout, dwRetries, dwPwdEncoding, bEnforceMessageAuthenticator, ref objXmlDoc, ref szOutput))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, szOutput);
            }
            return szOutput;
        }
        /// <summary>
        /// Returns the error buffer on success, which is either empty or holds the session's
        /// message. The failure text names Cost Insights or Provider according to bCostInsights,
        /// for example "Provider check credentials with Provider Id 7 failed - &lt;text&gt;".
        /// </summary>
        public string ProviderCheckCredentials(UInt32 dwProviderId, bool bCostInsights = false)
        {
            string error = "";

            uint ret = CurrentSession.ProviderCheckCredentials(dwProviderId, bCostInsights, ref error);

            if (!CurrentSession.IsSuccess(ret))
            {
                string errorMsg = (bCostInsights ? "Cost Insights" : "Provider") + " check credentials with Provider Id " + dwProviderId.ToString() + " failed";
                if (!string.IsNullOrEmpty(error))
                {
                    errorMsg += " - " + error;
                }
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, errorMsg);
            }
            return error;
        }
    }
}
