using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types
{
    /// <summary>
    /// Security Principals criteria object
    /// </summary>
    public class SecurityPrincipalsCriteria : RASBaseGenericObj
    {
        /// <summary>
        /// Is criteria entry enabled?
        /// </summary>
        public bool Enabled { get; internal set; }

        /// <summary>
        /// List of Security Principals criteria entry
        /// </summary>
        public List<SecurityPrincipalCriteriaEntry> Members { get; internal set; }

        /// <summary>
        /// Matching mode type enum <see cref="MatchingModeType"/>
        /// </summary>
        public MatchingModeType MatchingMode { get; internal set; } = MatchingModeType.IsOneOfTheFollowing;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SecurityPrincipalsCriteria()
        {
            // Members starts empty, so Serialize never receives a null list.
            Members = new List<SecurityPrincipalCriteriaEntry>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Security Principals Criteria";
        }

        /// <summary>
        /// The user keys are "Flt_User", "Flt_MatchModeUser" and "User/item_0".
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Flt_User");
            MatchingMode = RASSerialize.Property(MatchingMode, bLoad, ref parentNode, "Flt_MatchModeUser");
            RASSerialize.List(Members, bLoad, ref parentNode, "User/item_0");
        }

        /// <summary>
        /// There are no overridden settings for this criterion, so the body stays empty.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
    }
}
