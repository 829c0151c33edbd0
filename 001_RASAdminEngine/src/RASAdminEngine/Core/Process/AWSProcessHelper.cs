using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.Process
{
    public class AWSProcessHelper: CommonProcessHelper
    {
        public AWSProcessHelper(IRemoteSettings session) : base(session)
        {

        }

        /// <summary>
        /// Get AWS Subnets that are linked to provided template. Returns list of AWSSubnet objects
        /// </summary>
        /// <param name="templateId">ID of the template object</param>
        /// <param name="templateType">Type of the template</param>
        /// <returns>objectsList: list of AWSSubnet objects</returns>
        public List<AWSSubnet> GetAWSSubnets(uint templateId, uint templateType)
        {
            XmlDocument xmlDocAllObjects = new XmlDocument();
            string err = "";

            // The site comes from the session, not from the caller.
            uint siteId = CurrentSession.GetCurrentSiteId();
            uint returnResult = CurrentSession.GetAWSSubnets(templateId, templateType, siteId, ref xmlDocAllObjects, ref err);

            // A failed call throws with the subnet table description and the server's error text.
            if (!CurrentSession.IsSuccess(returnResult))
                throw new RASOperationExceptionWithParams((ErrorCode)returnResult, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF,
                    new AWSSubnet().GetObjectTableDesc(), err);

            List<AWSSubnet> objectsList = new List<AWSSubnet>();
            XmlNode xmlNodeAllObjects = xmlDocAllObjects.SelectSingleNode("RootXML/Subnets");

            // Subnets are read as list items starting at item_0 under RootXML/Subnets.
            RASSerialize.List(objectsList, true, ref xmlNodeAllObjects, $"item_0");

            CurrentSession.Log("Successfully retrieved " + objectsList.Count +
                " " + new AWSSubnet().GetObjectTableDesc() + " Objects");
            return objectsList;

        }

    }
}
