/*
 * Fetches lists of vCenter datastores from the remote session, either by provider ID or by
 * template ID and template type, always scoped to the session's current site. Each method passes
 * an empty XmlDocument and error string by reference, and turns a failed return code into a
 * RASOperationExceptionWithParams that carries the server's error text. On success it fills a
 * VCenterDatastore list from the nodes under RootXML/Datastores and logs how many were read. The
 * class keeps no state of its own and works only through the inherited CurrentSession.
 */
using System.Collections.Generic;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using System.Xml;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// This class provide the process helper methods for VCenter - Added for RASAdmin/PSEngine v21.2 release
    /// </summary>
    public class VCenterProcessHelper : CommonProcessHelper
    {
        public VCenterProcessHelper(IRemoteSettings session) : base(session) { }

        #region Internal methods used for process methods
        public List<VCenterDatastore> GetVCenterDatastoresByProviderId(uint providerId)
        {
            // Get XML data from the server
            XmlDocument doc = new XmlDocument();
            string err = "";
            // The site is not a parameter here, so the query always targets whichever site the
            // session currently has selected.
            uint siteId = CurrentSession.GetCurrentSiteId();
            uint retVal = CurrentSession.GetVCenterDatastoresByProviderId(providerId, siteId, ref doc, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF,
                                            new VCenterDatastore().GetObjectTableDesc(), err);

            List<VCenterDatastore> templateList = new List<VCenterDatastore>();
            XmlNode root = doc.SelectSingleNode("RootXML/Datastores");
            // Fills templateList in place, and the list starts empty, so the result holds only the
            // datastores found under the Datastores node.
            RASSerialize.List(templateList, true, ref root, "item_0", 0, false);
            CurrentSession.Log($"Successfully retrieved {templateList.Count} {new VCenterDatastore().GetObjectTableDesc()} Objects", LogLevel.Verbose);
            return templateList;
        }

        public List<VCenterDatastore> GetVCenterDatastoresByTemplateId(uint templateId, uint templateType)
        {
            // Get XML data from the server
            XmlDocument doc = new XmlDocument();
            string err = "";
            uint siteId = CurrentSession.GetCurrentSiteId();
            // templateType is passed through unchanged; the server pairs it with templateId to
            // pick the template.
            uint retVal = CurrentSession.GetVCenterDatastoresByTemplateId(templateId, templateType, siteId, ref doc, ref err);
            if (!CurrentSession.IsSuccess(retVal))
                throw new RASOperationExceptionWithParams((ErrorCode)retVal, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF,
                                            new VCenterDatastore().GetObjectTableDesc(), err);

            List<VCenterDatastore> templateList = new List<VCenterDatastore>();
            XmlNode root = doc.SelectSingleNode("RootXML/Datastores");
            RASSerialize.List(templateList, true, ref root, "item_0", 0, false);
            CurrentSession.Log($"Successfully retrieved {templateList.Count} {new VCenterDatastore().GetObjectTableDesc()} Objects", LogLevel.Verbose);
            return templateList;
        }
        #endregion

    }
}
