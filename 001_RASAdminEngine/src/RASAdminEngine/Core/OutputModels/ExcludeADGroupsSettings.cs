/*
 * Holds a site's excluded AD group entries and an ID counter, and moves both through one XML node
 * in Serialize.
 */
namespace RASAdminEngine.Core.OutputModels
{
    using System.Collections.Generic;
    using System.Xml;
    using RASAdminEngine.Core.Attributes;

    public class ExcludeADGroupsSettings : RASBaseGenericDefaultObj
    {
        [FormatTableView(0, 18)]
        public uint SiteId
        {
            get { return this.m_SiteId; }
            internal set { this.m_SiteId = value; }
        }

        public List<ExcludeADGroupEntry> ExcludeADGroups { get; internal set; }

        internal uint LastId { get; set; }

        public ExcludeADGroupsSettings()
            : base()
        {
            // Created empty so a new object has a list for Serialize to fill or write.
            this.ExcludeADGroups = new List<ExcludeADGroupEntry>();
        }

        override internal uint GetDefaultType()
        {
            return 111;
        }

        override internal string GetObjectTableDesc()
        {
            return "Exclude AD Groups Settings";
        }

        override internal void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // LastId is stored under the NextID element and is handled before the list entries
            // under ExcludeADGroups/item_0.
            this.LastId = RASSerialize.Property<uint>(this.LastId, bLoad, ref parentNode, "NextID", true);
            RASSerialize.List(this.ExcludeADGroups, bLoad, ref parentNode, "ExcludeADGroups/item_0", 0);
        }
    }
}
