/*
 * Holds the SafeNet settings of a multi-factor authentication provider. Serialize lets the MFA
 * base handle the shared fields, then reads or writes four values inside a "Safenet" child
 * element.
 */
using System.Security;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFASafenet : MFA
    {
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 5, 48)]
        public SafeNetAuthMode AuthMode { get; internal set; }
        public string OTPServiceURL { get; internal set; }
        public string UserRepository { get; internal set; }
        public string TMSWebApiURL { get; internal set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            XmlNode configNode = parentNode.SelectSingleNode("Safenet");
            // Without that element only the base fields are processed. Element names differ from
            // property names: AuthMode is "CTFU", OTPServiceURL is "ServerPath", UserRepository is
            // "UsrStre" and TMSWebApiURL is "WebServURL".
            if (configNode != null)
            {
                AuthMode = RASSerialize.Property<SafeNetAuthMode>(AuthMode, bLoad, ref configNode, "CTFU");
                OTPServiceURL = RASSerialize.Property(OTPServiceURL, bLoad, ref configNode, "ServerPath");
                UserRepository = RASSerialize.Property(UserRepository, bLoad, ref configNode, "UsrStre");
                TMSWebApiURL = RASSerialize.Property(TMSWebApiURL, bLoad, ref configNode, "WebServURL");
                // Runs last, after the four values have been handled.
                RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref configNode, ref parentNode);
            }
        }

    }
}
