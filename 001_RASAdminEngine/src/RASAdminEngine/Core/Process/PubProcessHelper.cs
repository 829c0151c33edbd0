/*
 * Wraps the remote session's published-item calls and turns each failing result code into a RAS
 * exception. Single-object reads, adds and duplicates all follow one path. The server returns XML
 * with a RootXML root. RASObjFactory builds a PubItem from it. SerializePubObject then fills the
 * item, and it is called with true after XML arrives from the server and with false to build XML
 * that is sent back. Reads consult the session's cached or locked objects first, and locked reads
 * register the result there. The static pair converts between the DesktopSize enum and a
 * PubDesktop's width, height and UseAvailableArea flag.
 */
namespace RASAdminEngine.Core.Process
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.Interfaces;
    using RASAdminEngine.Core.OutputModels;

    /// <summary>
    /// Provides functionality to Add, Delete, Set, Get, Duplicate and Move objects of type PubObj.
    /// </summary>
    public class PubProcessHelper : GenericProcessHelper
    {
        /// <summary>
        /// Initializes a new instance of the PubProcessHelper class.
        /// </summary>
        /// <param name="session"> Session object for remote server </param>
        public PubProcessHelper(IRemoteSettings session)
            : base(session)
        {
        }

        #region Internal methods corresponding to COM wrappers

        /// <summary>
        /// Public Method to Add PubObj.
        /// </summary>
        /// <param name="inputModel">Parent InputModel.</param>
        /// <param name="objType">PubObject type.</param>
        /// <param name="Name">Name of Pub object.</param>
        /// <param name="Parent">Parent Id.</param>
        /// <param name="Previous">PreviousId.</param>
        /// <param name="SiteId">SiteId.</param>
        /// <returns>Coresponding pub item</returns>
        internal PubItem AddPubObj(IInputModel inputModel, RASPubObject objType, string Name, uint Parent, uint Previous, uint SiteId)
        {
            // newPubObjId and bModified are passed by reference through every serialization and
            // server call below, so each step sees the values left by the one before.
            uint newPubObjId = 0;
            bool bModified = true;
            System.Xml.XmlDocument cPubObjXml;
            cPubObjXml = new System.Xml.XmlDocument();

            // Get new Pub Obj from RAS Server
            uint dwResult = this.CurrentSession.GetNewPubObj((uint)objType, Name, SiteId, ref cPubObjXml);
            // A failed template request stops here, before any object is built or anything is
            // created on the server.
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                throw new RASOperationException((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_CREATE_NEW_PUB_ITEM);
            }

            // Only the RootXML node is given to the factory; it uses that node to decide which
            // concrete PubItem subclass to build, and the result is cast to PubItem.
            System.Xml.XmlNode pubObjNode = cPubObjXml.SelectSingleNode("RootXML");
            PubItem newPubObj =  (PubItem)RASObjFactory.GetNewObject(RASObject.PubGlobal, new XMLIdentifierExtractor(pubObjNode));

            string sErrMsg = string.Empty;
            // Site defaults are read once and reused by all three serialization passes, so the
            // template, the outgoing XML and the server's reply are all interpreted against the
            // same defaults.
            PubDefaultSettings defaultSettings = PubItem.GetPubDefaultSettings(this.CurrentSession, SiteId);

            // Serialize Pub Obj Properties
            if (!newPubObj.SerializePubObject(this.CurrentSession, true, ref cPubObjXml, ref newPubObjId, ref SiteId, ref bModified, ref sErrMsg, defaultSettings, false))
            {
                // Reaching this point means the server's template XML could not be loaded into the
                // new object; sErrMsg carries the serializer's message.
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, sErrMsg);
            }

            // Parent and Previous are set after the template load, so values from the template
            // cannot overwrite them.
            newPubObj.ParentId = Parent;
            newPubObj.PreviousId = Previous;
            
            // Set the last version of the object properties before serializing
            inputModel.UpdateObject(newPubObj);

            // Serialize Pub Obj Properties
            if (!newPubObj.SerializePubObject(this.CurrentSession, false, ref cPubObjXml, ref newPubObjId, ref SiteId, ref bModified, ref sErrMsg, defaultSettings, true))
            {
                // This second pass writes the object, now carrying the caller's values from
                // inputModel, back into cPubObjXml, which is the document sent to CreatePubObj.
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, sErrMsg);
            }

            // The id is reset so that the value used afterwards is the one CreatePubObj writes
            // back, not anything left by serialization; newPubObjXml receives the server's copy of
            // the created object.
            newPubObjId = 0;
            System.Xml.XmlDocument newPubObjXml = new System.Xml.XmlDocument();

            // Create new pub on the server
            dwResult = this.CurrentSession.CreatePubObj((uint)objType, Name, Parent, newPubObj.IconId, newPubObj.HDIconId, SiteId, cPubObjXml, ref Previous, ref newPubObjId, ref newPubObjXml, ref sErrMsg);
            // Previous is passed by reference, so the server may change it. On failure the message
            // names the object's table description along with the server's error text.
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_CREATE, newPubObj.GetObjectTableDesc(), sErrMsg);
            }

            // Serialize Pub Obj Properties
            if (!newPubObj.SerializePubObject(this.CurrentSession, true, ref newPubObjXml, ref newPubObjId, ref SiteId, ref bModified, ref sErrMsg, defaultSettings, false))
            {
                // Loading the server's reply refreshes newPubObj with the created state before
                // logging.
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, sErrMsg);
            }

            this.CurrentSession.Log("Successfully added " + newPubObj.GetObjectTableDesc() + " with ID:" + newPubObjId, LogLevel.Verbose);
            // The method returns whatever GetPubObjByID returns for the new id, and that call
            // checks the session cache before it goes to the server.
            return this.GetPubObjByID(newPubObjId, objType, SiteId);
        }

        /// <summary>
        /// Public Method to Delete PubObj.
        /// </summary>
        /// <param name="pubObj">Output object of the pub type to be deleted</param>
        internal void DelPubObj(PubItem pubObj)
        {
            // Removal uses only the object's Id; Name and the table description are used only in
            // the error and log text.
            string errorMessage = string.Empty;
            uint dwResult = this.CurrentSession.RemovePubObj(pubObj.Id, ref errorMessage);
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                // The failing result code becomes the exception's ErrorCode, and the server's
                // message is passed as a parameter.
                throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_REMOVE, pubObj.GetObjectTableDesc(), errorMessage);
            }

            this.CurrentSession.Log("Successfully removed " + pubObj.GetObjectTableDesc() + " : " + pubObj.Name, LogLevel.Verbose);
        }

        /// <summary>
        /// Public Method to Get PubObjIcon.
        /// </summary>
        /// <param name="pubObjID">Id of the pub object</param>
        /// <param name="format">Icon format</param>
        /// <param name="iconSize">Icon size</param>
        /// <param name="dirPath">Directory path</param>
        /// <returns>Name of the pub object icon file</returns>
        internal string GetPubObjIcon(uint pubObjID, IconFormat format, IconSizes iconSize, string dirPath)
        {
            // Only IconFormat.PNG gets ".png"; every other format is given the ".ico" extension.
            string extension = (format == IconFormat.PNG) ? ".png" : ".ico";
            string sErrorMessage = string.Empty;
            string icoName = string.Empty;

            // Id 0 is rejected before any server call. The exception reuses
            // ErrorCode.RemoteSett_GetObj, and sErrorMessage is still empty at this point.
            if (pubObjID == 0)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.RemoteSett_GetObj, ResourceName.IDS_FAILED_TO_RETRIEVE_ICON, pubObjID, sErrorMessage);
            }

            // The server writes the icon into dirPath and sets icoName, which is what the method
            // returns.
            uint dwResult = this.CurrentSession.GetPubObjIcon(pubObjID, (uint)format, (uint)iconSize, dirPath, extension, ref icoName, ref sErrorMessage);
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_RETRIEVE_ICON_FOR_PUB_ITEM, pubObjID, sErrorMessage);
            }

            this.CurrentSession.Log("Successfully retrieved icon for pub item " + pubObjID, LogLevel.Verbose);
            return icoName;
        }

        /// <summary>
        /// Public Method to Get Pub Object by Id.
        /// </summary>
        /// <param name="Id">Id of the pub item</param>
        /// <param name="objType">Pub object type</param>
        /// <param name="SiteId">SiteId</param>
        /// <param name="bLock">lock flag</param>
        /// <param name="bForUpdate">for update flag</param>
        /// <returns>New pub item found no the server</returns>
        internal PubItem GetPubObjByID(uint Id, RASPubObject objType, uint SiteId, bool bLock = false, bool bForUpdate = false)
        {
            // Check if  the object was cached before
            PubItem newPubObj = (PubItem)this.InitialiseOrGetCachedObj(bLock, RASObject.PubGlobal, Id);
            // A non-null result from the cache lookup is returned at once, with no server call,
            // and bForUpdate has no effect on that path.
            if (newPubObj != null)
            {
                return newPubObj;
            }

            // Object was not found in the local cache, try getting it from the server
            System.Xml.XmlDocument cPubObjXml = new System.Xml.XmlDocument();
            string sErrMsg = string.Empty;

            // Everything from the server call onward runs inside the try, so a failure at any step
            // can release a lock requested through bLock.
            try
            {
                // Get the Pub Obj
                uint dwResult = this.CurrentSession.GetPubObjByID(Id, objType, SiteId, bLock, ref cPubObjXml, ref sErrMsg);
                // The server reports failure through the result code, not through an exception;
                // this turns it into a RASOperationExceptionWithParams that the first catch
                // rethrows unchanged.
                if (!this.CurrentSession.IsSuccess(dwResult))
                {
                    throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_RETRIEVE_PUBLISHED_ITEM_WITH_ID, Id, sErrMsg);
                }

                // Serialization receives bLock by reference in place of the modified flag that
                // AddPubObj passes.
                System.Xml.XmlNode pubObjNode = cPubObjXml.SelectSingleNode("RootXML");
                newPubObj = (PubItem)RASObjFactory.GetNewObject(RASObject.PubGlobal, new XMLIdentifierExtractor(pubObjNode));

                PubDefaultSettings defaultSettings = PubItem.GetPubDefaultSettings(this.CurrentSession, SiteId);

                // Serialize Pub Obj Properties
                if (!newPubObj.SerializePubObject(this.CurrentSession, true, ref cPubObjXml, ref Id, ref SiteId, ref bLock, ref sErrMsg, defaultSettings, false))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, sErrMsg);
                }

                // Log success and return new object
                this.CurrentSession.Log("Successfully retrieved published Item Id:" + Id, LogLevel.Verbose);

                // Update locked/cached object
                if (bLock && !bForUpdate)
                {
                    // The object is registered as locked only when a lock was taken and the caller
                    // is not reading it for an update.
                    this.CurrentSession.AddLockedBaseObj(newPubObj);
                }

                // Return the object
                return newPubObj;
            }
            catch (RASException)
            {
                // RAS exceptions keep their type and original stack through the bare throw, after
                // any lock taken by this call has been released.
                if (bLock)
                {
                    this.UnlockObj(newPubObj);
                }

                throw;
            }
            catch (System.Exception ex)
            {
                // Any other exception, such as an XML or cast failure, also releases the lock, but
                // it is rethrown wrapped as AdminEngine_InvalidResult with the original as its
                // inner exception.
                if (bLock)
                {
                    this.UnlockObj(newPubObj);
                }

                throw new RASException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_INVALID_RESULT, ex);
            }
        }

        /// <summary>
        /// Public Method to Get the List of Pub Objects.
        /// </summary>
        /// <param name="parentId">Parent folder id</param>
        /// <param name="name">SearchString - possibly containing '*' widecards</param>
        /// <param name="pubType">PubObjectType</param>
        /// <param name="SiteId">SiteId</param>
        /// <param name="bLock">lock flag</param>
        /// <returns>List of PubItem objects</returns>
        internal List<PubItem> GetListOfPubObj(uint parentId, string name, RASPubObject pubType, uint SiteId, bool bLock)
        {
            // The server filters by parent folder and name, and the name may contain '*'
            // wildcards; the whole result arrives as one XML document.
            System.Xml.XmlDocument cPubObjXml = new System.Xml.XmlDocument();
            string sErrMsg = string.Empty;
            uint dwResult = this.CurrentSession.GetListOfPubObj(parentId, name, pubType, SiteId, bLock, ref cPubObjXml, ref sErrMsg);
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF_PUBLISHED_ITEMS, sErrMsg);
            }

            List<PubItem> newPubObjsLst = new List<PubItem>();
            System.Xml.XmlNode objTypeXml = cPubObjXml.SelectSingleNode("RootXML");
            // Entries are numbered from 1, and the counter is formatted to four digits.
            int nCount = 1;

            PubDefaultSettings defaultSettings = PubItem.GetPubDefaultSettings(this.CurrentSession, SiteId);

            while (true)
            {
                // With nCount at 1 the node name is "PubObj0001", and the post-increment moves the
                // counter to 2. The loop stops at the first missing number, so entries after a gap
                // in the numbering are never read.
                string sCurrentXml = "PubObj" + (nCount++).ToString("0000", CultureInfo.CurrentCulture);
                System.Xml.XmlNode nodeNext = objTypeXml.SelectSingleNode(sCurrentXml);
                if (nodeNext == null)
                {
                    break;
                }

                // Prepare Obj Data Stream
                System.Xml.XmlNode pubObjIdNode = nodeNext.SelectSingleNode("ID");
                // The id is parsed before the type check. A non-numeric or missing ID node throws
                // from here, not from serialization.
                uint dwPubObjId = uint.Parse(pubObjIdNode.InnerText, CultureInfo.CurrentCulture);

                System.Xml.XmlDocument cUserObjXmlPartial = new System.Xml.XmlDocument();
                // Each entry's inner XML is rewrapped under a RootXML root, so SerializePubObject
                // sees the same shape as the single-object calls.
                cUserObjXmlPartial.LoadXml("<RootXML>" + nodeNext.InnerXml + "</RootXML>");

                // Create Actual Pub Item Object
                PubItem newPubObj = (PubItem)RASObjFactory.GetNewObject(RASObject.PubGlobal, new XMLIdentifierExtractor(nodeNext));
                // A pubType of 0 keeps every type. Otherwise only items whose factory-determined
                // Type matches pubType are kept, and skipped items are never serialized.
                if ((pubType != 0) && (pubType != newPubObj.Type))
                {
                    continue;
                }

                // One failing entry aborts the whole list and discards the items already
                // collected.
                if (!newPubObj.SerializePubObject(this.CurrentSession, true, ref cUserObjXmlPartial, ref dwPubObjId, ref SiteId, ref bLock, ref sErrMsg, defaultSettings, false))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, sErrMsg);
                }

                newPubObjsLst.Add(newPubObj);
            }

            // The logged count covers only the items that passed the type filter.
            this.CurrentSession.Log("Successfully retrieved " + newPubObjsLst.Count + " Published Items Objects", LogLevel.Verbose);
            return newPubObjsLst;
        }

        /// <summary>
        /// Public Method to Set PubItem or locked PubObj.
        /// </summary>
        /// <param name="pubObj">Output object of the pub type</param>
        /// <param name="bLock">lock flag</param>
        internal void SetPubObj(PubItem pubObj, bool bLock = false)
        {
            // Check if object is null
            if (pubObj == null)
            {
                // A null object is rejected before bLock is looked at, so neither path receives
                // null.
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            // If publishing object cache again and save on unlock otherwise update the object
            if (bLock)
            {
                // The locked path makes no server call; the object is only registered with the
                // session.
                this.CurrentSession.AddLockedBaseObj(pubObj);
            }
            else
            {
                System.Xml.XmlDocument cPubObjXml = new System.Xml.XmlDocument();
                string sErrMsg = string.Empty;
                // dwReserved and dwSiteId start at 0 and are passed by reference to serialization,
                // which may set them; the values it leaves are the ones sent to SetPubObj.
                uint dwReserved = 0;
                uint dwSiteId = 0;

                // Defaults are null here, unlike the add and read paths, which pass the site's
                // PubDefaultSettings.
                if (!pubObj.SerializePubObject(this.CurrentSession, false, ref cPubObjXml, ref dwReserved, ref dwSiteId, ref bLock, ref sErrMsg, null, false))
                {
                    throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, sErrMsg);
                }

                // Type, Name and both icon ids are sent as separate arguments alongside the XML.
                uint dwResult = this.CurrentSession.SetPubObj(dwReserved, dwSiteId, (uint)pubObj.Type, pubObj.Name, pubObj.IconId, pubObj.HDIconId, cPubObjXml, ref sErrMsg);
                if (!this.CurrentSession.IsSuccess(dwResult))
                {
                    throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_UPDATE, pubObj.GetObjectTableDesc(), sErrMsg);
                }
            }
        }

        /// <summary>
        /// Public Method to Create Icon.
        /// </summary>
        /// <param name="szFilePath">Path of the iconfile</param>
        /// <param name="dwIconIndex">Index of the icon</param>
        /// <param name="dwIconID">Icon id</param>
        /// <param name="dwHDIconID">HD Icon id</param>
        /// <param name="failOnError">Flag whether to fail on error</param>
        /// <returns>True if success</returns>
        internal bool CreateIcon(string szFilePath, uint dwIconIndex, ref uint dwIconID, ref uint dwHDIconID, bool failOnError = true)
        {
            // dwIconID and dwHDIconID are filled by the server through the reference parameters
            // and are meaningful only when the method returns true.
            string sErrMsg = string.Empty;

            uint dwResult = this.CurrentSession.CreateIcon(szFilePath, dwIconIndex, ref dwIconID, ref dwHDIconID, ref sErrMsg);
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                // When failOnError is false, a failure is reported only by the false return value,
                // and sErrMsg is dropped.
                if (failOnError)
                {
                    throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_SET_ICON, szFilePath, sErrMsg);
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Public Method to Duplicate PubObj.
        /// </summary>
        /// <param name="Id">Pub object id</param>
        /// <param name="parentId">Parent folder id</param>
        /// <param name="previousId">Previous object in the hierarchy</param>
        /// <returns>New pub item</returns>
        internal RASListObj DuplicatePubObj(uint Id, uint parentId, uint previousId)
        {
            // The server performs the copy. It returns the new id and the copy's XML, which are
            // then loaded into a fresh object exactly as in GetPubObjByID.
            string sErrMsg = string.Empty;
            System.Xml.XmlDocument cNewPubObjXml = new System.Xml.XmlDocument();
            uint dwNewPubObjId = 0;
            uint dwSiteId = 0;
            bool bLocked = false;
            uint dwResult = this.CurrentSession.DuplicatePubObj(Id, parentId, previousId, ref dwNewPubObjId, ref cNewPubObjXml, ref sErrMsg);
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_DUPLICATE_PUBLISHED_ITEM, sErrMsg);
            }

            // Site id 0 and null defaults are used for this load, and the object is not registered
            // with the session cache.
            System.Xml.XmlNode pubObjNode = cNewPubObjXml.SelectSingleNode("RootXML");
            PubItem newPubObj = (PubItem)RASObjFactory.GetNewObject(RASObject.PubGlobal, new XMLIdentifierExtractor(pubObjNode));

            // Serialize Pub Obj Properties
            if (!newPubObj.SerializePubObject(this.CurrentSession, true, ref cNewPubObjXml, ref dwNewPubObjId, ref dwSiteId, ref bLocked, ref sErrMsg, null, false))
            {
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, sErrMsg);
            }

            // Log success and return new object
            this.CurrentSession.Log("Successfully duplicated " + newPubObj.GetObjectTableDesc() + " with ID:" + dwNewPubObjId, LogLevel.Verbose);
            // The PubItem is returned through its RASListObj base type.
            return newPubObj;
        }

        /// <summary>
        /// Public Method to Sort PubObjs.
        /// </summary>
        /// <param name="Id">Pub folder id</param>
        internal void SortPubObj(uint Id)
        {
            // The whole sort is done by the server for the folder with this Id.
            string sErrMsg = string.Empty;
            uint dwResult = this.CurrentSession.SortPubObj(Id, ref sErrMsg);
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_SORT_PUBLISHED_ITEMS_IN_FOLDER, sErrMsg);
            }

            // Id 0 is logged as "root", which matches how the log treats the top-level folder.
            this.CurrentSession.Log("Successfully sorted published items in folder: " + ((Id == 0) ? "root" : Id.ToString(CultureInfo.CurrentCulture)), LogLevel.Verbose);
        }

        /// <summary>
        /// Public Method to Move PubObj.
        /// </summary>
        /// <param name="Id">Id of the object to be moved</param>
        /// <param name="parentId">Target folder id</param>
        /// <param name="previousId">Previous id to be set for the moved object</param>
        internal void MovePubObj(uint Id, uint parentId, uint previousId)
        {
            // The server applies the move, placing the item under parentId after previousId;
            // nothing is cached or returned.
            string sErrMsg = string.Empty;
            uint dwResult = this.CurrentSession.MovePubObj(Id, parentId, previousId, ref sErrMsg);
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_MOVE_PUBLISHED_ITEMS, sErrMsg);
            }

            this.CurrentSession.Log("Successfully moved published item with ID:" + Id, LogLevel.Verbose);
        }

        /// <summary>
        /// Public Method to Create Icon From Data.
        /// </summary>
        /// <param name="iconData">Base64 encoded icon data</param>
        /// <param name="iconSize">Icon size</param>
        /// <param name="iconDimensions">Icon dimensions</param>
        /// <param name="hdIconType">Hd Icon type flag</param>
        /// <returns> IconId</returns>
        internal uint CreateIconFromData(string iconData, uint iconSize, uint iconDimensions, bool hdIconType)
        {
            // iconData is passed to the server unchanged together with its size and dimensions,
            // and the id the server assigns is returned.
            string sErrMsg = string.Empty;
            uint iconId = 0;
            uint dwResult = this.CurrentSession.CreateIconFromData(iconData, iconSize, iconDimensions, hdIconType, ref iconId, ref sErrMsg);
            if (!this.CurrentSession.IsSuccess(dwResult))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)dwResult, ResourceName.IDS_FAILED_TO_CREATE_ICON, sErrMsg);
            }

            this.CurrentSession.Log("Successfully created Icon with ID:" + iconId, LogLevel.Verbose);
            return iconId;
        }
        #endregion

        #region Internal Static methods
        /// <summary>
        /// Public Method to TranslateDesktopSize.
        /// </summary>
        /// <param name="size">DesktopSize option</param>
        /// <param name="dwWidth">DesktopSize width</param>
        /// <param name="dwHeight">DesktopSize height</param>
        /// <param name="pubObj">Pub object for which the desktop size translation should be performed</param>
        /// <returns>True if success</returns>
        internal static bool TranslateFromDesktopSize(DesktopSize size, uint dwWidth, uint dwHeight, PubItem pubObj)
        {
            // The cast throws InvalidCastException if pubObj is not a PubDesktop, so this is only
            // for desktop items.
            PubDesktop pubDesktop = (PubDesktop)pubObj;

            // Ensure all the Desktop settings are assigned have a valid value for requested resolution.
            switch (size)
            {
                // UseAvailableArea and FullScreen both store 0 x 0, and the flag alone tells them
                // apart; TranslateToDesktopSize depends on that pairing to map back.
                case DesktopSize.UseAvailableArea:
                    pubDesktop.UseAvailableArea = true;
                    pubDesktop.Width = 0;
                    pubDesktop.Height = 0;
                    break;

                case DesktopSize.FullScreen:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 0;
                    pubDesktop.Height = 0;
                    break;

                // Every fixed size clears UseAvailableArea and stores its exact pixel pair; for
                // example W1366xH768 stores Width 1366 and Height 768.
                case DesktopSize.W1024xH576:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1024;
                    pubDesktop.Height = 576;
                    break;

                case DesktopSize.W1024xH768:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1024;
                    pubDesktop.Height = 768;
                    break;

                case DesktopSize.W1152xH864:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1152;
                    pubDesktop.Height = 864;
                    break;

                case DesktopSize.W1280xH1024:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1280;
                    pubDesktop.Height = 1024;
                    break;

                case DesktopSize.W1280xH720:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1280;
                    pubDesktop.Height = 720;
                    break;

                case DesktopSize.W1280xH768:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1280;
                    pubDesktop.Height = 768;
                    break;

                case DesktopSize.W1280xH800:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1280;
                    pubDesktop.Height = 800;
                    break;

                case DesktopSize.W1280xH960:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1280;
                    pubDesktop.Height = 960;
                    break;

                case DesktopSize.W1360xH768:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1360;
                    pubDesktop.Height = 768;
                    break;

                case DesktopSize.W1366xH768:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1366;
                    pubDesktop.Height = 768;
                    break;

                case DesktopSize.W1400xH1050:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1400;
                    pubDesktop.Height = 1050;
                    break;

                case DesktopSize.W1440xH900:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1440;
                    pubDesktop.Height = 900;
                    break;

                case DesktopSize.W1600xH1024:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1600;
                    pubDesktop.Height = 1024;
                    break;

                case DesktopSize.W1600xH1200:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1600;
                    pubDesktop.Height = 1200;
                    break;

                case DesktopSize.W1600xH900:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1600;
                    pubDesktop.Height = 900;
                    break;

                case DesktopSize.W1680xH1050:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1680;
                    pubDesktop.Height = 1050;
                    break;

                case DesktopSize.W1920xH1080:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1920;
                    pubDesktop.Height = 1080;
                    break;

                case DesktopSize.W1920xH1200:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1920;
                    pubDesktop.Height = 1200;
                    break;

                case DesktopSize.W1920xH1440:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 1920;
                    pubDesktop.Height = 1440;
                    break;

                case DesktopSize.W2048xH1152:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 2048;
                    pubDesktop.Height = 1152;
                    break;

                case DesktopSize.W640xH480:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 640;
                    pubDesktop.Height = 480;
                    break;

                case DesktopSize.W800xH600:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 800;
                    pubDesktop.Height = 600;
                    break;

                case DesktopSize.W854xH480:
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = 854;
                    pubDesktop.Height = 480;
                    break;

                case DesktopSize.Custom:
                    // Ensure that a custom width / height is assigned.
                    if (dwWidth == 0)
                    {
                        // Custom requires both dimensions to be non-zero. Width is checked first,
                        // and both checks throw AdminEngine_InvalidArgument.
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_CUSTOM_HEIGHT_NOT_SET);
                    }
                    else if (dwHeight == 0)
                    {
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_CUSTOM_HEIGHT_NOT_SET);
                    }

                    // A Custom size equal to a listed one, such as 1920 x 1080, is stored the same
                    // way, and TranslateToDesktopSize later reports it as W1920xH1080, not Custom.
                    pubDesktop.UseAvailableArea = false;
                    pubDesktop.Width = dwWidth;
                    pubDesktop.Height = dwHeight;
                    break;

                default:
                    // Enum values without a case, including out-of-range casts, are rejected
                    // without changing the object.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_CHOSEN_HOST_SIZE_IS_INVALID);
            }

            // The method either returns true or throws; it never returns false.
            return true;
        }

        /// <summary>
        /// Public Method to TranslateDesktopSize.
        /// </summary>
        /// <param name="Width">DesktopSize width</param>
        /// <param name="Height">DesktopSize height</param>
        /// <param name="UseAvailableArea">Use available area flag</param>
        /// <returns>converted to desktopsize type</returns>
        internal static DesktopSize TranslateToDesktopSize(uint Width, uint Height, bool UseAvailableArea)
        {
            // 0 x 0 is the only case where UseAvailableArea matters: (0, 0, true) gives
            // UseAvailableArea and (0, 0, false) gives FullScreen. For every other size the flag
            // is ignored.
            if ((Width == 0) && (Height == 0))
            {
                if (UseAvailableArea)
                {
                    return DesktopSize.UseAvailableArea;
                }
                else
                {
                    return DesktopSize.FullScreen;
                }
            }
            else if ((Width == 1024) && (Height == 576))
            {
                return DesktopSize.W1024xH576;
            }
            else if ((Width == 1024) && (Height == 768))
            {
                return DesktopSize.W1024xH768;
            }
            else if ((Width == 1152) && (Height == 864))
            {
                return DesktopSize.W1152xH864;
            }
            else if ((Width == 1280) && (Height == 1024))
            {
                return DesktopSize.W1280xH1024;
            }
            else if ((Width == 1280) && (Height == 720))
            {
                return DesktopSize.W1280xH720;
            }
            else if ((Width == 1280) && (Height == 768))
            {
                return DesktopSize.W1280xH768;
            }
            else if ((Width == 1280) && (Height == 800))
            {
                return DesktopSize.W1280xH800;
            }
            else if ((Width == 1280) && (Height == 960))
            {
                return DesktopSize.W1280xH960;
            }
            else if ((Width == 1360) && (Height == 768))
            {
                return DesktopSize.W1360xH768;
            }
            else if ((Width == 1366) && (Height == 768))
            {
                return DesktopSize.W1366xH768;
            }
            else if ((Width == 1400) && (Height == 1050))
            {
                return DesktopSize.W1400xH1050;
            }
            else if ((Width == 1440) && (Height == 900))
            {
                return DesktopSize.W1440xH900;
            }
            else if ((Width == 1600) && (Height == 1024))
            {
                return DesktopSize.W1600xH1024;
            }
            else if ((Width == 1600) && (Height == 1200))
            {
                return DesktopSize.W1600xH1200;
            }
            else if ((Width == 1600) && (Height == 900))
            {
                return DesktopSize.W1600xH900;
            }
            else if ((Width == 1680) && (Height == 1050))
            {
                return DesktopSize.W1680xH1050;
            }
            else if ((Width == 1920) && (Height == 1080))
            {
                return DesktopSize.W1920xH1080;
            }
            else if ((Width == 1920) && (Height == 1200))
            {
                return DesktopSize.W1920xH1200;
            }
            else if ((Width == 1920) && (Height == 1440))
            {
                return DesktopSize.W1920xH1440;
            }
            else if ((Width == 2048) && (Height == 1152))
            {
                return DesktopSize.W2048xH1152;
            }
            else if ((Width == 640) && (Height == 480))
            {
                return DesktopSize.W640xH480;
            }
            else if ((Width == 800) && (Height == 600))
            {
                return DesktopSize.W800xH600;
            }
            else if ((Width == 854) && (Height == 480))
            {
                return DesktopSize.W854xH480;
            }

            // Any pair not listed falls through to Custom, including pairs with a single zero; for
            // example (0, 768) gives Custom.
            return DesktopSize.Custom;
        }
        #endregion

        /// <summary>Retrieves the calculated effective access rules for a User in a Publishing Server.</summary>
        /// <param name="siteId">Site id parameter for the function.</param>
        /// <param name="username">Username parameter for the function.</param>
        /// <param name="deviceName">Device Name parameter for the external IP to Host client.</param>
        /// <param name="deviceOS">Device OS parameter for the external IP to Host client.</param>
        /// <param name="privateIP">Private IP parameter for the function.</param>
        /// <param name="publicIP">Public IP parameter for the function.</param>
        /// <param name="hardwareId">Hardware Id parameter for the function.</param>
        /// <param name="gatewayIP">Gateway IP parameter for the function.</param>
        /// <param name="themeId">Theme Id parameter for the function.</param>
        /// <returns>Returns the calculated effective access rules for a User in a Publishing Server.</returns>
        internal List<uint> PubEffectiveAccess(uint siteId, string username, string deviceName, uint deviceOS, string privateIP, string publicIP, string hardwareId, string gatewayIP, uint themeId)
        {
            // The server returns matching item ids as one ';'-separated string, together with a
            // warnings string.
            string itemIds = string.Empty;
            string warnings = string.Empty;
            uint result = this.CurrentSession.PubEffectiveAccess(siteId, username, deviceName, deviceOS, privateIP, publicIP, hardwareId, gatewayIP, themeId, ref itemIds, ref warnings);
            if (!this.CurrentSession.IsSuccess(result))
            {
                // On failure the warnings text is used as the exception's message parameter,
                // alongside the username.
                throw new RASOperationExceptionWithParams((ErrorCode)result, ResourceName.IDS_FAILED_TO_RETRIEVE_PUB_EFFECTIVE_ACCESS, username, warnings);
            }

            // Warnings do not stop a successful call; they are logged at Warning level before the
            // result is parsed.
            if (!string.IsNullOrEmpty(warnings))
            {
                this.CurrentSession.Log(warnings, LogLevel.Warning);
            }

            this.CurrentSession.Log("Successfully retrieved Publishing Effective Access for user: " + username, LogLevel.Verbose);

            // An empty or null id string gives an empty list, not an error.
            if (string.IsNullOrEmpty(itemIds))
            {
                return new List<uint>();
            }

            // For example, "3;7;12" becomes [3, 7, 12]. Each segment must parse as a uint,
            // otherwise uint.Parse throws.
            return itemIds.Split(';').Select(uint.Parse).ToList();
        }
    }
}
