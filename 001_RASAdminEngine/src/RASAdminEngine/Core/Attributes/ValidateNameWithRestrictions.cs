/*
 * Regex check for names from 1 to 255 characters that contain no whitespace.
 */
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    public class ValidateNameWithNoSpaces : ValidateRegex
    {
        public ValidateNameWithNoSpaces()
        {
            Error = ResourceName.IDS_INVALID_NAME_FOUND;
            Min = 1;
            Max = 255;
            // The value must consist entirely of non-whitespace characters.
            RegexExpr = "^[^\\s]+$";
        }
        internal override void Validate(object name)
        {
            base.Validate(name);
        }
    }
}
