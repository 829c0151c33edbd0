/*
 * Models a VDI pool: its name, description, enabled flag, site, wildcard and member list, plus
 * internal scheduling and agent flags. Serialize maps each scalar to its XML element, then reads
 * or writes the Members list through a factory. CompareToValues compares every scalar and then the
 * member sets, while GetHashCode covers only the scalars.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIPool : RASBaseObjWithId, IComparable<VDIPool>
    {
        #region Public Properties

        /// <summary>
        /// Stored in the inherited m_Name field.
        /// </summary>
        public string Name { get { return m_Name; }
            internal set { m_Name = value; }
        }
        /// <summary>
        /// Stored in the inherited m_SiteId field. Unlike most of the properties here, it can be
        /// set publicly.
        /// </summary>
        public UInt32 SiteId { get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        /// <summary>
        /// Serialized, compared and hashed like the public values, but hidden from callers.
        /// </summary>
        internal bool Default { get; set; }
        public string Description { get; internal set; }
        public bool Enabled { get; internal set; }
        public UInt32 PoolMemberIndex { get; internal set; }
        public string WildCard { get; internal set; }

        public List<VDIPoolMember> Members { get; internal set; }
        #endregion
        #region Internal Properties
        /// <summary>
        /// Internal settings that travel with the pool in XML and take part in comparison and
        /// hashing, but are not exposed publicly.
        /// </summary>
        internal bool OnSchedDis { get; set; }
        internal UInt32 PrefPaidOverride { get; set; }
        internal bool UseDefAgentSett { get; set; }
        internal bool UseDefSchedSett { get; set; }
        #endregion

        /// <summary>
        /// Starts with an empty member list, so Serialize and the Except calls in the comparison
        /// never receive null.
        /// </summary>
        public VDIPool()
        {
            Members = new List<VDIPoolMember>();
        }

        internal override uint GetDBTableID()
        {
            return 15; //OID for VDI Pool
        }
        internal override string GetObjectTableDesc()
        {
            return "VDI Pool";
        }

        /// <summary>
        /// All scalar properties are handled before the member list. The list uses the nested path
        /// Servers/Servers0000 and builds its entries with VDIPoolMember.VDIPoolMemberFactory.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Default = RASSerialize.Property<bool>(Default, bLoad, ref parentNode, "Default", true);
            Description = RASSerialize.Property<string>(Description, bLoad, ref parentNode, "Desc", true);
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, "Enabled", true);
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name", true);
            OnSchedDis = RASSerialize.Property<bool>(OnSchedDis, bLoad, ref parentNode, "OnSchedDis", true);
            PoolMemberIndex = RASSerialize.Property<UInt32>(PoolMemberIndex, bLoad, ref parentNode, "PoolMemberIndex", true);
            PrefPaidOverride = RASSerialize.Property<UInt32>(PrefPaidOverride, bLoad, ref parentNode, "PrefPAIDOverride", true);
            SiteId = RASSerialize.Property<UInt32>(SiteId, bLoad, ref parentNode, "SiteID", true);
            UseDefAgentSett = RASSerialize.Property<bool>(UseDefAgentSett, bLoad, ref parentNode, "UseDefAgentSett", true);
            UseDefSchedSett = RASSerialize.Property<bool>(UseDefSchedSett, bLoad, ref parentNode, "UseDefSchedSett", true);
            WildCard = RASSerialize.Property<string>(WildCard, bLoad, ref parentNode, "WildCard", true);

            RASSerialize.List(Members, bLoad, ref parentNode, "Servers/Servers0000", 1, true, VDIPoolMember.VDIPoolMemberFactory);
        }

        /// <summary>
        /// Empty, so loading overridden remote settings changes nothing for a pool.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }

        /// <summary>
        /// Scalars are compared in the same order Serialize uses, with null strings taken as empty,
        /// and the first difference decides. For example, an enabled pool against a disabled one
        /// with the same Default and Description gives 1, because true sorts after false.
        /// </summary>
        protected override int CompareToValues(RASBaseObjWithId other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            if(!(other is VDIPool)) return CompareTypes(other);

            VDIPool otherPoool = (VDIPool)other;
            result = Default.CompareTo(otherPoool.Default);
            if (result != 0) return result;
            string description = Description ?? string.Empty, otherDescription = otherPoool.Description ?? string.Empty;
            result = description.CompareTo(otherDescription);
            if (result != 0) return result;
            result = Enabled.CompareTo(otherPoool.Enabled);
            if (result != 0) return result;
            string name = Name ?? string.Empty, otherName = otherPoool.Name ?? string.Empty;
            result = name.CompareTo(otherName);
            if (result != 0) return result;
            result = OnSchedDis.CompareTo(otherPoool.OnSchedDis);
            if (result != 0) return result;
            result = PoolMemberIndex.CompareTo(otherPoool.PoolMemberIndex);
            if (result != 0) return result;
            result = PrefPaidOverride.CompareTo(otherPoool.PrefPaidOverride);
            if (result != 0) return result;
            result = SiteId.CompareTo(otherPoool.SiteId);
            if (result != 0) return result;
            result = UseDefAgentSett.CompareTo(otherPoool.UseDefAgentSett);
            if (result != 0) return result;
            result = UseDefSchedSett.CompareTo(otherPoool.UseDefSchedSett);
            if (result != 0) return result;
            string wildCard = WildCard ?? string.Empty, otherWildCard = otherPoool.WildCard ?? string.Empty;
            result = wildCard.CompareTo(otherWildCard);
            if (result != 0) return result;

            IEnumerable<VDIPoolMember> diff;

            // Members compare as sets under RASObjectComparer. A member found only here gives -1,
            // one found only in the other pool gives 1, and equal sets fall through to 0.
            diff = Members.Except(otherPoool.Members, new RASObjectComparer<VDIPoolMember>());
            if (diff.Count() > 0) return -1;
            diff = otherPoool.Members.Except(Members, new RASObjectComparer<VDIPoolMember>());
            if (diff.Count() > 0) return 1;

            return result;
        }

        /// <summary>
        /// Members is left out of the hash, so pools that differ only in their members hash alike
        /// while still comparing as unequal.
        /// </summary>
        public override int GetHashCode()
        {
            string name = Name ?? string.Empty, description = Description ?? string.Empty, wildCard = WildCard ?? string.Empty;
            return
                base.GetHashCode() ^
                name.GetHashCode() ^ description.GetHashCode() ^ wildCard.GetHashCode() ^
                 Default.GetHashCode() ^ Enabled.GetHashCode() ^  OnSchedDis.GetHashCode() ^
                PoolMemberIndex.GetHashCode() ^ PrefPaidOverride.GetHashCode() ^ SiteId.GetHashCode() ^
                UseDefAgentSett.GetHashCode() ^ UseDefSchedSett.GetHashCode();
        }

        new public int CompareTo(VDIPool other)
        {
            return base.CompareTo(other);
        }
    }

}
