/*
 * Holds the site-level VDI persistence settings, plus an aggregate that pairs them with the guest
 * default settings. AllVDISettings serializes, compares and hashes its two parts in turn, all
 * against one parent node. VDISettings handles the persistence time and the replication flag and
 * exposes the bounds for that time.
 */
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Both parts are created in the constructor, so they are non-null unless an internal caller
    /// replaces them.
    /// </summary>
    class AllVDISettings : RASBaseGenericObj, IComparable<AllVDISettings>
    {
        internal VDISettings m_VDISettings { get; set; }
        internal VDIGuestDefaultSettings m_VDIGuestDefaulSettings { get; set; }

        public AllVDISettings()
        {
            m_VDISettings = new VDISettings();
            m_VDIGuestDefaulSettings = new VDIGuestDefaultSettings();
        }
        
        internal override uint GetDBTableID()
        {
            return 28; // VDI OID
        }

        /// <summary>
        /// Both parts read or write the same parentNode, with VDISettings first.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            m_VDISettings.Serialize(bLoad, ref parentNode);
            m_VDIGuestDefaulSettings.Serialize(bLoad, ref parentNode);
        }

        internal override string GetObjectTableDesc()
        {
            return "All VDI Connection settings.";
        }

        public override int GetHashCode()
        {
            return
                base.GetHashCode() ^
                m_VDISettings.GetHashCode() ^
                m_VDIGuestDefaulSettings.GetHashCode();
        }

        /// <summary>
        /// After the base values, VDISettings decides first and the guest defaults only break ties.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;

            if (!(other is AllVDISettings))
                return CompareTypes(other);

            AllVDISettings otherSett = (AllVDISettings)other;
            result = m_VDISettings.CompareTo(otherSett.m_VDISettings);
            if (result != 0) return result;
            result = m_VDIGuestDefaulSettings.CompareTo(otherSett.m_VDIGuestDefaulSettings);
            return result;
        }

        new public int CompareTo(AllVDISettings other)
        {
            return base.CompareTo(other);
        }
    }

    public class VDISettings : RASBaseGenericObj, IComparable<VDISettings>
    {
        #region Public Properties
        public UInt32 SiteId { get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        public bool ReplicatePersistentSettings { get; internal set; }
        /// <summary>
        /// Counted in seconds, matching the PERS_REMOVAL_DURATION constants below.
        /// </summary>
        public UInt32 PersistentTimeSec { get; set; }
        #endregion

        #region Protected Methods

        internal override uint GetDBTableID()
        {
            return 28; // VDI OID
        }

        internal override string GetObjectTableDesc()
        {
            return "VDI Persistent Guest Info";
        }

        /// <summary>
        /// Only PersistentTimeSec and ReplicatePersistentSettings are serialized; SiteId is neither
        /// read nor written here.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            PersistentTimeSec = RASSerialize.Property<UInt32>(PersistentTimeSec, bLoad, ref parentNode, "PersTime", true);
            ReplicatePersistentSettings = RASSerialize.Property<bool>(ReplicatePersistentSettings, bLoad, ref parentNode, "RepPG", true);
        }

        /// <summary>
        /// The persistence time is compared before the replication flag. SiteId is not compared
        /// here but does feed GetHashCode.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            if (!(other is VDISettings)) return CompareTypes(other);

            VDISettings otherSett = (VDISettings)other;
            result = PersistentTimeSec.CompareTo(otherSett.PersistentTimeSec);
            if (result != 0) return result;
            result = ReplicatePersistentSettings.CompareTo(otherSett.ReplicatePersistentSettings);
            return result;
        }

        public override int GetHashCode()
        {
            return
                base.GetHashCode() ^ ReplicatePersistentSettings.GetHashCode() ^
                PersistentTimeSec.GetHashCode() ^ SiteId.GetHashCode();
        }

        new public int CompareTo(VDISettings other)
        {
            return base.CompareTo(other);
        }

        #endregion

        public static UInt32 PERS_REMOVAL_DURATION_NEVER = 0;
        public static UInt32 PERS_REMOVAL_DURATION_MIN = 60 * 60; //60 min *60 sec
        /// <summary>
        /// 23976 * 60 * 60 = 86,313,600 seconds, about 999 days, which still fits in a UInt32 whose
        /// maximum is 4,294,967,295.
        /// </summary>
        public static UInt32 PERS_REMOVAL_DURATION_MAX = 23976 * 60 * 60; //23976 hours
    }
}
