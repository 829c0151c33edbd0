using System;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Marks an output model that the front ends generate client-side types for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class RASGenerateAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the table an output model is shown as, with its key column and the table it extends.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class OutputTableAttribute : Attribute
    {
        public string Name { get; }

        public string KeyColumn { get; }

        public string ParentTable { get; }

        /// <summary>
        /// Omitted arguments leave KeyColumn and ParentTable null.
        /// </summary>
        public OutputTableAttribute(string name, string keyColumn = null, string parentTable = null)
        {
            Name = name;
            KeyColumn = keyColumn;
            ParentTable = parentTable;
        }
    }
}
