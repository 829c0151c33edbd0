/*
 * Describes a persistent VDI guest: the guest and host it lives on, the user it is tied to, its
 * state, and its creation and last-use times. Serialize maps these fields to XML elements. The two
 * date properties pass the stored seconds counters through
 * ProcessHelpers.LocalDateTimeFromUnixTime on every read. Comparison and hashing cover the names,
 * user, host ID, state and both timestamps.
 */
using System;
using System.Xml;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIPersistentGuest : RASBaseObjWithId, IComparable<VDIPersistentGuest>
    {
        #region Public Properties

        /// <summary>
        /// Backed by the inherited m_Name field, so the base class sees the same value as its name.
        /// </summary>
        public string VDIGuestName { get { return m_Name; }
            internal set { m_Name = value; }
        }

        /// <summary>
        /// Stored in the inherited m_SiteId field. Unlike the other properties, its setter is
        /// public.
        /// </summary>
        public UInt32 SiteId { get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        public string VDIGuestId { get; internal set; }
        public UInt32 VDIHostId { get; internal set; }
        public string VDIHostName { get; internal set; }
        public string Username { get; internal set; }
        /// <summary>
        /// Computed on every access and never cached. A TimeCreated of 0 is passed to the converter
        /// like any other value.
        /// </summary>
        public DateTime TimeCreatedDate
        {
            get
            {
                return ProcessHelpers.LocalDateTimeFromUnixTime(TimeCreated);
            }
        }
        public DateTime LastUsedDate
        {
            get
            {
                return ProcessHelpers.LocalDateTimeFromUnixTime(LastUsed);
            }
        }

        #endregion

        #region Internal Properties
        /// <summary>
        /// Raw values filled by Serialize. Only the two date properties expose the timestamps
        /// publicly.
        /// </summary>
        internal UInt32 LastUsed { get; set; }
        internal UInt32 TimeCreated { get; set; }
        internal UInt32 State { get; set; }
        #endregion

        /// <summary>
        /// Does nothing, so no remote overrides are applied to persistent guests.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session) { }

        internal override uint GetDBTableID()
        {
            return UInt32.MaxValue; //VDI Persistent Guests do not have OID
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Persistent Guest";
        }

        /// <summary>
        /// Each property goes through RASSerialize.Property with its XML name and bLoad. SiteId is
        /// not among them and is left to whoever sets it.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            VDIGuestId = RASSerialize.Property<string>(VDIGuestId, bLoad, ref parentNode, "GuestID", true);
            VDIGuestName = RASSerialize.Property<string>(VDIGuestName, bLoad, ref parentNode, "GuestName", true);
            VDIHostId = RASSerialize.Property<UInt32>(VDIHostId, bLoad, ref parentNode, "HostID", true);
            VDIHostName = RASSerialize.Property<string>(VDIHostName, bLoad, ref parentNode, "HostName", true);
            State = RASSerialize.Property<UInt32>(State, bLoad, ref parentNode, "State", true);
            Username = RASSerialize.Property<string>(Username, bLoad, ref parentNode, "User", true);
            LastUsed = RASSerialize.Property<UInt32>(LastUsed, bLoad, ref parentNode, "LastUsed", true);
            TimeCreated = RASSerialize.Property<UInt32>(TimeCreated, bLoad, ref parentNode, "TimeCreated", true);
        }

        /// <summary>
        /// Nulls become empty strings before the text comparisons, so a null name and an empty name
        /// compare equal. Host ID, state, last use and creation time then break ties in that order.
        /// VDIGuestId is not compared.
        /// </summary>
        protected override int CompareToValues(RASBaseObjWithId other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            if (!(other is VDIPersistentGuest)) return CompareTypes(other);
            VDIPersistentGuest otherGuest = (VDIPersistentGuest)other;
            string name = VDIGuestName ?? string.Empty, otherName = otherGuest.VDIGuestName ?? string.Empty;
            result = name.CompareTo(otherName);
            if (result != 0) return result;
            string hostName = VDIHostName ?? string.Empty, otherHost = otherGuest.VDIHostName ?? string.Empty;
            result = hostName.CompareTo(otherHost);
            if (result != 0) return result;
            string userName = Username ?? string.Empty, otherUserName = otherGuest.Username ?? string.Empty;
            result = userName.CompareTo(otherUserName);
            if (result != 0) return result;
            result = VDIHostId.CompareTo(otherGuest.VDIHostId);
            if (result != 0) return result;
            result = State.CompareTo(otherGuest.State);
            if (result != 0) return result;
            result = LastUsed.CompareTo(otherGuest.LastUsed);
            if (result != 0) return result;
            result = TimeCreated.CompareTo(otherGuest.TimeCreated);
            return result;
        }

        /// <summary>
        /// Applies the same null-to-empty rule as the comparison and XORs the same fields with the
        /// base hash.
        /// </summary>
        public override int GetHashCode()
        {
            string name = VDIGuestName ?? string.Empty, userName = Username ?? string.Empty, hostName = VDIHostName ?? string.Empty;
            return
                base.GetHashCode() ^
                name.GetHashCode() ^ userName.GetHashCode() ^ hostName.GetHashCode() ^
                VDIHostId.GetHashCode() ^ State.GetHashCode() ^ LastUsed.GetHashCode() ^ TimeCreated.GetHashCode();
        }

        new public int CompareTo(VDIPersistentGuest other)
        {
            return base.CompareTo(other);
        }
    }
}
