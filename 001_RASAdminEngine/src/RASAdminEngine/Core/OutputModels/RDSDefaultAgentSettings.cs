/*
 * Holds RDS agent settings: port, session limit, preferred broker, app monitoring and remote-app
 * flags, on top of the shared AgentSettings fields. Serialize lets the base class read or write
 * its own fields on the XML node first, then handles these five values under their own element
 * names. CopyFrom follows the same order: base fields first, then these five.
 */
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.HostPool;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSDefaultAgentSettings : AgentSettings
    {
        #region Properties

        public uint Port { get; internal set; }

        public uint MaxSessions { get; internal set; }

        /// <summary>
        /// Carries the older name PreferredBrokerId, tagged with APIVersion.v4, alongside the
        /// current property name.
        /// </summary>
        [LegacyName("PreferredBrokerId", APIVersion.v4)]
        public uint PreferredConnectionBrokerId { get; internal set; }

        public bool EnableAppMonitoring { get; internal set; }

        public bool UseRemoteApps { get; internal set; }

        /// <summary>
        /// Re-declared with new so that, when reached through this type, the property is internal.
        /// Both accessors forward to the base value, so no second copy of the timeout exists.
        /// </summary>
        internal new uint SessionReadinessTimeout
        {
            get
            {
                return base.SessionReadinessTimeout;
            }
            set
            {
                base.SessionReadinessTimeout = value;
            }
        }
        #endregion

        #region Constructors
        public RDSDefaultAgentSettings() : base(false)
        {
        }
        #endregion

        #region Protected methods
        internal override string GetObjectTableDesc()
        {
            return "RDS Agent Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            // Element names differ from property names (PortRDP, AppMonitor, PrefPAIDOverride), so
            // renaming a property does not change the XML. The broker call is the only one here
            // that passes false as the last argument.
            this.Port = RASSerialize.Property<uint>(this.Port, bLoad, ref parentNode, "PortRDP", true);
            this.MaxSessions = RASSerialize.Property<uint>(this.MaxSessions, bLoad, ref parentNode, "MaxSessions", true);
            this.EnableAppMonitoring = RASSerialize.Property<bool>(this.EnableAppMonitoring, bLoad, ref parentNode, "AppMonitor", true);
            this.UseRemoteApps = RASSerialize.Property<bool>(this.UseRemoteApps, bLoad, ref parentNode, "UseRemoteApps", true);
            this.PreferredConnectionBrokerId = RASSerialize.Property<uint>(this.PreferredConnectionBrokerId, bLoad, ref parentNode, "PrefPAIDOverride", false);
        }

        public void CopyFrom(RDSDefaultAgentSettings other)
        {
            // A null source leaves every field unchanged.
            if (other == null) { return; }
            
            //Copy the base class properties
            base.CopyFrom(other);
            this.Port = other.Port;
                this.MaxSessions = other.MaxSessions;
                this.EnableAppMonitoring = other.EnableAppMonitoring;
                this.UseRemoteApps = other.UseRemoteApps;
                this.PreferredConnectionBrokerId = other.PreferredConnectionBrokerId;
        }

        #endregion
    }
}
