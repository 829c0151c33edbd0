using System;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using System.Xml;
using RASAdminEngine.Core.Interfaces;
using RASSerializeLib;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// This class provide the process helper methods for virtual lists - Added for RASAdmin/PSEngine v6.0 release
    /// </summary>
    public class VirtualListsProcessHelper : ListsProcessHelper
    {
        public VirtualListsProcessHelper(IRemoteSettings session) : base(session) { }

        #region Internal methods used for process methods
        internal override RASBaseObjWithTableId BaseAddListObj(RASBaseObjWithTableId baseObj, uint objSiteId, string objName, InstallFlags installFlags = InstallFlags.None, string arrRDSUsersSIDs = "", string UserName = "", string Password = "")
        {
            uint newId = 0;
            XmlDocument doc = new XmlDocument();
            bool bInstalled = true;
            String err = "";
            RASObject objType = (RASObject)baseObj.GetDBTableID();
            uint objId = OutputModels.RASBase.RASTypeHelper.GetRASObjectAsUInt32(objType);
            string objTypeDesc = baseObj.GetObjectTableDesc();
            // Serialization may update newId, objSiteId and err; a failure stops the add before
            // anything is saved.
            if (!baseObj.SerializeObject(CurrentSession, false, ref doc, ref newId, ref objSiteId, ref bInstalled, ref err))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, err);

            // objSiteId and newId are passed by reference, so the values from serialization go in
            // and may be replaced by the save.
            uint hnewId = CurrentSession.SaveNewListObject(
                objId,              // The object type ID we retrieved from the original xml
                objName,        // Object name (name of the VM for template)
                baseObj.GetDocument<XmlDocument>(),   // Send the new XML we just serialized into
                installFlags,
                arrRDSUsersSIDs,
                UserName,
                Password,
                ref objSiteId,      // Site ID (i.e. 0 for default site)
                ref newId,          // Return: set to newly created list's ID or 0 if none is available
                ref err             // Return: set to an error string, if any
            );
            // A failed save throws with its return value used as the error code.
            if (!CurrentSession.IsSuccess(hnewId))
                throw new RASOperationExceptionWithParams((ErrorCode)hnewId, ResourceName.IDS_FAILED_TO_ADD, objTypeDesc, err);
            // Text in err after a successful save is logged as a warning instead of failing the
            // add.
            if (!String.IsNullOrEmpty(err))
            {
                CurrentSession.Log(err, LogLevel.Warning);
            }

            CurrentSession.Log($"Successfully added {objTypeDesc} with Name:{objName}", LogLevel.Verbose);

            return null;
        }
        #endregion

    }
}
