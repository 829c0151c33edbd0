using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types
{
    /// <summary>
    /// Handware IDs criteria object
    /// </summary>
    public class HardwareIDsCriteria : RASBaseGenericObj
    {
        /// <summary>
        /// Is criteria entry enabled?
        /// </summary>
        public bool Enabled { get; internal set; }

        /// <summary>
        /// List of Hardware ID criteria entry
        /// </summary>
        public List<HardwareIDCriteriaEntry> Members { get; internal set; }

        /// <summary>
        /// Matching mode type enum <see cref="MatchingModeType"/>
        /// </summary>
        public MatchingModeType MatchingMode { get; internal set; } = MatchingModeType.IsOneOfTheFollowing;

        /// <summary>
        /// Default constructor
        /// </summary>
        public HardwareIDsCriteria()
        {   
            // Members starts empty, so Serialize never receives a null list.
            Members = new List<HardwareIDCriteriaEntry>();
        }
        
        internal override string GetObjectTableDesc()
        {
            return "Hardware IDs Criteria";
        }

        /// <summary>
        /// The hardware ID keys use the "MAC" names: "Flt_MAC", "Flt_MatchModeMAC" and
        /// "MAC/item_0".
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Flt_MAC");
            MatchingMode = RASSerialize.Property(MatchingMode, bLoad, ref parentNode, "Flt_MatchModeMAC");
            RASSerialize.List(Members, bLoad, ref parentNode, "MAC/item_0");
        }

        /// <summary>
        /// There are no overridden settings for this criterion, so the body stays empty.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }
    }
}
