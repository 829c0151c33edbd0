using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types
{
    /// <summary>
    /// IPs criteria
    /// </summary>
    public class IPsCriteria : RASBaseGenericObj
    {
        /// <summary>
        /// Is criteria entry enabled?
        /// </summary>
        public bool Enabled { get; internal set; }

        /// <summary>
        /// IPv4 and IPv6 criteria entry
        /// </summary>
        public AllowedIPsCriteria AllowedIPs { get; internal set; }

        /// <summary>
        /// Matching mode type enum <see cref="MatchingModeType"/>
        /// </summary>
        public MatchingModeType MatchingMode { get; internal set; } = MatchingModeType.IsOneOfTheFollowing;

        /// <summary>
        /// Default constructor
        /// </summary>
        public IPsCriteria()
        {
            // The nested IPv4 and IPv6 holder is created here, because Serialize always calls into
            // it.
            AllowedIPs = new AllowedIPsCriteria();
        }
        
        internal override string GetObjectTableDesc()
        {
            return "IPs Criteria";
        }

        /// <summary>
        /// The flag and match mode are written first. The address lists then go to the same parent
        /// node.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Flt_IP");
            MatchingMode = RASSerialize.Property(MatchingMode, bLoad, ref parentNode, "Flt_MatchModeIP");
            AllowedIPs.Serialize(bLoad, ref parentNode);
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }
    }
}
