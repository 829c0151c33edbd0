using System;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates an email address using its comma separated string
    /// Default min and max email count: 1, 255
    /// Reference: RFC#2821 (may be used in an ADA scenario).
    /// </summary>
    internal class ValidateEmailsAttribute : ValidateEmailAttribute
    {
        public char Separator { get; set; }

        internal override void Validate(Object emailsObj)
        {
            if (emailsObj == null) { throw new Exceptions.RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_NULL); }
            if (typeof(System.String) != emailsObj.GetType()) { throw new Exceptions.RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_STRING); }
            // Each part gets the single-address rules, so an empty part from a doubled or trailing
            // separator fails the minimum length of 1. If Separator is never set it is '\0', and
            // the whole string is checked as one address.
            string[] emails = (emailsObj as System.String).Split(Separator);
            foreach (string email in emails)
            {
                base.Validate(email);
            }
        }

        public ValidateEmailsAttribute() : base(1) { }
    }
}
