/*
 * Extends a remote desktop session record with a user-profile display status and its short and
 * full messages, all read or written on the same XML node as the session.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System.Security.Principal;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Sessions
{
    public class MPRDSession : RDSession
    {
        public UserProfileDisplayStatus UserProfileDisplayStatus { get; internal set; }

        public string UserProfileShortMessage { get; internal set; }

        public string UserProfileFullMessage { get; internal set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base session fields go through the node first; only then are the three profile
            // fields mapped.
            base.Serialize(bLoad, ref parentNode);
            UserProfileDisplayStatus = RASSerialize.Property(UserProfileDisplayStatus, bLoad, ref parentNode, "ProfileDisplayStatus");
            UserProfileShortMessage = RASSerialize.Property(UserProfileShortMessage, bLoad, ref parentNode, "ProfileShortMsg");
            UserProfileFullMessage = RASSerialize.Property(UserProfileFullMessage, bLoad, ref parentNode, "ProfileFullMsg", false);
        }
    }
}
