/*
 * Wraps the session's admin-account calls into typed operations: listing, reading by ID or by
 * name, adding, deleting and updating accounts, plus logging off admin sessions and moving admins
 * to groups. Each operation has the IRemoteSettings session fill XmlDocuments, throws a RAS
 * exception carrying the session's return code when that code is not a success, and then has the
 * object read itself from the returned XML. Updates read the record with a lock, apply the input
 * model and write it back through SetAdminObj. On failure they unlock the record, except when the
 * read reported the object as not found.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// CurrentSession and the helpers GetListOfRASObjs, InitialiseOrGetCachedObj and UnlockObj come
    /// from the ListsProcessHelper base chain.
    /// </summary>
    public class AdminProcessHelper : ListsProcessHelper
    {
        public AdminProcessHelper(IRemoteSettings session) : base(session) { }

        #region Admin Accounts

        /// <summary>
        /// Fetches every admin record into two documents, the list and its nodes, and converts them
        /// with GetListOfRASObjs. The AdminAccount instance is only used for its table description
        /// in the error and log text.
        /// </summary>
        internal List<RASBaseObj> GetListOfAdminObj()
        {
            AdminAccount rasObj = new AdminAccount();

            XmlDocument listDoc = new XmlDocument();
            XmlDocument listNodesDoc = new XmlDocument();
            string exceptionMessage = string.Empty;

            // A non-success code is cast to ErrorCode and thrown together with the message text
            // the session wrote into exceptionMessage.
            uint retVal = CurrentSession.GetListOfAdminObj(ref listDoc, ref listNodesDoc, ref exceptionMessage);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF, rasObj.GetObjectTableDesc(), exceptionMessage);

            // rootID starts at 0 and is passed by ref so that GetListOfRASObjs can fill it.
            uint rootID = 0;
            List<RASBaseObj> objList = GetListOfRASObjs(RASObject.Admin, listDoc, ref rootID, ref exceptionMessage, listNodesDoc);
            CurrentSession.Log("Successfully retrieved " + objList.Count.ToString() + " " + rasObj.GetObjectTableDesc() + " Objects", LogLevel.Verbose);

            return objList;
        }

        /// <summary>
        /// Fills the caller's rasObj from the admin table and returns it, or returns a cached
        /// object when one of the same runtime type exists. bLock asks the session to lock the
        /// record. bForUpdate stops this method from registering the lock, because
        /// UpdateAdminObjByID deals with the lock afterwards.
        /// </summary>
        internal RASBaseObj GetAdminObjByID(RASBaseObj rasObj, uint objId, bool bLock = false, bool bForUpdate = false)
        {

            // The base helper receives bLock, the table and the ID, and may return null, which
            // leads to a fresh read below.
            RASBaseObj initObj = InitialiseOrGetCachedObj(bLock, RASObject.Admin, objId);
            // the admin table is cached as the class that locked it: another class (RASPowerPermission for AdminAccount) is read anew
            if (initObj != null && initObj.GetType() == rasObj.GetType())
            {
                // The cached instance is returned instead of rasObj, so callers must use the
                // return value, as UpdateAdminObjByID does.
                return initObj;
            }

            XmlDocument serversDoc = new XmlDocument();
            XmlDocument serversDocNodes = new XmlDocument();

            string exceptionMessage = string.Empty;
            uint rootID = 0;

            // Passes an empty SID together with the numeric ID, whereas GetAdminObjByName passes a
            // SID; objId goes by ref and may be written back by the session.
            uint retVal = CurrentSession.GetAdminObj("", bLock, ref objId, ref serversDoc, ref serversDocNodes, ref exceptionMessage);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE, rasObj.GetObjectTableDesc(), objId, exceptionMessage);
            // A successful call that returns an empty document is reported as
            // AdminEngine_ObjectNotFound, the code the update methods check before deciding
            // whether to unlock.
            if (!serversDoc.HasChildNodes)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RASOBJ_WITH_ID_WAS_NOT_FOUND, rasObj.GetObjectTableDesc(), objId);
            // A true first argument reads the XML into rasObj; false is used elsewhere to write
            // the object into XML before saving.
            if (!rasObj.SerializeObject(CurrentSession, true, ref serversDoc, ref objId, ref rootID, ref bLock, ref exceptionMessage, serversDocNodes, false, false))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, exceptionMessage);

            CurrentSession.Log("Successfully retrieved " + rasObj.GetObjectTableDesc() + "  ID: " + objId.ToString(), LogLevel.Verbose);
            //we should store obj which has been locked, for when we may release them under communication exceptions
            if (bLock && !bForUpdate)
                CurrentSession.AddLockedBaseObj(rasObj);
            return rasObj;
        }

        /// <summary>
        /// Resolves name to a SID and fills rasObj from the record with that SID. Unlike the by-ID
        /// read, it never consults the cache and never registers a lock with the session, even when
        /// bLock is true.
        /// </summary>
        internal void GetAdminObjByName(RASBaseObj rasObj, string name, bool bLock = false)
        {
            string objSid = ProcessHelpers.TranslateAccountToSid(CurrentSession, name);
            string exceptionMessage = string.Empty;
            uint rootID = 0;
            // objId starts at uint.MaxValue and is passed by ref, so after the call it holds
            // whatever the session wrote back.
            uint objId = uint.MaxValue;

            XmlDocument serversDoc = new XmlDocument();
            XmlDocument serversDocNodes = new XmlDocument();

            uint retVal = CurrentSession.GetAdminObj(objSid, bLock, ref objId, ref serversDoc, ref serversDocNodes, ref exceptionMessage);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE, rasObj.GetObjectTableDesc(), name, exceptionMessage);
            // An empty result is reported with the name, not an ID, in the not-found message.
            if (!serversDoc.HasChildNodes)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RASOBJ_WAS_NOT_FOUND, rasObj.GetObjectTableDesc(), name); // RASObject, Name
            if (!rasObj.SerializeObject(CurrentSession, true, ref serversDoc, ref objId, ref rootID, ref bLock, ref exceptionMessage, serversDocNodes, false, false))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, exceptionMessage);

            CurrentSession.Log("Successfully retrieved " + rasObj.GetObjectTableDesc() + "  Name: " + name, LogLevel.Verbose);
        }

        /// <summary>
        /// Creates an account in four steps. It fetches a template document for Name and reads it
        /// into a new AdminAccount. It then resolves the account's type and email and applies the
        /// model. Finally it writes the object back into the same document and saves it with the
        /// SID and type. The saved account is then read back by its new ID.
        /// </summary>
        internal AdminAccount AddAdminObj(IInputModel model, string Name, string strSID)
        {
            AdminAccount rasObj = new AdminAccount();

            XmlDocument adminAccountDoc = new XmlDocument();
            bool isNew = true;

            string strOutTtl = rasObj.GetObjectTableDesc();

            // The template comes from the session; a failure is reported with only the table
            // description.
            uint retVal = CurrentSession.GetNewAdminObj(Name, ref adminAccountDoc);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE_NEW, strOutTtl);

            uint objId = 0;
            uint rootId = 0;
            string exceptionMessage = "";

            // Verify that the server member can be exported
            if (!rasObj.SerializeObject(CurrentSession, true, ref adminAccountDoc, ref objId, ref rootId, ref isNew, ref exceptionMessage, null, false, false))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, exceptionMessage);

            // TranslateAdminAccount can rewrite Name and strSID through ref, so the save below
            // uses the resolved values. adminType is User until translation changes it.
            string email = string.Empty;
            AdminType adminType = AdminType.User;

            ProcessHelpers.TranslateAdminAccount(CurrentSession, ref adminType, ref Name, ref strSID, ref email);

            rasObj.Email = email;
            rasObj.Type = adminType; // the model's checks tell a group from a user

            // With a null model the account keeps the template values plus the resolved email and
            // type.
            if (model != null)
                model.UpdateObject(rasObj);


            // Verify that the server member can be exported
            if (!rasObj.SerializeObject(CurrentSession, false, ref adminAccountDoc, ref objId, ref rootId, ref isNew, ref exceptionMessage, null, false, false))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_ERROR_MESSAGE, exceptionMessage);



            // The save writes the new record's ID into objId, which is what the re-read below
            // uses.
            retVal = CurrentSession.SaveNewAdminObj(Name, rasObj.GetDocument<XmlDocument>(), strSID, (uint)adminType, ref objId, ref exceptionMessage);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_ADD, strOutTtl, exceptionMessage);

            CurrentSession.Log("Successfully added " + strOutTtl + " with ID:" + objId.ToString(), LogLevel.Verbose);
            //Done after because the model update wasn't done in the lock so we get the same object again
            AdminAccount rasObjRet = new AdminAccount();
            // No lock is requested here, so nothing is added to the session's locked objects.
            GetAdminObjByID(rasObjRet, objId);
            return rasObjRet;
        }

        /// <summary>
        /// Removes the record by Id, passing forceDelete straight to the session; a non-success
        /// code is thrown with the table description.
        /// </summary>
        internal void DelAdminObj(AdminAccount adminObj, bool forceDelete)
        {
            string exceptionMessage = "";
            uint retVal = CurrentSession.RemoveAdminObj(adminObj.Id, forceDelete, ref exceptionMessage);
            
            // A successful removal can still return text, which is logged as a warning instead of
            // being thrown.
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_REMOVE, adminObj.GetObjectTableDesc(), exceptionMessage);
            
            if (!string.IsNullOrEmpty(exceptionMessage)) // Could also be an empty string not null
                CurrentSession.Log(exceptionMessage, LogLevel.Warning);

            CurrentSession.Log("Successfully removed " + adminObj.GetObjectTableDesc() + " - " + adminObj.Name, LogLevel.Verbose);
        }

        /// <summary>
        /// Reads the account with a lock, lets the model change it, then, depending on
        /// model.GetAPLock(), either registers the lock with the session or saves immediately. RAS
        /// exceptions are rethrown unchanged. Any other exception is wrapped with
        /// AdminEngine_InvalidResult, with the original as its inner exception.
        /// </summary>
        internal InternalRASAdminAccount UpdateAdminObjByID(IInputModel model, InternalRASAdminAccount rasObj, uint objId)
        {
            try
            {
                // bForUpdate keeps GetAdminObjByID from registering the lock, since SetAdminObj
                // decides that. The returned instance replaces rasObj because a cached one may
                // come back.
                rasObj = (InternalRASAdminAccount)GetAdminObjByID(rasObj, objId, true, true);
                model.UpdateObject(rasObj);

                SetAdminObj(rasObj, model.GetAPLock());
                return rasObj;
            }
            // it's crucial that we don't unlock the object if it doesn't exist or else we'll end up with a lock id but no lock within UserInfo in DB
            // which makes it look like the object is locked but there is no way to unlock it since the object was never created
            // The error was thrown by the native engine which, to deal with the unlocking themselves, has no way to differentiate such an exception
            catch (RASException ex)
            {
                if (ex.ErrorCode != ErrorCode.AdminEngine_ObjectNotFound)
                    UnlockObj(rasObj);

                throw;
            }
            catch (System.Exception ex)
            {
                // Any non-RAS failure always unlocks, even if the locked read had not finished.
                UnlockObj(rasObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }
        /// <summary>
        /// Same read-modify-write as the by-ID update but keyed by name. The model's AP lock choice
        /// is not consulted: the object is always saved directly, with the same unlock rules on
        /// failure.
        /// </summary>
        internal void UpdateAdminObjByName(IInputModel model, InternalRASAdminAccount rasObj, string ObjName)
        {
            try
            {
                GetAdminObjByName(rasObj, ObjName, true);
                model.UpdateObject(rasObj);
                SetAdminObj(rasObj, false); // we never lock when setting by name so just pass false
            }
            catch (RASException ex)
            {
                if (ex.ErrorCode != ErrorCode.AdminEngine_ObjectNotFound)
                    UnlockObj(rasObj);

                throw;
            }
            catch (System.Exception ex)
            {
                UnlockObj(rasObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }

        /// <summary>
        /// With apLock true nothing is saved; the object is only added to the session's locked
        /// objects. Otherwise the object is written into a fresh document and sent with its name,
        /// SID, type and enabled flag, and a non-success code is thrown.
        /// </summary>
        internal void SetAdminObj(InternalRASAdminAccount adminObj, bool apLock)
        {
            if (apLock)
            {
                CurrentSession.AddLockedBaseObj(adminObj);
                return;
            }

            XmlDocument doc = new XmlDocument();
            uint rootID = 0;
            uint objID = 0;
            bool bLock = false;
            string exceptionMessage = "";

            if (!adminObj.SerializeObject(CurrentSession, false, ref doc, ref rootID, ref objID, ref bLock, ref exceptionMessage, null, false, false))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, exceptionMessage);

            uint retVal = CurrentSession.SetAdminObj(rootID, adminObj.GetObjectName(), adminObj.m_SID, (uint)adminObj.m_Type, adminObj.m_Enabled, doc, ref exceptionMessage);

            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_UPDATE, adminObj.GetObjectTableDesc(), exceptionMessage);
        }

        /// <summary>
        /// Lists admin session entries. A factory-made object supplies only the table description
        /// for messages, and unlike the admin list no nodes document is requested.
        /// </summary>
        internal List<RASBaseObj> GetAdminSessionEntries()
        {
            XmlDocument serversDoc = new XmlDocument();

            RASObject objTableId = RASObject.AdminSession;
            RASBaseObj rasBaseObj = (RASBaseObj)RASObjFactory.GetNewObject(objTableId, null);
            uint rootId = 0;
            string exceptionMessage = "";


            // rootId is passed by value as 0 here and then by ref to GetListOfRASObjs.
            uint retVal = CurrentSession.GetAdminSessionEntries(ref serversDoc, rootId, ref exceptionMessage);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF, rasBaseObj.GetObjectTableDesc(), exceptionMessage);



            List<RASBaseObj> objList = GetListOfRASObjs(objTableId, serversDoc, ref rootId, ref exceptionMessage);
            CurrentSession.Log("Successfully retrieved " + objList.Count.ToString() + " " + rasBaseObj.GetObjectTableDesc() + " Objects", LogLevel.Verbose);

            return objList;
        }
        /// <summary>
        /// Logs off the admin session sessionId. A failure is thrown as a serialization exception
        /// that carries the session's error code.
        /// </summary>
        internal void LogOffAdmin(uint sessionId)
        {
            string exceptionMessage = "";
            uint retVal = CurrentSession.LogOffAdmin(sessionId, ref exceptionMessage);

            if (!CurrentSession.IsSuccess(retVal))
                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, exceptionMessage);

            CurrentSession.Log("Successfully logged off admin (session " + sessionId.ToString() + " )", LogLevel.Verbose);
        }
        /// <summary>
        /// Moves admin id into groupId, passing keepGroupPermissions to the session. A failure is
        /// thrown the same way as in LogOffAdmin.
        /// </summary>
        internal void MoveAdminToGroup(uint id, uint groupId, bool keepGroupPermissions)
        {
            string exceptionMessage = "";
            uint retVal = CurrentSession.MoveAdminToGroup(id, groupId, keepGroupPermissions, ref exceptionMessage);

            if (!CurrentSession.IsSuccess(retVal))
                throw new RASSerializationException((ErrorCode)retVal, ResourceName.IDS_ERROR_MESSAGE, exceptionMessage);

            CurrentSession.Log("Successfully moved admin with Id: " + id.ToString() + " to group with Id:" + groupId.ToString(), LogLevel.Verbose);
        }

        #endregion Admin Accounts


    }
}
