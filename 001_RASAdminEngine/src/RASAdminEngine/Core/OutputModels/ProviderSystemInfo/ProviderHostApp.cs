/*
 * A provider host that also lists its published applications. The applications are loaded after
 * the host fields, and each is tagged with the host's HostID.
 */
using System.Collections.Generic;
using System.Xml;
using System.Management.Automation;

namespace RASAdminEngine.Core.OutputModels.ProviderSystemInfo
{
    public class ProviderHostApp : ProviderHost
    {
        public List<VDIServerAppInfo> Applications { get; internal set; } /*PubItems*/

        public ProviderHostApp() : base()
        {
            Applications = new List<VDIServerAppInfo>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // Items are found under the relative path "PubItems/item_0", below the host's own
            // node.
            RASSerialize.List(Applications, bLoad, ref parentNode, "PubItems/item_0");

            // Runs after the list is filled, so every application carries the HostID that
            // base.Serialize just loaded.
            foreach (VDIServerAppInfo app in Applications)
                app.VDIHostId = HostID;
        }
    }
} //namespace
