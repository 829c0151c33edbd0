/*
 * Models a remote desktop session row for an AVD host, plus a variant that carries the session's
 * published applications. Both types reuse RDPSession's XML serialization. AVDSessionApp then
 * reads or writes its application list one level above the node the base works on.
 */
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    [OutputTable("AVDRDPSession", "ID", "RDPSession")]
    public class AVDRDPSession : RDPSession
    {
        /// <summary>
        /// HostId is not touched by the Serialize override below, so it is only set by other code
        /// in the assembly.
        /// </summary>
        public string HostId { get; internal set; }

        public AVDRDPSession()
        {
        }

        /// <summary>
        /// Copies an existing RDPSession through the base copy constructor; HostId stays unset.
        /// </summary>
        public AVDRDPSession(RDPSession rDPSession) : base(rDPSession)
        {
        }

        #region internal methods
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
        }
        #endregion
    }

    [OutputTable("AVDSessionApp")]
    public class AVDSessionApp : AVDRDPSession
    {
        public List<ServerAppInfo> Applications { get; internal set; }

        public AVDSessionApp() : base()
        {
            // Starts with an empty list so RASSerialize.List always has a target, even when no
            // PubItems node is found.
            Applications = new List<ServerAppInfo>();
        }

        #region internal methods
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // The application list sits under the parent of the session node, so "PubItems/item_0"
            // is resolved from there rather than from parentNode.
            var rootNode = parentNode.ParentNode;
            // serialize application list
            RASSerialize.List(Applications, bLoad, ref rootNode, "PubItems/item_0");
        }
        #endregion
    }
}
