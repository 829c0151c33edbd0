/*
 * Reads and writes generic settings tables, whose objects are built by reflection and exchanged
 * with the session as XML plus a raw table blob. GetGenObjSettings fetches a table and can lock
 * it, then either registers the locked object with the session or, for an update, hands it
 * straight back. UpdateGenObjSettings reuses an object that is already locked when there is one,
 * applies the input model and writes it through SetGenObjSettings. Any failure after a lock is
 * taken unlocks the table before the exception leaves.
 */
using System;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Core.Process
{
    public class GenericProcessHelper : ListsProcessHelper
    {
        public GenericProcessHelper(IRemoteSettings session)
            : base(session)
        {}

        /// <summary>
        /// Creates objectType with args, which must derive from RASBaseGenericListObj or the cast
        /// throws, then loads its table. siteID goes by ref, so the value the session sets is the
        /// one the serializer receives.
        /// </summary>
        internal RASBaseGenericObj GetGenObjSettings(Type objectType, uint siteID, bool bLock = false, bool bForUpdate = false, params object[] args)
        {
            RASBaseGenericListObj genericObj = (RASBaseGenericListObj)Activator.CreateInstance(objectType, args);

            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            string pBuff = "";
            IntPtr ppGenTableBlob = IntPtr.Zero;
            // ppGenTableBlob receives the raw table data; it is kept on the object only when the
            // table is locked.
            uint ret = CurrentSession.GetGenTable(bLock, genericObj.GetDBTableID(), ref output, ref siteID, ref ppGenTableBlob, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
            {
                // opened the Generic Table for lock/update but failed retreiving the data - then we should release the table.
                if (bLock) UnlockTable(genericObj);
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_RETRIEVE_SETTINGS_FOR, genericObj.GetObjectTableDesc(), pBuff);
            }
            // XML was retreived            
            if (!genericObj.SerializeObject(CurrentSession, true, ref output, ref siteID, ref bLock, ref pBuff))
            {
                // something went wrong while parsing the XML. if the table was opened then close it.
                // but give a higher priority to the parsing failure.
                if (bLock) UnlockTable(genericObj);
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, pBuff);
            }
            // Keeping the raw blob on the object lets SetGenTable send it back later. With
            // bForUpdate the object is not registered as locked, because the update path writes it
            // at once.
            if (bLock) 
            {
                genericObj.m_RawData = ppGenTableBlob;
                if (!bForUpdate)
                    CurrentSession.AddLockedBaseGenericObj(genericObj);
            }

            return genericObj;
        }

        internal void UpdateGenObjSettings(IInputModel model, RASBaseGenericObj baseGenericObj, Type type, uint siteId = 0)
        {
            // Looks up an object already locked under the model's lock flag, the object's
            // identifier and the site; the cast requires the session to implement ILockedSettings
            // as well.
            RASBaseGenericObj lockedObj = ((ILockedSettings)CurrentSession).GetLockedBaseGenericObj(model.GetAPLock(), baseGenericObj.GetUniqueObjectIdentifier(), siteId);

            // check if object already locked and update it
            if (lockedObj != null)
                baseGenericObj = lockedObj;
            try
            {
                // in update scenario the object is not locked, so we need to lock it first
                if (lockedObj == null)
                    baseGenericObj = GetGenObjSettings(type, siteId, true, true);
                model.UpdateObject(baseGenericObj);
                // Passing false makes SetGenObjSettings serialize and write at once, instead of
                // only registering the object as locked.
                SetGenObjSettings(baseGenericObj, siteId, false);
            }
            catch (RASException)
            {
                // Both catch blocks release the table before leaving. RAS exceptions pass through
                // unchanged; any other exception is wrapped, with the original as its inner
                // exception.
                UnlockTable(baseGenericObj as RASBaseGenericListObj);
                throw;
            }
            catch (Exception e)
            {
                UnlockTable(baseGenericObj as RASBaseGenericListObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
            }
        }

        /// <summary>
        /// With bLock true the object is only added to the session's locked set and nothing is
        /// written. With false it is serialized to XML and written together with its raw blob,
        /// which SetGenTable can update through the ref argument. The double cast requires a
        /// RASBaseGenericListObj.
        /// </summary>
        internal void SetGenObjSettings(RASBaseGenericObj rasObj, uint siteID = 0, bool bLock = false)
        {
            if (bLock)
            {
                CurrentSession.AddLockedBaseGenericObj(rasObj);
            }
            else
            {
                System.Xml.XmlDocument input = new System.Xml.XmlDocument();
                string pBuff = "";
                if (!rasObj.SerializeObject(CurrentSession, false, ref input, ref siteID, ref bLock, ref pBuff))
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, pBuff);

                uint ret = CurrentSession.SetGenTable(((RASBaseGenericListObj)((object)rasObj)).GetDBTableID(), siteID, input, ref rasObj.m_RawData, ref pBuff);
                if (!CurrentSession.IsSuccess(ret))
                    throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_UPDATE, rasObj.GetObjectTableDesc(), pBuff);
            }
        }

        /// <summary>
        /// Sends a test mail to the given addresses and throws with the session's text on failure;
        /// SendRASInvitations handles failure the same way.
        /// </summary>
        internal void SendTestMail(string emails)
        {
            string pBuff = "";            
            uint ret = CurrentSession.SendTestMail(emails, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_SEND_TEST_MAIL, pBuff);
        }

        internal void SendRASInvitations(string recipients)
        {
            string pBuff = "";
            uint ret = CurrentSession.SendRASInvitations(recipients, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASOperationExceptionWithParams((ErrorCode)ret, ResourceName.IDS_FAILED_TO_SEND_RAS_INVITATION_EMAILS, pBuff);
        }
    }
}
