/*
 * Load-balancer settings for a site, moved to or from XML by one Serialize method that reads or
 * writes each property according to bLoad. The setters are internal, so outside callers see these
 * values as read-only. The FormatTableView attributes give table Order values, with SiteId at 0
 * ahead of Method, CPUCounter and MemoryCounter. SiteId has no XML element here; it reads and
 * writes the inherited m_SiteId field. GetDefaultType returns a fixed type number for this kind of
 * default object.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class LBSettings : RASBaseGenericDefaultObj
    {
        [FormatTableView(Order = 1, MinWidthToDisplay = 18)]
        public LBMethod Method { get; internal set; }

        [FormatTableView(Order = 2, MinWidthToDisplay = 18)]
        public bool CPUCounter { get; internal set; }

        [FormatTableView(Order = 3, MinWidthToDisplay = 18)]
        public bool MemoryCounter { get; internal set; }

        public bool SessionsCounter { get; internal set; }

        public bool ReconnectDisconnect { get; internal set; }

        public bool ReconnectUsingIPOnly { get; internal set; }

        public bool ReconnectUser { get; internal set; }

        public bool DisableRDSLB { get; internal set; }

        public uint DeadTimeout { get; internal set; }

        public uint RefreshTimeout { get; internal set; }

        public uint MaxConnectionRequests { get; internal set; }

        public bool Replicate { get; internal set; }

        [FormatTableView(Order = 0, MinWidthToDisplay = 6)]
        public uint SiteId
        {
            // Backed by the inherited m_SiteId rather than by its own storage.
            get { return m_SiteId; }
            internal set { m_SiteId = value; }
        }

        internal override uint GetDefaultType()
        {
            return 57;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Loadbalancer settings";
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            // Each call both sends the current value and takes back the result, so one method
            // serves load and save alike.
            this.Method = RASSerialize.Property<LBMethod>(this.Method, bLoad, ref parentNode, "Method");
            this.CPUCounter = RASSerialize.Property<bool>(this.CPUCounter, bLoad, ref parentNode, "CPUCounter");
            this.MemoryCounter = RASSerialize.Property<bool>(this.MemoryCounter, bLoad, ref parentNode, "MemoryCounter");
            this.SessionsCounter = RASSerialize.Property<bool>(this.SessionsCounter, bLoad, ref parentNode, "SessionsCounter");
            this.ReconnectDisconnect = RASSerialize.Property<bool>(this.ReconnectDisconnect, bLoad, ref parentNode, "ReconnectDisconnect");
            this.ReconnectUsingIPOnly = RASSerialize.Property<bool>(this.ReconnectUsingIPOnly, bLoad, ref parentNode, "ReconnectUsingIPOnly");
            this.ReconnectUser = RASSerialize.Property<bool>(this.ReconnectUser, bLoad, ref parentNode, "ReconnectUser");
            this.DisableRDSLB = RASSerialize.Property<bool>(this.DisableRDSLB, bLoad, ref parentNode, "DisableRDSLB");
            this.DeadTimeout = RASSerialize.Property<uint>(this.DeadTimeout, bLoad, ref parentNode, "DeadTimeout");
            this.RefreshTimeout = RASSerialize.Property<uint>(this.RefreshTimeout, bLoad, ref parentNode, "RefreshTimeout");
            // MaxConnectionRequests is stored under the shorter element name "ConnReqMax".
            this.MaxConnectionRequests = RASSerialize.Property<uint>(this.MaxConnectionRequests, bLoad, ref parentNode, "ConnReqMax");
            this.Replicate = RASSerialize.Property<bool>(this.Replicate, bLoad, ref parentNode, "Replicate");
        }
    }
}
