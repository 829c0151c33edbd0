/*
 * Builds a settings notification from an XML string. The constructor parses the string, selects
 * the RootXML element and reads three values from it through the shared property serializer.
 */
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core
{
    public class SyncedAllSiteBrokerNotif : ThreadSafeEvent
    {
        public uint SettingsSuperseded { get; set; }
        public uint SettingsVersion { get; set; }
        public ErrorCode ErrorCode { get; set; }

        #region Construction

        internal SyncedAllSiteBrokerNotif(string xml)
        {
            var xd = new System.Xml.XmlDocument();
            xd.LoadXml(xml);
            // SelectSingleNode returns null when the document element is not named RootXML.
            var parentNode = xd.SelectSingleNode("RootXML");
            Serialize(true, ref parentNode);
        }

        private void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            SettingsSuperseded = OutputModels.RASSerialize.Property(SettingsSuperseded, bLoad, ref parentNode, "SettingsSuperseded", false);
            // The version is stored under the key SettingsID, not SettingsVersion.
            SettingsVersion = OutputModels.RASSerialize.Property(SettingsVersion, bLoad, ref parentNode, "SettingsID", true);
            ErrorCode = OutputModels.RASSerialize.Property(ErrorCode, bLoad, ref parentNode, "ErrCode", true);
        }

        #endregion Construction
    }
}
