/*
 * Represents one remote desktop session read from XML or JSON. The host identity comes from
 * different source elements depending on where the session runs. Both Serialize overloads read
 * Source first and then pick keys by its value. VDI and AVD sessions take their host id, name and
 * pool from guest or desktop keys, while RDS sessions take them from server and group keys. For
 * any other Source those three properties are not serialized at all. The FSLogix profile codes and
 * template name are handled for every source, and the base RDPSession fields are serialized last.
 */
using System;
using System.Xml;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Core;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSession : RDPSession
    {
        [FormatTableView(2, 3)] public RDSessionSource Source { get; internal set; }

        [Obsolete(
            "The output VMID for the command Get-RASRDSession has been superseded by the output SessionHostId. Please use the SessionHostId output for compatibility with future versions.",
            false)]
        public string VMID
        {
            // This returns SessionHostId only for VDI. AVD sessions also fill SessionHostId but
            // get an empty string here. The setter discards what it is given.
            get => Source == RDSessionSource.VDI ? SessionHostId : "";
            internal set { }
        }

        [Obsolete(
            "The output VMName for the command Get-RASRDSession has been superseded by the output SessionHostName. Please use the SessionHostName output for compatibility with future versions.",
            false)]
        public string VMName
        {
            // Follows the same rule as VMID: the host name is returned only when Source is VDI,
            // otherwise an empty string. Assignments are ignored.
            get => Source == RDSessionSource.VDI ? SessionHostName : "";
            internal set { }
        }

        [FormatTableView(0, 8)] public string SessionHostId { get; internal set; }

        [FormatTableView(1, 24)] public string SessionHostName { get; internal set; }

        [FormatTableView(3, 24)] public string PoolName { get; internal set; }

        [FormatTableView(4, 24)] public string TemplateName { get; internal set; }

        [FormatTableView(5, 18)] public FSLogixReasonCode FSLogixReasonCode { get; internal set; }

        [FormatTableView(6, 30)] public FSLogixStatusCode FSLogixStatusCode { get; internal set; }

        /// <summary>
        /// Serialized alongside the two FSLogix enums but not exposed publicly.
        /// </summary>
        internal uint m_FSLogixErrorCode { get; set; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Must come before the switch. On load, the switch branches on the Source value that
            // this line has just read.
            Source = RASSerialize.Property(Source, bLoad, ref parentNode, "Source", false);
            ServerID = RASSerialize.Property(ServerID, bLoad, ref parentNode, "ServerID", false);
            switch (Source)
            {
                case RDSessionSource.VDI:
                case RDSessionSource.AVD:
                    SessionHostId = RASSerialize.Property(SessionHostId, bLoad, ref parentNode, "VDIGuestID", false);
                    SessionHostName = RASSerialize.Property(SessionHostName, bLoad, ref parentNode, "VDIGuestName", false);
                    PoolName = RASSerialize.Property(PoolName, bLoad, ref parentNode, "VDIGuestPoolName", false);
                    break;
                case RDSessionSource.RDS:
                    // For RDS this reads the same ServerID key as the line above, so SessionHostId
                    // and ServerID hold the same value.
                    SessionHostId = RASSerialize.Property(SessionHostId, bLoad, ref parentNode, "ServerID", false);
                    SessionHostName = RASSerialize.Property(SessionHostName, bLoad, ref parentNode, "ServerName", false);
                    PoolName = RASSerialize.Property(PoolName, bLoad, ref parentNode, "RasGroupName", false);
                    break;
            }

            TemplateName = RASSerialize.Property(TemplateName, bLoad, ref parentNode, "VDIGuestTmpltName", false);
            // The XML calls pass true as the final argument for the three profile codes, while the
            // JSON overload passes false for the same values.
            FSLogixReasonCode = RASSerialize.Property(FSLogixReasonCode, bLoad, ref parentNode, "ProfileReasonReg",
                true);
            FSLogixStatusCode = RASSerialize.Property(FSLogixStatusCode, bLoad, ref parentNode, "ProfileStatusReg",
                true);
            m_FSLogixErrorCode = RASSerialize.Property(m_FSLogixErrorCode, bLoad, ref parentNode, "ProfileErrorReg",
                true);
            // The base fields are handled after this class's own fields. Any base logic that reads
            // Source or SessionHostId therefore sees the values already set here.
            base.Serialize(bLoad, ref parentNode);
        }

        /// <summary>
        /// Mirrors the XML overload with JSON keys. The VDI/AVD id key is vdiDesktopId here instead
        /// of VDIGuestID. The pool key is poolName for both branches, whereas XML uses a different
        /// element name for each source.
        /// </summary>
        internal override void Serialize(bool bLoad, ref JToken parentNode)
        {
            Source = RASJsonSerialize.Property(Source, bLoad, ref parentNode, "Source", false);
            ServerID = RASJsonSerialize.Property(ServerID, bLoad, ref parentNode, "ServerID", false);
            switch (Source)
            {
                case RDSessionSource.VDI:
                case RDSessionSource.AVD:
                    SessionHostId = RASJsonSerialize.Property(SessionHostId, bLoad, ref parentNode, "vdiDesktopId", false);
                    SessionHostName = RASJsonSerialize.Property(SessionHostName, bLoad, ref parentNode, "VDIGuestName", false);
                    PoolName = RASJsonSerialize.Property(PoolName, bLoad, ref parentNode, "poolName", false);
                    break;
                case RDSessionSource.RDS:
                    SessionHostId = RASJsonSerialize.Property(SessionHostId, bLoad, ref parentNode, "ServerID", false);
                    SessionHostName = RASJsonSerialize.Property(SessionHostName, bLoad, ref parentNode, "ServerName", false);
                    PoolName = RASJsonSerialize.Property(PoolName, bLoad, ref parentNode, "poolName", false);
                    break;
            }

            TemplateName = RASJsonSerialize.Property(TemplateName, bLoad, ref parentNode, "templateName", false);
            FSLogixReasonCode =
                RASJsonSerialize.Property(FSLogixReasonCode, bLoad, ref parentNode, "fsLogixReasonCode", false);
            FSLogixStatusCode =
                RASJsonSerialize.Property(FSLogixStatusCode, bLoad, ref parentNode, "fsLogixStatusCode", false);
            m_FSLogixErrorCode =
                RASJsonSerialize.Property(m_FSLogixErrorCode, bLoad, ref parentNode, "profileErrorReg", false);
            base.Serialize(bLoad, ref parentNode);
        }
    }
}
