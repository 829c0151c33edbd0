/*
 * Base for assignment rules. It adds an enabled flag, a name, a description and a criteria object
 * to the priority base object, and serializes them after the base fields. Subclasses must assign
 * m_Criteria in their constructors, because Serialize and FillLegacyDefaults dereference it.
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;

namespace RASAdminEngine.Core.OutputModels.Assignment.Rule
{
    public class BaseRule : RASBaseObjWithPriority
    {
        /// <summary>
        /// Is rule enabled or not?
        /// </summary>
        [FormatTableView(3, 12)]
        public bool Enabled { get; internal set; }
        
        /// <summary>
        /// Rule name
        /// </summary>
        [FormatTableView(2, 12)]
        public string Name { get { return m_Name; } internal set { m_Name = value; } }
        
        /// <summary>
        /// Rule description
        /// </summary>
        public string Description { get; internal set; }
        
        /// <summary>
        /// Rule criteria
        /// </summary>
        internal BaseCriteria m_Criteria { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "Rule";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The base object's fields are handled first, then the rule's own keys and its
            // criteria, all on the same node.
            base.Serialize(bLoad, ref parentNode);

            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Enabled");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
            Description = RASSerialize.Property(Description, bLoad, ref parentNode, "Description");
            m_Criteria.Serialize(bLoad, ref parentNode);
        }

        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }

        /// <summary>
        /// Sets access to AllowCriteriaWhen and the matching mode of all seven filters to
        /// IsOneOfTheFollowing. Enabled flags and member lists are left as they are, and subclasses
        /// extend this after calling base.
        /// </summary>
        internal virtual void FillLegacyDefaults()
        {
            m_Criteria.m_Access = AccessType.AllowCriteriaWhen;

            m_Criteria.SecurityPrincipals.MatchingMode = MatchingModeType.IsOneOfTheFollowing;
            m_Criteria.Gateways.MatchingMode = MatchingModeType.IsOneOfTheFollowing;
            m_Criteria.OSs.MatchingMode = MatchingModeType.IsOneOfTheFollowing;
            m_Criteria.IPs.MatchingMode = MatchingModeType.IsOneOfTheFollowing;
            m_Criteria.HardwareIDs.MatchingMode = MatchingModeType.IsOneOfTheFollowing;
            m_Criteria.m_Devices.MatchingMode = MatchingModeType.IsOneOfTheFollowing;
            m_Criteria.m_Themes.MatchingMode = MatchingModeType.IsOneOfTheFollowing;
        }
    }
}
