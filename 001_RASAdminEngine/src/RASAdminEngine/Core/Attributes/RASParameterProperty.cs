/*
 * An attribute whose Validate is empty, so it accepts every value.
 */
namespace RASAdminEngine.Core.Attributes
{
    public sealed class HiddenInRESTAttribute : ParameterValidationAttribute
    {
        public HiddenInRESTAttribute() { }

        internal override void Validate(object value)
        {
        }
    }
}
