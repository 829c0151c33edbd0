/*
 * Holds the IPv4 and IPv6 address lists of an IP filter and serializes each as a list under its
 * own item path. The enabled flag and matching mode live in the enclosing IPs criteria, which
 * calls this Serialize with the same parent node.
 */
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types
{
    /// <summary>
    /// Allowed IPv4 and IPv6 criteria object
    /// </summary>
    public class AllowedIPsCriteria : RASBaseGenericObj
    {
        /// <summary>
        /// IPv4 criteria entry
        /// </summary>
        [FormatTableView(0, 12)]
        public List<IPv4CriteriaEntry> IPv4s { get; internal set; }
        
        /// <summary>
        /// IPv6 criteria entry
        /// </summary>
        public List<IPv6CriteriaEntry> IPv6s { get; internal set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AllowedIPsCriteria()
        {
            // Both lists start empty rather than null, because Serialize hands them straight to
            // the list serializer.
            IPv4s = new List<IPv4CriteriaEntry>();
            IPv6s = new List<IPv6CriteriaEntry>();
        }
        
        internal override string GetObjectTableDesc()
        {
            return "Allowed IPs Criteria";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            RASSerialize.List(IPv4s, bLoad, ref parentNode, "IP/item_0");
            RASSerialize.List(IPv6s, bLoad, ref parentNode, "IPv6/item_0");
        }
    }
}
