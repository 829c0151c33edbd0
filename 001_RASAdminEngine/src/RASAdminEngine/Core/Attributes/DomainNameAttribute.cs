using System;
using System.IO;
using System.Linq;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// An attribute used to define a validation rule for a file path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class FilePathAttribute : ParameterValidationAttribute
    {
        /// <summary>The supported extensions for this file.</summary>
        public string[] SupportedExtensions { get; internal set; }

        /// <summary>
        /// Provides validation for a file path. A file will
        /// validate if any of the supported extensions matches.
        /// </summary>
        public FilePathAttribute(params string[] supportedExtensions)
        {
            this.SupportedExtensions = supportedExtensions;
        }

        /// <summary>
        /// Rules run in order: null fails, then an empty extension list fails even for a valid
        /// path, then a ".*" entry accepts any value.
        /// </summary>
        internal override void Validate(object value)
        {
            if(value == null)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_NULL);
            }

            if(this.SupportedExtensions == null || this.SupportedExtensions.Length == 0)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_EXTENSIONS_NOT_SPECIFIED);
            }

            // This lookup is exact and case-sensitive, so the wildcard must be written as ".*".
            if (this.SupportedExtensions.Contains(".*"))
            {
                return;
            }

            // GetExtension keeps the leading dot and returns an empty string when there is none.
            // Entries need the dot, so ".xml" accepts "a.XML", and "a" matches only an empty
            // entry.
            string ext = Path.GetExtension(value.ToString());
            if (!this.SupportedExtensions.Contains(ext, StringComparer.OrdinalIgnoreCase))
            {
                throw new RASAttributeValidationException(
                    ResourceName.IDS_FILE_EXTENSION_NOT_SUPPORTED,
                    new object[] {ext});
            }
        }
    }
}
