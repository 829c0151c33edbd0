using RASSerializeLib.Interfaces;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ConnectionBrokers
{
    /// <summary>
    /// Connection broker API settings (inherits SecuritySettings)
    /// </summary>
    public class APISettings : SecuritySettings
    {

        /// <summary>
        /// These strings are the attribute keys in the XML node. Renaming one stops values saved
        /// under the old key from loading.
        /// </summary>
        private const string _APIStatusAttrib = "EnableAPI";
        private const string _APIPortAttrib = "APIPort";
        private const string _APITokenAttrib = "APIToken";

        //
        // [Display name]API Status [Datatype string] bool  [Category]API Settings [Description]The API Status
        //
        public Boolean EnableAPI { get; internal set; }


        //
        // [Display name]API Port [Datatype string] UInt32  [Category]API Settings [Description]The API Port
        //
        public UInt32 APIPort { get; internal set; }


        //
        // [Display name]API Token [Datatype string] String  [Category]API Settings [Description]The API Token
        //
        public String APIToken { get; internal set; }


        internal override string GetObjectTableDesc()
        {
            return "RAS Connection Broker API Settings";
        }

        /// <summary>
        /// The base security attributes are handled on the same node before the API ones. The same
        /// calls load or save depending on bLoad, and each result is assigned back to its property.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // call the base class
            base.Serialize(bLoad, ref parentNode);

            EnableAPI = RASSerialize.Property(EnableAPI,
            bLoad,
            ref parentNode,
            _APIStatusAttrib);

            APIPort = RASSerialize.Property(APIPort,
            bLoad,
            ref parentNode,
            _APIPortAttrib);

            APIToken = RASSerialize.Property(APIToken,
            bLoad,
            ref parentNode,
            _APITokenAttrib);
        }
    }
}
