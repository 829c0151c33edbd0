/*
 * The gateway filter of a rule's criteria, with the same shape as the other criteria types: an
 * enabled flag, a matching mode that starts as IsOneOfTheFollowing, and a member list.
 * BaseCriteria creates it in its constructor and serializes it second, after the security
 * principals filter.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types
{
    /// <summary>
    /// Gateways criteria object
    /// </summary>
    public class GatewaysCriteria : RASBaseGenericObj
    {
        /// <summary>
        /// Is criteria entry enabled?
        /// </summary>
        public bool Enabled { get; internal set; }

        /// <summary>
        /// List of Gateways criteria entry
        /// </summary>
        public List<GatewayCriteriaEntry> Members { get; internal set; }

        /// <summary>
        /// Matching mode type enum <see cref="MatchingModeType"/>
        /// </summary>
        public MatchingModeType MatchingMode { get; internal set; } = MatchingModeType.IsOneOfTheFollowing;

        /// <summary>
        /// Default constructor
        /// </summary>
        public GatewaysCriteria()
        {   
            // Members starts empty, so the list serializer never receives null.
            Members = new List<GatewayCriteriaEntry>();
        }
        internal override string GetObjectTableDesc()
        {
            return "Gateways Criteria";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Keys are Flt_GW and Flt_MatchModeGW on the parent node, with members under
            // GW/item_0; renaming these changes which stored keys are read and written.
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Flt_GW");
            MatchingMode = RASSerialize.Property(MatchingMode, bLoad, ref parentNode, "Flt_MatchModeGW");
            RASSerialize.List(Members, bLoad, ref parentNode, "GW/item_0");
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }
    }
}
