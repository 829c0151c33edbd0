/*
 * A remote session together with the applications running in it. Serialize writes the base session
 * data first and then the application list under "App0".
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSSessionApp : RDPSession, IComparable<RDSSessionApp>
    {
        public List<ServerAppInfo> Applications { get; set; }

        public RDSSessionApp()
            : base()
        {
            Applications = new List<ServerAppInfo>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            RASSerialize.List(Applications, bLoad, ref parentNode, "App0", 0);
        }

        public override int GetHashCode()
        {
            string sUser = User ?? string.Empty;
            string sIP = this.IP ?? string.Empty;

            // Applications adds the list object's hash, not its contents, and a null User or IP is
            // hashed as an empty string.
            return base.GetHashCode() ^ Applications.GetHashCode() ^ SessionID.GetHashCode() ^
                Protocol.GetHashCode() ^ State.GetHashCode() ^ Type.GetHashCode() ^ sUser.GetHashCode() ^ sIP.GetHashCode();
        }

        public new int CompareTo(RDSSessionApp other)
        {
            return base.CompareTo(other);
        }

    }

}
