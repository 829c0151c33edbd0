
namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates an email address using:
    ///
    /// "^[\w\.\-\+]+@[\w\-\+]+(?:\.\w+)+$".
    ///
    /// Default min and max email length: 1, 255.
    /// Reference: RFC#2821 (may be used in an ADA scenario)
    /// </summary>
    internal class ValidateEmailAttribute : ValidateRegex
    {
        public ValidateEmailAttribute(uint min = 1)
        {
            Min = min;
            Max = 255;
            RegexExpr = @"^[\w\.\-\+]+@[\w\-\+]+(?:\.\w+)+$";
            Error = ResourceName.IDS_INVALID_EMAIL_ADDRESS_FOUND_PARAM;
        }

        internal override void Validate(object email)
        {
            base.Validate(email);
        }
    }
}
