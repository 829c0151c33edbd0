/*
 * Models a published local application that has one settings object per client platform. The
 * constructor sets Type and creates all six platform objects, so the per-site pass never meets a
 * null. Serialize handles the base published-item fields and the RepLocalApp flag.
 * SerializePerSiteSett then exchanges URL and the platform settings, first for site zero and then
 * for the current site.
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System.Xml;
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp
{
    public class PubLocalApp : PubConnItem
    {
        [FormatTableView(headerIndex: 4, headerLength: 24)]
        public string URL { get; internal set; }
        public Windows Windows { get; internal set; }
        public Mac Mac { get; internal set; }
        public Linux Linux { get; internal set; }
        public iOS iOS { get; internal set; }
        public Android Android { get; internal set; }
        public UserPortal UserPortal { get; internal set; }
        [FormatTableView(headerIndex: 5, headerLength: 6)]
        public bool ReplicateLocalAppSettings { get; internal set; }


        internal bool ExcludePrelaunch { get; set; }
        internal bool PreferredRoutingEnabled { get; set; }
        internal List<PubPreferredRoute> PreferredRoutes { get; set; }
        internal MaintenanceMessages MaintenanceMessages { get; set; }
        internal bool InheritMaintenance { get; set; }
        internal bool ReplicateMaintenance { get; set; }

        public PubLocalApp()
        {
            Type = RASPubObject.LocalApp;
            Windows = new Windows();
            Mac = new Mac();
            Linux = new Linux();
            iOS = new iOS();
            Android = new Android();
            UserPortal = new UserPortal();
        }

        internal override string GetObjectTableDesc() => "Published Local App";

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad ,ref parentNode);

            XmlNode globalChildNode = parentNode.SelectSingleNode("Global");
            if (globalChildNode != null)
            {
                // RepLocalApp is touched only when both Global and its Replicate child exist;
                // otherwise ReplicateLocalAppSettings keeps its current value.
                XmlNode childNode = globalChildNode.SelectSingleNode("Replicate");
                if (childNode != null)
                {
                    ReplicateLocalAppSettings = RASSerialize.Property(ReplicateLocalAppSettings, bLoad, ref childNode, "RepLocalApp");
                }
            }
        }

        internal override void SerializePerSiteSett(bool bLoad, ref XmlNode zeroSiteNode, ref XmlNode currSiteNode, bool isCreate)
        {
            base.SerializePerSiteSett(bLoad, ref zeroSiteNode, ref currSiteNode, isCreate);

            // Site zero goes first, then the current site. On load, when both pass the check, the
            // current site's values overwrite those from site zero, because both write into the
            // same properties.
            SerializeLocalAppPerSiteSettings(bLoad, ref zeroSiteNode, isCreate, true);
            SerializeLocalAppPerSiteSettings(bLoad, ref currSiteNode, isCreate);
        }

        
        private void SerializeLocalAppPerSiteSettings(bool bLoad, ref XmlNode node, bool isCreate, bool isSiteZero = false)
        {
            // The check uses isCreate, whether this is site zero, and ReplicateLocalAppSettings,
            // so that flag's value at call time decides which site's settings are read or written.
            // When the check fails, URL and all six platform objects are left untouched for that
            // node.
            if (CanSerializePerSiteSettings(isCreate, isSiteZero, ReplicateLocalAppSettings))
            {
                URL = RASSerialize.Property(URL, bLoad, ref node);
                Windows.Serialize(bLoad, ref node);
                Mac.Serialize(bLoad, ref node);
                Linux.Serialize(bLoad, ref node);
                iOS.Serialize(bLoad, ref node);
                Android.Serialize(bLoad, ref node);
                UserPortal.Serialize(bLoad, ref node);
            }
        }
    }
}
