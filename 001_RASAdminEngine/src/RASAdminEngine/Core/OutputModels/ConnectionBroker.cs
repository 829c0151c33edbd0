/*
 * Models a connection broker server by extending GenericServer with its IP, alternative IPs,
 * priority, standby state and API settings, which are mapped to XML after the base class fields.
 * The IP address is routed through a private IPv4 helper during serialization.
 * LoadOverriddenSetings replaces APISettings with the site default when InheritAPISettings is set,
 * so it depends on that flag already holding its loaded value. MarkedForDeletion is recomputed on
 * every Serialize call.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.ConnectionBrokers;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    [LegacyName("Broker", APIVersion.v4)]
    public class ConnectionBroker : GenericServer
    {
        /// <summary>
        /// Preferred Broker ID Override
        /// </summary>
        internal uint PrefBrokerIDOverride { get; set; }

        [FormatTableView((uint)ETableViewOrder.Order5, (uint)ETableViewGroups.PrimaryData)]
        /// <summary>
        /// Priority of a Connection Broker
        /// </summary>
        public uint Priority { get; internal set; }

        [FormatTableView((uint)ETableViewOrder.Order4, (uint)ETableViewGroups.PrimaryData)]
        public string IP { get; internal set; }

        public string AlternativeIPs { get; internal set; }

        internal bool UseDefAgentSett { get; set; }

        public bool Standby { get; internal set; }

        public bool MarkedForDeletion { get; internal set; }

        public bool InheritAPISettings { get; internal set; }
        public APISettings APISettings { get; internal set; }

        /// <summary>
        /// This helper carries the IP between the IP property and its XML form; it is created in
        /// the constructor and reused on every Serialize call.
        /// </summary>
        IPv4 ip;
        public ConnectionBroker()
        {
            ip = new IPv4();
            APISettings = new APISettings();
        }

        internal override uint GetDBTableID()
        {
            return (uint)RASObject.ConnectionBroker;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Connection Broker";
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            // The default object starts empty and is filled from the site only when API settings
            // are inherited.
            ConnectionBrokerDefaultSettings defsett = new ConnectionBrokerDefaultSettings();

            if (InheritAPISettings)
            {
                ListsProcessHelper l = new ListsProcessHelper(session);
                // Fills defsett with the default object for this broker's site, taken from
                // m_SiteId.
                l.GetDefaultListObject(defsett, m_SiteId, false, false);
            }

            if (defsett != null)
            {
                // Without inheritance, APISettings keeps the values loaded from its own node.
                if (InheritAPISettings)
                    APISettings = defsett.GetAPISettings();
            }
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // The helper is set from IP before Property_IP, so a save writes the current IP; on
            // load the helper is then overwritten from the node.
            ip.SetValue(IP);
            Server = RASSerialize.Property<string>(Server, bLoad, ref parentNode, Defines.XML_STR_Server); /////All identification is handled by Server
            RASSerialize.Property_IP(ip, bLoad, ref parentNode, Defines.XML_STR_IP);
            Priority = RASSerialize.Property<uint>(Priority, bLoad, ref parentNode, Defines.XML_STR_Priority);

            AlternativeIPs = RASSerialize.Property_IPList(AlternativeIPs, bLoad, ref parentNode, Defines.XML_STR_AltIPs);
            PrefBrokerIDOverride = RASSerialize.Property<uint>(PrefBrokerIDOverride, bLoad, ref parentNode, Defines.XML_STR_PrefPAIDOverride);
            UseDefAgentSett = RASSerialize.Property<bool>(UseDefAgentSett, bLoad, ref parentNode, Defines.XML_STR_UseDefAgentSett);
            Standby = RASSerialize.Property<bool>(Standby, bLoad, ref parentNode, Defines.XML_STR_Standby);

            InheritAPISettings = RASSerialize.Property<bool>(InheritAPISettings, bLoad, ref parentNode, Defines.XML_STR_InheritAPI);

            APISettings.Serialize(bLoad, ref parentNode);

            // IP is copied back from the helper only after all fields are read, so during the load
            // IP still holds its old value.
            if (bLoad)
                IP = ip.GetValue();

            // This runs in both directions, so the flag reflects IsMarkedForDeletion as of the
            // last load or save.
            MarkedForDeletion = IsMarkedForDeletion();
        }

        internal bool SetCipherStr(string customCipher)
        {   
            // Passes the cipher string to the API settings and returns their result unchanged.
            return APISettings.SetCipherStr(customCipher);  
        }
    }
}
