/*
 * A rule collection plus a fallback policy for entries that no rule assigns, which starts as
 * Allow.
 */
using System.Xml;
using RASAdminEngine.Core.OutputModels.Assignment.Rule;

namespace RASAdminEngine.Core.OutputModels.Assignment
{
    public class Assignment<T> :RuleCollection<T>
        where T:BaseRule,new()
    {
        /// <summary>
        /// Default policy for non-assigned entries.
        /// </summary>
        public DefaultAssignmentType Default { get; internal set; } = DefaultAssignmentType.Allow;

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The collection serializes its rules first, then the default policy is handled on the
            // same node under def_allow.
            base.Serialize(bLoad, ref parentNode);
            Default = RASSerialize.Property(Default, bLoad, ref parentNode, "def_allow");
        }
    }
}
