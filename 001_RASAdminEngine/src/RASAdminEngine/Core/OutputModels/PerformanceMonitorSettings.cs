/*
 * Holds the enabled flag, server and port of the performance monitor reporting settings. Serialize
 * maps all three to XML in a single method, reading them when bLoad is true and writing them
 * otherwise.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class PerformanceMonitorSettings : RASBaseGenericObj
    {
        /// <summary>
        /// Gets the Enabled flag.
        /// </summary>
        [FormatTableView(0, 6)]
        public bool Enabled
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the Performance Monitor Server.
        /// </summary>
        [FormatTableView(1, 18)]
        public string Server
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the Performance Monitor Port.
        /// </summary>
        [FormatTableView(2, 18)]
        public uint Port
        {
            get;
            internal set;
        }
        #region internal
        /// <summary>
        /// Returns a fixed identifier for this settings object. It takes no instance state into
        /// account.
        /// </summary>
        internal override uint GetUniqueObjectIdentifier()
        {
            return 29;
        }

        internal override string GetObjectTableDesc()
        {
            return "Reporting - Performance Monitor Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The XML element names carry a PerfDash prefix and do not match the property names.
            // Renaming a property therefore must not change these strings, or stored data will no
            // longer be found.
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "PerfDashEnabled", true);
            Server = RASSerialize.Property(Server, bLoad, ref parentNode, "PerfDashServer", true);
            Port = RASSerialize.Property(Port, bLoad, ref parentNode, "PerfDashPort", true);
        }
        #endregion
    }
}
