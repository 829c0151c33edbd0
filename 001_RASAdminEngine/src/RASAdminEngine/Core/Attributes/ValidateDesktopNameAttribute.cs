
/*
 * Restricts a desktop name to ASCII letters, digits, underscore, hyphen and dot by setting up the
 * ValidateRegex base, which does the actual check.
 */
namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates Desktop Name using:
    ///
    /// "^([a-zA-Z_\-.0-9]+)$".
    /// </summary>
    internal class ValidateDesktopNameAttribute : ValidateRegex
    {
        public ValidateDesktopNameAttribute(uint min = 1)
        {
            Min = min;
            Max = 255;
            // The pattern is anchored at both ends, so "my desk" fails on its space.
            RegexExpr = @"^([a-zA-Z_\-.0-9]+)$";
            Error = ResourceName.IDS_INVALID_DESKTOP_NAME_FOUND;
        }

        internal override void Validate(object name)
        {
            base.Validate(name);
        }
    }
}
