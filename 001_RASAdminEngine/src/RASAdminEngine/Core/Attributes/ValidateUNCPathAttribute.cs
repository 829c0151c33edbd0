/*
 * Checks that a string parses as a UNC path and reports the failing path; the schema is marked
 * with a custom format.
 */
using RASAdminEngine.Core.Exceptions;
using System;

namespace RASAdminEngine.Core.Attributes
{
    public class ValidateUNCPathAttribute : ParameterValidationAttribute
    {
        internal override void Validate(object value)
        {
            String uncPath = value as String;

            // UriBuilder parses the text; \\server\share gives a UNC URI, while C:\dir gives a
            // file URI that is not UNC and fails.
            UriBuilder u = new UriBuilder(uncPath);
            if (!u.Uri.IsUnc)
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_UNCPATH, uncPath);
        }

        public override void AddValidationToSchema(ref dynamic schema)
        {
            if (schema == null) return; // No op if there is nothing to add

            schema.Format = "uncPathAttribute";
        }
    }
}
