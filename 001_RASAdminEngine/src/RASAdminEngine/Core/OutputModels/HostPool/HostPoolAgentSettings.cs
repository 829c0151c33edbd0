/*
 * Extends the agent settings with RDP Shortpath, port-range and app-monitoring options. Serialize
 * runs the inherited mapping first, then reads or writes the extra values on the same XML node,
 * each under an element named after its property. The parameterless constructor marks the pool as
 * non-VDI, which picks the element used for the logoff timeout.
 */
using System;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    public class HostPoolAgentSettings : AgentSettings
    {
        public Boolean ManageRDPShortpath { get; internal set; }
        /// <summary>
        /// Nullable, unlike the other flags here, so it can hold no value as well as true or false.
        /// </summary>
        public Boolean? AppMonitor { get; internal set; }
        public Boolean UseRDPShortpath { get; internal set; }
        public Boolean UseSmallerPortRange { get; internal set; }
        public UInt32 MinRDPShortpathPort { get; internal set; }
        public UInt32 MaxRDPShortpathPort { get; internal set; }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "Host Pool Agent Settings";
        }

        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            // Inherited fields go first; the six values below use the same node and load/save
            // direction.
            base.Serialize(bLoad, ref parentNode);
            this.ManageRDPShortpath = RASSerialize.Property(this.ManageRDPShortpath, bLoad, ref parentNode, "ManageRDPShortpath", true);
            this.AppMonitor = RASSerialize.Property(this.AppMonitor, bLoad, ref parentNode, "AppMonitor", true);
            this.UseRDPShortpath = RASSerialize.Property(this.UseRDPShortpath, bLoad, ref parentNode, "UseRDPShortpath", true);
            this.UseSmallerPortRange = RASSerialize.Property(this.UseSmallerPortRange, bLoad, ref parentNode, "UseSmallerPortRange", true);
            this.MinRDPShortpathPort = RASSerialize.Property(this.MinRDPShortpathPort, bLoad, ref parentNode, "MinRDPShortpathPort", true);
            this.MaxRDPShortpathPort = RASSerialize.Property(this.MaxRDPShortpathPort, bLoad, ref parentNode, "MaxRDPShortpathPort", true);
        }
        /// <summary>
        /// Passing false makes the inherited Serialize map LogoffDisconnectedSessionAfter to
        /// "SessionLogoffTimeout" rather than "VDISessionResetTimeout".
        /// </summary>
        public HostPoolAgentSettings() : base(false) { }
    }
}
