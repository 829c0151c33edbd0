using System;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// An attribute used to describe additional options related to a parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class RASOptionsAttribute : Attribute
    {
        /// <summary>
        /// Parameter is passed over the REST layer when doing a query (Get-) but not when passing it to a command (Do-).
        /// It is still visible in the PowerShell module.
        /// </summary>
        public bool HiddenInREST
        {
            // Until set explicitly, this follows ObjectSelector, so object selectors are hidden in
            // REST by default; setting it to false keeps one visible.
            get => this._hiddenInREST ?? this.ObjectSelector;
            set => this._hiddenInREST = value;
        }
        /// <summary>
        /// Null means never set, which lets an explicit false take precedence over the
        /// ObjectSelector fallback.
        /// </summary>
        private bool? _hiddenInREST = null;

        /// <summary>
        /// Parameter is considered to be an object selector when querying objects (Get-) using -TargetObject.
        /// </summary>
        public bool ObjectSelector { get; set; } = false;

        /// <summary>
        /// A New Name for an Existing Parameter
        /// </summary>
        public string AlternativeNameFor { get; set; } = "";
    }
}
