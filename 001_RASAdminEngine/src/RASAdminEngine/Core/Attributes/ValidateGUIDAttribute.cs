using RASAdminEngine.Core.Exceptions;
using System;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates that a value is a GUID in string form.
    /// </summary>
    public sealed class ValidateGUIDAttribute : ParameterValidationAttribute
    {
        internal override void Validate(object value)
        {
            if (value == null)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_NULL);
            }

            // The type must be exactly string. A Guid instance or any other object fails here
            // before parsing is tried.
            if (typeof(string) != value.GetType())
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_STRING);
            }

            // TryParse accepts the usual textual forms, with or without hyphens, braces or
            // parentheses, so all of them pass.
            if (!Guid.TryParse((string)value, out _))
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_GUID);
            }
        }
        /// <summary>
        /// Addes "Format" with the string value "GUID" to the schema.
        /// </summary>
        public override void AddValidationToSchema(ref object schema)
        {
            // A null schema is skipped silently. Otherwise the object must expose a settable
            // Format member, or the dynamic binder throws at runtime.
            dynamic CastedSchema = schema;

            if (CastedSchema == null)
            {
                return;
            }

            CastedSchema.Format = "GUID";
        }
    }
}
