/*
 * A session that also carries the applications published in it. Base fields are serialized first,
 * then the application list from a path next to the session node.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDISessionApp : VDIRDPSession
    {
        public List<ServerAppInfo> Applications { get; internal set; }

        public VDISessionApp()
        {
            Applications = new List<ServerAppInfo>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // The applications are located under the session node's parent, at PubItems/item_0. A
            // separate local is passed by ref so that the caller's parentNode is not replaced.
            var node = parentNode.ParentNode;
            RASSerialize.List(Applications, bLoad, ref node, "PubItems/item_0");
        }
    }
}
