using System;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// AllowMultiple lets one property or field carry several of these attributes, each with its
    /// own ParameterSetName, Position and Mandatory values, so a member can take part in more than
    /// one parameter set.
    /// </summary>
    [AttributeUsage((AttributeTargets.Property | AttributeTargets.Field), AllowMultiple = true)]
    public class RestAttribute : Attribute
    {
        /// <summary>
        /// Intended for use by ParameterAttribute only, in a list of 
        /// attributes this value must appear AFTER all parameters for 
        /// all parameter sets has been specified.</summary>
        public const string AllParameterSets = "__AllParameterSets";
        /// <summary>
        /// the constructor</summary>
        public RestAttribute() { }

        /// <summary>
        /// The position property is used when the parameter is positional.
        /// The index-th unbound positional parameter is used to set the value of this property.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// ParameterSetName
        /// </summary>
        public string ParameterSetName { get; set; }
        /// <summary>
        /// Mandatory 
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// Pipeline Enabled 
        /// </summary>
        public bool ValueFromPipeline { get; set; }
        /// <summary>
        /// Pipeline Enabled For Socket 
        /// </summary>
        public bool ValueFromPipelineByPropertyName { get; set; }
        /// <summary>
        /// Unbound
        /// </summary>
        public bool ValueFromRemainingArguments { get; set; }

        /// <summary>
        /// HelpMessage
        /// </summary>
        public string HelpMessage { get; set; }

        /// <summary>
        /// HelpMessageBaseName
        /// </summary>
        public string HelpMessageBaseName { get; set; }

        /// <summary>
        /// HelpMessageResourceId
        /// </summary>
        public string HelpMessageResourceId { get; set; }

        /// <summary>
        /// <para>DontShow</para>
        /// </summary>
        public bool DontShow { get; set; }
    }
}
