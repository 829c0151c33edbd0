/*
 * Wraps an IMFAUsersSettings interface for resetting, finding and importing MFA users. Each
 * operation passes a ref message string and checks the returned code with IsSuccess. On failure it
 * throws a RASSerializationException carrying that code cast to ErrorCode, with the message
 * appended when one came back. FindUsers reads the user names out of a RootXML result document.
 * ImportUsers builds a RootXML/Users request document from a dictionary through DictionaryToXML
 * before calling the interface.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Threading;

namespace RASAdminEngine.Processes.ConnectionProc
{
    public sealed class MFAProcessHelper : IMFAProcessHelper
    {
        public IMFAUsersSettings MFAIFace { get; set; }

        public MFAProcessHelper(IMFAUsersSettings mfaIface)
        {
            MFAIFace = mfaIface;
        }

        public void ResetUsers(uint siteID, string[] users, uint mfaId, uint mfaType)
        {
            // A null list is rejected before any call is made; an empty array is passed on to the
            // interface.
            if (users == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_USERS_LIST_WAS_NULL);
            }

            var msg = String.Empty;
            uint result = MFAIFace.ResetUsers(siteID, users, mfaId, mfaType, ref msg);
            if (!MFAIFace.IsSuccess(result))
            {
                // For example, a returned msg of "busy" produces "Failed to reset TOTP users. -
                // busy"; an empty msg leaves the first sentence alone.
                var message = "Failed to reset TOTP users.";
                if (!String.IsNullOrEmpty(msg)) message += " - " + msg;
                throw new RASSerializationException((ErrorCode)result, ResourceName.IDS_ERROR_MESSAGE, message);
            }
        }

        public List<string> FindUsers(uint siteID, string likePattern, uint mfaId, uint mfaType)
        {
            var msg = String.Empty;
            var xmlResult = new XmlDocument();

            uint result = MFAIFace.FindUsers(siteID, likePattern, xmlResult, mfaId, mfaType, ref msg);
            if (!MFAIFace.IsSuccess(result))
            {
                var message = "Failed to find users.";
                if (!String.IsNullOrEmpty(msg)) message += " - " + msg;
                throw new RASSerializationException((ErrorCode)result, ResourceName.IDS_ERROR_MESSAGE, message);
            }

            // Each direct child of RootXML counts as one user, whatever its element name, and only
            // its inner text is kept.
            var rootNode = xmlResult.SelectSingleNode("RootXML");
            var parsedResult = new List<string>();
            foreach (XmlNode user in rootNode.ChildNodes)
            {
                parsedResult.Add(user.InnerText);
            }

            return parsedResult;
        }

        public void ResetAllUsers(uint siteID, uint mfaId, uint mfaType)
        {
            var msg = String.Empty;
            uint result = MFAIFace.ResetAllUsers(siteID, mfaId, mfaType, ref msg);
            if (!MFAIFace.IsSuccess(result))
            {
                var message = "Failed to reset TOTP users.";
                if (!String.IsNullOrEmpty(msg)) message += " - " + msg;
                throw new RASSerializationException((ErrorCode)result, ResourceName.IDS_ERROR_MESSAGE, message);
            }
        }

        public void ImportUsers(Dictionary<string, string> Users, uint siteId, uint mfaId, uint mfaType)
        {
            var doc = new XmlDocument();
            // Builds <RootXML><Users/></RootXML>; the dictionary items are added under Users.
            XmlNode rootNode = doc.CreateElement("RootXML");
            XmlNode usersNode = doc.CreateElement("Users");
            rootNode.AppendChild(usersNode);
            doc.AppendChild(rootNode);

            // Fails for an empty dictionary, so importing zero users ends here with a parse error
            // before the interface is called.
            if (!this.DictionaryToXML(Users, ref usersNode))
            {
                throw new RASOperationException(ErrorCode.IntSett, ResourceName.IDS_FAILED_TO_PARSE_DICTIONARY_TO_XML);
            }

            var msg = String.Empty;
            uint result = MFAIFace.ImportUsers(siteId, doc, mfaId, mfaType, ref msg);
            if (!MFAIFace.IsSuccess(result))
            {
                var message = "Failed to import TOTP users.";
                if (!String.IsNullOrEmpty(msg)) message += " - " + msg;
                throw new RASSerializationException((ErrorCode)result, ResourceName.IDS_ERROR_MESSAGE, message);
            }
        }

        /// <summary>
        /// Parse the Dictionary to an Xml and uses it as Child Nodes for a given Parent Node
        /// </summary>
        /// <param name="dict">Input dictionary</param>
        /// <param name="parentNode">Parent node for the Dictionary items</param>
        /// <returns>True if succeeded; false otherwise</returns>
        private bool DictionaryToXML(IDictionary dict, ref XmlNode parentNode)
        {
            // Nothing is written when any input is missing or the dictionary is empty, and the
            // caller sees false.
            if ((parentNode == null) || (dict == null) || (dict.Count == 0))
            {
                return false;
            }

            int i = 0;
            // The named thread slot "CreateXmlNode" is set to true only while the items are
            // written and is set back to false afterwards.
            Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), true);
            // every dictionary is set with XML node (based on its type) of its Keys and Values
            foreach (object o in dict.Keys)
            {
                // Each pair becomes two elements, one for the key and one for the value. The first
                // pair gives item_0_F (key) and item_0_S (value), the next gives item_1_F and
                // item_1_S, following the dictionary's enumeration order.
                RASSerialize.SetXMLItem(parentNode, o.GetType(), string.Format("item_{0}_F", i), o);
                RASSerialize.SetXMLItem(parentNode, dict[o].GetType(), string.Format("item_{0}_S", i), dict[o]);
                i++;
            }
            Thread.SetData(Thread.GetNamedDataSlot("CreateXmlNode"), false);
            return true;
        }
    }
}
