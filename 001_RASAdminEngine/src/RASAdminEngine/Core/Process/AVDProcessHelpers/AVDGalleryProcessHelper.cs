/*
 * Fetches AVD gallery and gallery image lists for a provider in the session's current site and
 * turns the XML replies into model objects. Each public method calls the session, throws with the
 * returned error code and message on failure, then parses a named node under RootXML through
 * SerializeList. The image method also flattens each image's versions into one entry per version
 * in the requested location.
 */
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.AVD;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.Process.AVDProcessHelpers
{
    public class AVDGalleryProcessHelper : CommonProcessHelper
    {
        public AVDGalleryProcessHelper(IRemoteSettings session)
            : base(session)
        { }

        public List<AVDGallery> GetAVDGalleryList(uint providerId)
        {
            List<AVDGallery> galleryList;
            XmlDocument responseXml = new XmlDocument();
            string err = "";
            uint siteId = this.CurrentSession.GetCurrentSiteId();
            uint errCode = CurrentSession.GetAVDGalleryList(providerId, siteId, ref responseXml, ref err);
            if (!CurrentSession.IsSuccess(errCode))
            {
                // A new AVDGallery is created only to get its table description for the message.
                throw new RASOperationExceptionWithParams((ErrorCode)errCode, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF, new AVDGallery().GetObjectTableDesc(), err);
            }
            galleryList = SerializeList<AVDGallery>(responseXml, "Galleries");
            CurrentSession.Log("Successfully retrieved " + galleryList.Count + " " + new AVDGallery().GetObjectTableDesc() + " Objects", Core.LogLevel.Verbose);
            return galleryList;
        }

        public List<AVDGalleryImage> GetAVDGalleryImageList(uint providerId, string name, string resourceGroup, string location)
        {
            List<AVDGalleryImage> imagesWithoutUpdates;
            XmlDocument responseXml = new XmlDocument();
            string err = "";
            uint siteId = this.CurrentSession.GetCurrentSiteId();
            // The location argument is not sent to the session; it only filters versions below.
            uint errCode = CurrentSession.GetAVDGalleryImageList(providerId, siteId, name, resourceGroup, ref responseXml, ref err);
            if (!CurrentSession.IsSuccess(errCode))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)errCode, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF, new AVDGalleryImage().GetObjectTableDesc(), err);
            }
            List<AVDGalleryImage> imageList = SerializeList<AVDGalleryImage>(responseXml, "GalleryImages");
            imagesWithoutUpdates = new List<AVDGalleryImage>();
            // Each version whose Location equals location exactly, with case counted, yields its
            // own entry. The entry takes the image's name and publisher and that version's number
            // and AzureId. For example, an image with version 1.0 in A and 2.0 in B, asked for A,
            // gives one entry. Images with no matching version are left out.
            foreach(AVDGalleryImage image in imageList)
            {
                foreach (AVDImageVersion version in image.m_Versions)
                {
                    if (version.Location == location)
                    {
                        AVDGalleryImage imageWithoutUpdates = new AVDGalleryImage
                        {
                            Image = image.Image,
                            Publisher = image.Publisher,
                            Version = version.Version,
                            AzureId = version.AzureId
                        };
                        imagesWithoutUpdates.Add(imageWithoutUpdates);
                    }
                }
            }
            CurrentSession.Log("Successfully retrieved " + imagesWithoutUpdates.Count + " " + new AVDGalleryImage().GetObjectTableDesc() + " Objects", Core.LogLevel.Verbose);
            return imagesWithoutUpdates;
        }

        private List<T> SerializeList<T>(XmlDocument xmlDocAllObjects, string nodeName) where T : RASBaseGenericObj
        {
            List<T> itemsList = new List<T>();
            XmlNode xCurNode = xmlDocAllObjects.SelectSingleNode("RootXML/" + nodeName);
            // Made only to get the description for the not-found error. Activator needs T to have
            // a public parameterless constructor.
            T item = (T)Activator.CreateInstance(typeof(T));
            if (xCurNode == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_GALLARY_OR_IMAGE_FOUND, item.GetObjectTableDesc());

            // Items are read from item_0 beneath the node. A missing node has already thrown
            // ObjectNotFound above rather than giving an empty list.
            RASSerialize.List(itemsList, true, ref xCurNode, "item_0");
            return itemsList;

        }
    }
}
