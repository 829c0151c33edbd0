/*
 * Holds the datastore source and datastore ID list for vCenter provider settings and serializes
 * them in one of two layouts, chosen at construction.
 */
using RASSerializeLib.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings
{
    /// <summary>
    /// vCenter provider settings for host pool
    /// </summary>
    public class VCenterProviderSettings : RASBaseGenericObj
    {
        public DatastoreSourceType DatastoreSource { get; internal set; }
        public List<string> DatastoreIDs { get; internal set; }
        private bool m_IsHostPoolSetting { get; set; }

        public VCenterProviderSettings(bool isHostPoolSetting = false)
        {
            // The list starts empty, so loading always has a list to fill or replace.
            DatastoreIDs = new List<string>();
            m_IsHostPoolSetting = isHostPoolSetting;
        }

        internal override string GetObjectTableDesc()
        {
            return "VMware VCenter Provider Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The source is optional: failOnNotFound is false, so an absent attribute does not
            // fail the load.
            DatastoreSource = RASSerialize.Property(DatastoreSource, bLoad, ref parentNode, "DatastoreSource", false);

            // Host-pool settings store the IDs as one ';'-separated Datastores value through
            // CSVList. Other uses store the list under the path DatastoreIDs/item_0.
            if (m_IsHostPoolSetting)
            {
                DatastoreIDs = RASSerialize.CSVList(DatastoreIDs, bLoad, ref parentNode, "Datastores", ';');
            }
            else
            {
                RASSerialize.List((IList)DatastoreIDs, bLoad, ref parentNode, "DatastoreIDs/item_0");
            }
        }
    }
}
