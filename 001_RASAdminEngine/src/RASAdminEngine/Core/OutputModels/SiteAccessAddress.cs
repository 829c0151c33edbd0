/*
 * An access address for a site: name, description, public address, IPs, routing type and ports. No
 * Serialize override appears in this class, so it relies on whatever the base type does.
 */
using System;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Core;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class SiteAccessAddress : RASBaseGenericObj
    {
        [FormatTableView(1, 18)] public string Name { get; internal set; }

        /// <summary>
        /// Backed by the inherited m_SiteId field, not by its own storage.
        /// </summary>
        [FormatTableView(0, 6)]
        public uint SiteId
        {
            get => m_SiteId;
            internal set => m_SiteId = value;
        }


        public string Description { get; internal set; }


        public string PublicAddress { get; internal set; }


        [FormatTableView(2, 24)] public string IPs { get; internal set; }


        public RoutingType Type { get; internal set; }


        public uint Port { get; internal set; }


        public uint SSLPort { get; internal set; }

        public SiteAccessAddress()
        {
        }

        /// <summary>
        /// Lets callers fix the routing type at construction. The parameterless constructor leaves
        /// Type at the enum's default value.
        /// </summary>
        public SiteAccessAddress(RoutingType type)
        {
            Type = type;
        }

        internal override string GetObjectTableDesc()
        {
            return "Site Access Address";
        }

        /// <summary>
        /// Empty override: no overridden settings are loaded for access addresses.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
    }
}
