/*
 * Session-backed list, create, rename, delete and download of theme custom images. Every failure
 * throws RASSerializationException with AdminEngine_InvalidResult, whatever code the session
 * returned, and carries the session's error text.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Themes;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.Process
{
    public class ThemeProcessHelper : CommonProcessHelper
    {
        #region Constructors
        public ThemeProcessHelper(IRemoteSettings session) : base(session) { }
        #endregion

        #region Themes
        /// <summary>
        /// Bulk-serializes the children of RootXML into a new list, using the item_0000 name
        /// pattern. Only the site id scopes the query.
        /// </summary>
        internal List<ThemeCustomImage> GetThemeCustomImage(uint siteId)
        {
            XmlDocument xmlDocument = new XmlDocument();
            string err = "";
            uint retVal = CurrentSession.GetThemeCustomImage(siteId, ref xmlDocument, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, err);

            XmlNode rootXMLNode = xmlDocument.SelectSingleNode("RootXML");
            List<ThemeCustomImage> mThemeCustomImages = new List<ThemeCustomImage>();

            RASSerialize.List((IList)mThemeCustomImages, true, ref rootXMLNode, "item_0000", 0, false);

            return mThemeCustomImages;
        }

        /// <summary>
        /// Creates an image from the file at filePath. The format enum is sent as its underlying
        /// uint.
        /// </summary>
        internal void CreateThemeCustomImage(string name, ImageFormatType format, uint siteId, string filePath)
        {

            string err = "";
            uint retVal = CurrentSession.CreateThemeCustomImage(name, (uint)format, siteId, filePath, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, err);
        }

        internal void RenameThemeCustomImageName(uint id, string newName)
        {

            string err = "";

            uint retVal = CurrentSession.RenameThemeCustomImageName(id, newName, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, err);
        }

        internal void DeleteThemeCustomImage(uint id)
        {

            string err = "";

            uint retVal = CurrentSession.DeleteThemeCustomImage(id, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, err);
        }

        /// <summary>
        /// The session saves the image under dirPath and reports the resulting path. That single
        /// path is returned wrapped in a RASFiles collection.
        /// </summary>
        internal RASFiles GetThemeCustomImageFile(uint id, string dirPath)
        {
            string err = "";
            string filePath = "";
            uint retVal = CurrentSession.GetThemeCustomImageFile(id, dirPath, ref filePath, ref err);

            if (!CurrentSession.IsSuccess(retVal))
                throw new RASSerializationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_MESSAGE, err);

            RASFiles files = new RASFiles();
            files.Add(filePath);
            return files;
        }
        #endregion
    }
}
