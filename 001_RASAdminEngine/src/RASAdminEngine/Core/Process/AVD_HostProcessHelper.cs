/*
 * Wraps the session calls for AVD hosts: listing hosts, creating and removing them, and reading
 * one host's details. Each method makes one CurrentSession call and checks the result with
 * IsSuccess. On failure it throws a RASSerializationException whose text is a fixed message plus
 * the session's error text, if any. The read methods deserialize the RootXML reply into models,
 * and the list is cut down to hosts that are not templates before it is logged and returned.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.Process
{
    public class AVDHostProcessHelper : GenericProcessHelper
    {
        public AVDHostProcessHelper(IRemoteSettings session) : base(session)
        {

        }

        public List<AVDHost> GetAVDHostList(string Id, uint providerId, uint siteId)
        {
            var error = "";
            uint returnResult = 0;

            var xmlDoc = new XmlDocument();

            List<AVDHost> objectsList = new List<AVDHost>();

            // The category number is passed unchanged to GetHostList as its category argument.
            uint guestListCategory = 67;

            returnResult = CurrentSession.GetHostList(Id, providerId, siteId, "", true, guestListCategory, ref xmlDoc, ref error);

            if (!CurrentSession.IsSuccess(returnResult))
            {
                string fullError = "Failed to load list of AVD Hosts";
                // Example: an error of "timeout" gives "Failed to load list of AVD Hosts -
                // timeout"; an empty error leaves the base text alone. The other methods here
                // build their messages the same way.
                if (!string.IsNullOrEmpty(error)) fullError += " - " + error;
                throw new RASSerializationException((ErrorCode)returnResult, ResourceName.IDS_ERROR_MESSAGE, fullError);
            }

            XmlNode xmlNode = xmlDoc.SelectSingleNode("RootXML");
            // A reply without RootXML is not treated as an error: the list stays empty and the log
            // reports 0.
            if (xmlNode != null)
            {
                // Entries are read using the "Guest0000" element naming pattern.
                RASSerialize.List(objectsList, true, ref xmlNode, "Guest0000", 1, false);
            }

            // Template entries are dropped before counting, so both the logged count and the
            // returned list cover only hosts whose IsTemplate is false.
            objectsList = GetAVDHostsOnly(objectsList);

            CurrentSession.Log("Successfully retrieved " + objectsList.Count + " AVDs");

            return objectsList;
        }

        private List<AVDHost> GetAVDHostsOnly(List<AVDHost> vms)
        {
            return vms.Where(h => !h.IsTemplate).ToList();
        }

        public void NewAVDHost(string azureId, uint siteId, uint hostPoolId, uint numberOfHosts)
        {
            var error = "";
            uint returnResult = 0;

            // numberOfHosts is forwarded without any local check, so limits, including zero, are
            // left to the session.
            returnResult = CurrentSession.NewAVDHost(azureId, siteId, hostPoolId, numberOfHosts, ref error);

            if (!CurrentSession.IsSuccess(returnResult))
            {
                string fullError = "Failed to create new AVD Host.";
                if (!string.IsNullOrEmpty(error)) fullError += " - " + error;
                throw new RASSerializationException((ErrorCode)returnResult, ResourceName.IDS_ERROR_MESSAGE, fullError);
            }

            CurrentSession.Log("Successfully created AVD Host.");
        }

        public void RemoveAVDHost(string hostID, uint siteID, uint hostPoolID, uint providerID)
        {
            var error = "";
            uint returnResult = 0;

            returnResult = CurrentSession.RemoveAVDHost(hostID, siteID, hostPoolID, providerID, ref error);

            if (!CurrentSession.IsSuccess(returnResult))
            {
                string fullError = "Failed to remove AVD Host.";
                if (!string.IsNullOrEmpty(error)) fullError += " - " + error;
                throw new RASSerializationException((ErrorCode)returnResult, ResourceName.IDS_ERROR_MESSAGE, fullError);
            }

            CurrentSession.Log("Successfully removed AVD Host.");
        }

        /// <summary>
        /// Retrieves the details of the host
        /// </summary>
        /// <param name="azureID">Azure ID of the host</param>
        /// <param name="providerID">provider ID of the host</param>
        /// <returns></returns>
        public AVDCustomHost GetAVDHost(string azureID, uint providerID)
        {
            var error = "";

            XmlDocument host = new XmlDocument();

            uint returnResult = CurrentSession.GetAVDHost(azureID, providerID, ref host, ref error);

            if (!CurrentSession.IsSuccess(returnResult))
            {
                string fullError = "Failed to retrieve AVD Host.";
                if (!string.IsNullOrEmpty(error)) fullError += " - " + error;
                throw new RASSerializationException((ErrorCode)returnResult, ResourceName.IDS_ERROR_MESSAGE, fullError);
            }

            XmlNode xmlNodeHost = host.SelectSingleNode("RootXML");
            // Unlike the list call, a reply without RootXML is treated as a failure here.
            if (xmlNodeHost == null) throw new RASSerializationException((ErrorCode)returnResult, ResourceName.IDS_ERROR_MESSAGE, "Failed to retrieve AVD Host.");

            AVDCustomHost avdHost = new AVDCustomHost();

            // Passing true loads the host's properties from the node.
            avdHost.Serialize(true, ref xmlNodeHost);

            return avdHost;
        }
    }
}
