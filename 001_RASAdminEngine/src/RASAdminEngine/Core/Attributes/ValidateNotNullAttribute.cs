/*
 * Rejects a null property value and describes that rule as JSON for client code generation; any
 * non-null value passes, even an empty string.
 */
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates whether parameter is not null
    /// </summary>
	public sealed class ValidateNotNullAttribute : ParameterValidationAttribute
	{
		internal override void Validate(object value)
		{
			if(value == null)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALUE_CANNOT_BE_NULL);
            }
		}

        public override string GetAttributeDescription()
        {
            // For example, the description text is the object {"Value": "NotNull"}.
            JObject data = new JObject
            {
                { "Value", "NotNull" },
            };

            return data.ToString();
        }
    }
}
