/*
 * A criteria filter for client devices made of an on/off flag, a matching mode and a member list,
 * all carried through one Serialize call. The two flags use keys prefixed Flt_, and the members go
 * under a Client item path. BaseCriteria creates one instance and keeps it as m_Devices, and each
 * subclass decides whether to expose it.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types
{
    /// <summary>
    /// Devices criteria object
    /// </summary>
    public class DevicesCriteria : RASBaseGenericObj
    {
        /// <summary>
        /// Is criteria entry enabled?
        /// </summary>
        [FormatTableView(6, 6)]
        public bool Enabled { get; internal set; }

        /// <summary>
        /// List of Devices criteria entry
        /// </summary>
        public List<ClientDeviceCriteriaEntry> Members { get; internal set; }

        /// <summary>
        /// Matching mode type enum <see cref="MatchingModeType"/>
        /// </summary>
        [FormatTableView(7, 24)]
        public MatchingModeType MatchingMode { get; internal set; } = MatchingModeType.IsOneOfTheFollowing;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DevicesCriteria()
        {   
            // Members starts empty, so Serialize can pass it to the list serializer even before
            // any load.
            Members = new List<ClientDeviceCriteriaEntry>();
        }
        
        internal override string GetObjectTableDesc()
        {
            return "Devices Criteria";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Enabled and MatchingMode are stored as separate flat keys on the parent node, while
            // the members go under the Client/item_0 path.
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Flt_Client");
            MatchingMode = RASSerialize.Property(MatchingMode, bLoad, ref parentNode, "Flt_MatchModeClient");
            RASSerialize.List(Members, bLoad, ref parentNode, "Client/item_0");
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }
    }
}
