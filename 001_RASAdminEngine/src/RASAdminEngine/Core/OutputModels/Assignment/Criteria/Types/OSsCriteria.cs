using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types
{
    /// <summary>
    /// OSs criteria
    /// </summary>
    public class OSsCriteria : RASBaseGenericObj
    {
        /// <summary>
        /// Is criteria entry enabled?
        /// </summary>
        public bool Enabled { get; internal set; }

        /// <summary>
        /// Operating systems criteria entry
        /// </summary>
        public AllowedOperatingSystems AllowedOSes { get; internal set; }

        /// <summary>
        /// Matching mode type enum <see cref="MatchingModeType"/>
        /// </summary>
        public MatchingModeType MatchingMode { get; internal set; } = MatchingModeType.IsOneOfTheFollowing;

        /// <summary>
        /// Default constructor
        /// </summary>
        public OSsCriteria()
        {
            // The OS holder is created here, because Serialize always calls into it and
            // FillAllValues is applied to it.
            AllowedOSes = new AllowedOperatingSystems();
        }

        internal override string GetObjectTableDesc()
        {
            return "OSs Criteria";
        }

        /// <summary>
        /// The flag and match mode are written first. The OS values then go to the same parent
        /// node.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Flt_OS");
            MatchingMode = RASSerialize.Property(MatchingMode, bLoad, ref parentNode, "Flt_MatchModeOS");
            AllowedOSes.Serialize(bLoad, ref parentNode);
        }
    }
}
