using RASAdminEngine.Core.OutputModels.Core;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Remote Desktop Session monitoring Alert Value
    /// </summary> 
    /// 
    public class RDSessionMonitoringValue : RASBaseGenericObj
    {
        /// <summary>
        /// Gets or Sets the state of the connection monitoring setting.
        /// </summary>
        public bool Enabled
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets warning level
        /// </summary>
        public uint Warning
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets critical level
        /// </summary>
        public uint Critical
        {
            get; internal set;
        }

        /// <summary>
        /// Name shown for this object in the settings table.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "Remote Desktop Session Monitoring Value";
        }

        /// <summary>
        /// Reads or writes the three values as the short keys "on", "warn" and "crit". Stored data
        /// uses these names, so renaming a key stops existing records from loading into the
        /// property. On load, a key that is absent leaves the current value: false and 0 for a new
        /// instance.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "on", true);
            Warning = RASSerialize.Property(Warning, bLoad, ref parentNode, "warn", true);
            Critical = RASSerialize.Property(Critical, bLoad, ref parentNode, "crit", true);
        }
    }

    /// <summary>
    /// Seventeen monitored metrics for RD sessions. Each one holds an enabled flag with a warning
    /// level and a critical level. All seventeen share one value type, so they are read and written
    /// the same way.
    /// </summary>
    public class RDSessionMonitoringSettings : RASBaseGenericDefaultObj
    {
        /// <summary>
        /// Gets or Sets Login Duration monitor metrics
        /// </summary>
        public RDSessionMonitoringValue LogonDuration
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Connection duration monitor metrics
        /// </summary>
        public RDSessionMonitoringValue ConnectionDuration
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Authentication duration monitor metrics
        /// </summary>
        public RDSessionMonitoringValue AuthDuration
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets RAS policy lookup time monitor metrics. RAS policy lookup time is the duration for RAS policy look up.
        /// </summary>
        public RDSessionMonitoringValue RASPolicyLookup
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets host preparation duration monitor metrics. 
        /// </summary>
        public RDSessionMonitoringValue HostPreparation
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Group Policy refresh duration monitor metrics
        /// </summary>
        public RDSessionMonitoringValue GPLoadTime
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets User Profile load duration monitor metrics
        /// </summary>
        public RDSessionMonitoringValue UserProfileLoadTime
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Desktop UI load duration monitor metrics
        /// </summary>
        public RDSessionMonitoringValue DesktopLoadTime
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Other duration monitor metrics. Other duration is the total duration for additional processing like smart-card redirection, printer redirection, prelaunchhook (if any) and similar tasks that RD Session agent performs.
        /// </summary>
        public RDSessionMonitoringValue Others
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets UXEvaluator monitor metrics  
        /// </summary>
        public RDSessionMonitoringValue UXEvaluator
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets network latency monitor metrics. Network latency is the network roundtrip time in ms between the RD Agent and RD Host on the client connection server.
        /// </summary>
        public RDSessionMonitoringValue NetworkLatency
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets reconnects monitor metrics. Reconnects is the accumulated number of reconnects that a users remote connection has undergone since the connection to the remote host started.
        /// </summary>
        public RDSessionMonitoringValue Reconnects
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets last reconnect information. 
        /// </summary>
        public RDSessionMonitoringValue LastReconnects
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Incoming data monitor metrics
        /// </summary>
        public RDSessionMonitoringValue IncomingData
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Outgoing data monitor metrics
        /// </summary>
        public RDSessionMonitoringValue OutgoingData
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Available bandwidth monitor metrics
        /// </summary>
        public RDSessionMonitoringValue BandwidthAvailable
        {
            get; internal set;
        }

        /// <summary>
        /// Gets or Sets Used bandwidth monitor metrics
        /// </summary>
        public RDSessionMonitoringValue BandwidthUsed
        {
            get; internal set;
        }

        /// <summary>
        /// Wraps the m_SiteId field held in the base class, so the site id lives where the base
        /// logic can reach it.
        /// </summary>
        public uint SiteId { get { return m_SiteId; } internal set { m_SiteId = value; } }

        /// <summary>
        /// Every metric is created here so that Serialize can call into each one without a null
        /// check. A metric whose element is missing from the XML keeps these fresh defaults:
        /// disabled, with both levels at 0.
        /// </summary>
        public RDSessionMonitoringSettings()
        {
            LogonDuration = new RDSessionMonitoringValue();
            ConnectionDuration = new RDSessionMonitoringValue();
            AuthDuration  = new RDSessionMonitoringValue();
            RASPolicyLookup  = new RDSessionMonitoringValue();
            HostPreparation  = new RDSessionMonitoringValue();
            GPLoadTime  = new RDSessionMonitoringValue();
            UserProfileLoadTime  = new RDSessionMonitoringValue();
            DesktopLoadTime  = new RDSessionMonitoringValue();
            Others  = new RDSessionMonitoringValue();
            UXEvaluator  = new RDSessionMonitoringValue();
            NetworkLatency  = new RDSessionMonitoringValue();
            Reconnects  = new RDSessionMonitoringValue();
            LastReconnects  = new RDSessionMonitoringValue();  
            IncomingData  = new RDSessionMonitoringValue();
            OutgoingData  = new RDSessionMonitoringValue();  
            BandwidthAvailable  = new RDSessionMonitoringValue(); 
            BandwidthUsed  = new RDSessionMonitoringValue(); 
        }

        /// <summary>
        /// Fixed type code these defaults report. It is returned as a constant and set nowhere
        /// else.
        /// </summary>
        internal override uint GetDefaultType()
        {
            return 70;
        }
        internal override string GetObjectTableDesc()
        {
            return "Remote Desktop Session monitoring Settings";
        }

        /// <summary>
        /// Each metric maps to its own child element. A missing element is skipped, not created, in
        /// both directions. On save, the caller must supply the child elements or that metric is
        /// not written. Element names do not follow property names (for example USERPROFILEDURATION
        /// feeds UserProfileLoadTime). They must match the stored XML exactly. The calls are
        /// independent, so their order does not matter.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            if (parentNode.SelectSingleNode("LOGONDURATION") is XmlNode LDNode) LogonDuration.Serialize(bLoad, ref LDNode);
            if (parentNode.SelectSingleNode("CONNDURATION") is XmlNode CDNode) ConnectionDuration.Serialize(bLoad, ref CDNode);
            if (parentNode.SelectSingleNode("AUTHDURATION") is XmlNode ADNode) AuthDuration.Serialize(bLoad, ref ADNode);
            if (parentNode.SelectSingleNode("RASPOLICYLOOKUP") is XmlNode RPNode) RASPolicyLookup.Serialize(bLoad, ref RPNode);
            if (parentNode.SelectSingleNode("HOSTOPREPARATION") is XmlNode HPNode) HostPreparation.Serialize(bLoad, ref HPNode);
            if (parentNode.SelectSingleNode("GPLOADTIME") is XmlNode GNode) GPLoadTime.Serialize(bLoad, ref GNode);
            if (parentNode.SelectSingleNode("USERPROFILEDURATION") is XmlNode UPNode) UserProfileLoadTime.Serialize(bLoad, ref UPNode);
            if (parentNode.SelectSingleNode("DESKTOPLOADTIME") is XmlNode DNode) DesktopLoadTime.Serialize(bLoad, ref DNode);
            if (parentNode.SelectSingleNode("OTHERS") is XmlNode ONode) Others.Serialize(bLoad, ref ONode);
            if (parentNode.SelectSingleNode("UXEVALUATOR") is XmlNode UXNode) UXEvaluator.Serialize(bLoad, ref UXNode);
            if (parentNode.SelectSingleNode("NETWORKLATENCY") is XmlNode NLNode) NetworkLatency.Serialize(bLoad, ref NLNode);
            if (parentNode.SelectSingleNode("RECONNECTS") is XmlNode RCNode) Reconnects.Serialize(bLoad, ref RCNode);
            if (parentNode.SelectSingleNode("LASTRECONNECTS") is XmlNode LRNode) LastReconnects.Serialize(bLoad, ref LRNode);
            if (parentNode.SelectSingleNode("INCOMINGDATA") is XmlNode IncNode) IncomingData.Serialize(bLoad, ref IncNode);
            if (parentNode.SelectSingleNode("OUTGOINGDATA") is XmlNode OutNode) OutgoingData.Serialize(bLoad, ref OutNode);
            if (parentNode.SelectSingleNode("BANDWIDTHAVAIL") is XmlNode BwNode) BandwidthAvailable.Serialize(bLoad, ref BwNode);
            if (parentNode.SelectSingleNode("BANDWIDTHUSED") is XmlNode BwuNode) BandwidthUsed.Serialize(bLoad, ref BwuNode);
        }
    }
}
