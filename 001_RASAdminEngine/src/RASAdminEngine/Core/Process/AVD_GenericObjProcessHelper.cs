/*
 * Fetches VM image catalogue data (publishers, offers, SKUs or versions) for a provider through
 * the current session and turns the XML reply into model objects. GetAVDVMImageGenericObj makes
 * the remote call and throws on failure. GetReturnObject picks the XML section for the request
 * type and decides between one object and a list. GetListOfAVDVMImageGenericObjs fills and logs
 * the list.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.VirtualGenericProc;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// A process helper base class for Generic Obj processes like AVD VM Images
    /// </summary>
    /// <seealso cref="CommonProcessHelper" />
    public class AVDGenericObjProcessHelper : CommonProcessHelper
    {
        public AVDGenericObjProcessHelper(IRemoteSettings session) : base(session)
        {

        }

        /// <summary>
        /// The result is typed as object because it can be null, a single T or a List&lt;T&gt;,
        /// depending on what GetReturnObject finds in the reply.
        /// </summary>
        internal object GetAVDVMImageGenericObj<T>(VMImageRequestType requestType, uint providerId, string Location, string Publisher, string Offer, string SKU) where T : RASBaseGenericObj
        {
            XmlDocument xmlDocAllObjects = new XmlDocument();
            string err = "";

            // The site always comes from the session; callers cannot pass another one.
            uint siteId = CurrentSession.GetCurrentSiteId();
            uint returnResult = CurrentSession.GetAVDVMImageGenericObj((uint)requestType, providerId, siteId, Location, Publisher, Offer, SKU, ref xmlDocAllObjects, ref err);

            if (!CurrentSession.IsSuccess(returnResult))
                throw new RASOperationExceptionWithParams((ErrorCode)returnResult, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF,
                    RASObjFactory.GetNewVMImageRequestObj(requestType).GetObjectTableDesc(), err);

            return GetReturnObject<T>(requestType, xmlDocAllObjects);
        }

        private object GetReturnObject<T>(VMImageRequestType requestType, XmlDocument xmlDocAllObjects) where T : RASBaseGenericObj
        {
            // For example, ListOffers selects "RootXML/Offers". Any request type not in the switch
            // adds an empty suffix, so the plain "RootXML" node is used.
            XmlNode xmlNodeAllObjects = xmlDocAllObjects.SelectSingleNode($"RootXML{GetRequestTypeString(requestType)}");

            if (xmlNodeAllObjects == null)
                return null;

            // An "item_0" child marks a list reply; without it the section node itself is read as
            // one object.
            XmlNode xmlNodeIterationItem = xmlNodeAllObjects.SelectSingleNode("item_0");
            if (xmlNodeIterationItem != null)
                return GetListOfAVDVMImageGenericObjs<T>(requestType, ref xmlNodeAllObjects);

            // Activator.CreateInstance needs a public parameterless constructor on T and throws
            // otherwise.
            T objToGet = (T)Activator.CreateInstance(typeof(T)); // get T type

            objToGet.Serialize(true, ref xmlNodeAllObjects);

            return objToGet;
        }

        internal List<T> GetListOfAVDVMImageGenericObjs<T>(VMImageRequestType requestType, ref XmlNode requestXmlNode) where T : RASBaseGenericObj
        {
            List<T> GenericObjects = new List<T>();

            RASSerialize.List(GenericObjects, true, ref requestXmlNode, $"item_0");

            CurrentSession.Log("Successfully retrieved " + GenericObjects.Count +
                " " + RASObjFactory.GetNewVMImageRequestObj(requestType).GetObjectTableDesc() + " Objects");

            return GenericObjects;
        }

        private string GetRequestTypeString(VMImageRequestType requestType)
        {
            var str = "/";

            switch (requestType)
            {
                case VMImageRequestType.ListPublishers:
                    str += "Publishers";
                    break;
                case VMImageRequestType.ListOffers:
                    str += "Offers";
                    break;
                case VMImageRequestType.ListSkus:
                    str += "Skus";
                    break;
                case VMImageRequestType.ListVersions:
                    str += "Versions";
                    break;
                // Returning here instead of breaking skips the leading slash, so the caller's
                // XPath stays "RootXML" rather than "RootXML/".
                default:
                    return "";
            }
            return str;
        }
    }
}
