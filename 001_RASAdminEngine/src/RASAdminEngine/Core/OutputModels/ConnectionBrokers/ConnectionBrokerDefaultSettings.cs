using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ConnectionBrokers
{
    /// <summary>
    /// Connection broker default settings (inherits RASBaseGenericDefaultObj)
    /// </summary>
    public class ConnectionBrokerDefaultSettings : RASBaseGenericDefaultObj
    {

        //
        // [Display name]Api Settings [Datatype string] UInt32  [Category]API Settings [Description]The API Settings
        //
        public APISettings APISettings { get; internal set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectionBrokerDefaultSettings()
            : base()
        {
            // Created here so Serialize, GetAPISettings and SetCipherStr have an object to
            // delegate to.
            APISettings = new APISettings();
        }

        /// <summary>
        /// Returns a pointer to the API settings
        /// </summary>
        /// <returns></returns>
        internal APISettings GetAPISettings()
        {
            return APISettings;
        }

        /// <summary>
        /// Returns the connection broker setting default type
        /// </summary>
        /// <returns></returns>
        internal override UInt32 GetDefaultType()
        {
            // this is declared as public in the idl
            return (UInt32)RASDefaultObject.ConnectionBrokerDefaultSettings;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Connection Broker Default Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The API settings write straight into this node with no wrapping element, so their
            // attribute names share this node.
            APISettings.Serialize(bLoad, ref parentNode);
        }

        /// <summary>
        /// sets security cipher from a cipher string
        /// </summary>
        /// <param name="customCipher"></param>
        /// <returns></returns>
        internal bool SetCipherStr(string customCipher)
        {
            // Returns whatever APISettings reports for the cipher string.
            return APISettings.SetCipherStr(customCipher);
        }
    }
}
