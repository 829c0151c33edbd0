/*
 * Describes a persistent VDI host assignment: guest name and ID, provider, assigned user or target
 * with its persistence type, state and two Unix timestamps. Serialize maps these to the stored
 * keys, and two read-only properties turn the timestamps into local DateTime values.
 */
using System;
using RASSerializeLib.Interfaces;
using System.Xml;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIPersistentHost : RASBaseObjWithId
    {
        [FormatTableView(2, 18)]
        public string VDIHostName { get => m_Name; internal set => m_Name = value; }

        [FormatTableView(0, 6)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [FormatTableView(3, 6)]
        public string VDIHostId { get; internal set; }

        public uint ProviderId { get; internal set; }
        public string ProviderName { get; internal set; }
        public string AssignmentName { get; internal set; }
        public AssignmentType AssignmentType { get; internal set; }

        /// <summary>
        /// Converted through LocalDateTimeFromUnixTime on every read; nothing is cached.
        /// </summary>
        public DateTime TimeCreatedDate { get => ProcessHelpers.LocalDateTimeFromUnixTime(TimeCreated); }
        public DateTime LastUsedDate { get => ProcessHelpers.LocalDateTimeFromUnixTime(LastUsed); }

        internal uint LastUsed { get; set; }
        internal uint TimeCreated { get; set; }
        internal uint State { get; set; }

        /// <summary>
        /// There are no inherited settings to resolve, so this does nothing.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }

        internal override string GetObjectTableDesc()
        {
            return "VDI Persistent Host";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The stored key names differ from the property names: the guest is the VDI host,
            // "HostID" and "HostName" carry the provider, and "User" carries the assignment name.
            VDIHostId = RASSerialize.Property(VDIHostId, bLoad, ref parentNode, "GuestID");
            VDIHostName = RASSerialize.Property<string>(VDIHostName, bLoad, ref parentNode, "GuestName");
            ProviderId = RASSerialize.Property<uint>(ProviderId, bLoad, ref parentNode, "HostID");
            ProviderName = RASSerialize.Property<string>(ProviderName, bLoad, ref parentNode, "HostName");
            State = RASSerialize.Property<uint>(State, bLoad, ref parentNode, "State");
            AssignmentName = RASSerialize.Property<string>(AssignmentName, bLoad, ref parentNode, "User");
            // The assignment type is read from or written to the "PersistenceType" key.
            AssignmentType = RASSerialize.Property(AssignmentType, bLoad, ref parentNode, "PersistenceType");
            LastUsed = RASSerialize.Property<uint>(LastUsed, bLoad, ref parentNode, "LastUsed");
            TimeCreated = RASSerialize.Property<uint>(TimeCreated, bLoad, ref parentNode, "TimeCreated");
        }
    }
}
