using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates that the length of a string is in between maxLength/minLength.
    /// </summary>
    public class ValidateLengthAttribute : ParameterValidationAttribute
    {
        /// <summary>
        /// Minimum length.
        /// </summary>
        public readonly uint m_min;

        /// <summary>
        /// Maximum length.
        /// </summary>
        public readonly uint m_max;

        /// <summary>
        /// Validates that the string is between length 1 and 255.
        /// </summary>
        public ValidateLengthAttribute()
        {
            // The default minimum of 1 means an empty string is rejected unless the two-argument
            // constructor is used with min 0.
            m_min = 1;
            m_max = 255;
        }
        /// <summary>
        /// Validates that the string is between minLength and maxLength
        /// </summary>
        /// <param name="min">Min length of string.</param>
        /// <param name="max">Max length of string.</param>
        public ValidateLengthAttribute(uint min, uint max)
        {
            this.m_min = min;
            this.m_max = max;
        }
        internal override void Validate(object value)
        {
            if (value == null)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_NULL);
            }

            // An exact type check, so a char or any non-string value fails with
            // IDS_PARAM_NOT_STRING even if it converts to text.
            if (typeof(string) != value.GetType())
            {
                throw new RASAttributeValidationException(ResourceName.IDS_PARAM_NOT_STRING);
            }

            string paramString = (string)value;
            // Length counts UTF-16 code units, so a character outside the BMP counts as 2.
            if (paramString.Length < this.m_min)
            {
                // Both bounds go into the message along with the actual length, for either
                // failure.
                throw new RASAttributeValidationException(ResourceName.IDS_STRING_TOO_SHORT, paramString.Length, this.m_min, this.m_max);
            }
            if (paramString.Length > this.m_max)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_STRING_TOO_LONG, paramString.Length, this.m_min, this.m_max);
            }
        }

        /// <summary>
        /// <para>Returns a string of "MinLength" and "MaxLength" of min and max accordingly.</para>
        /// If min/max is 0/255 ignores it.
        /// </summary>
        public override string GetAttributeDescription()
        {
            JObject validateObj = new JObject();
            // Only 0 is treated as "no minimum", so the default attribute (1, 255) describes
            // itself as {"MinLength": 1} and leaves out MaxLength.
            if (m_min != 0)
            {
                validateObj["MinLength"] = m_min;
            }
            if (m_max != 255)
            {
                validateObj["MaxLength"] = m_max;
            }
            return validateObj.ToString();
        }
        /// <summary>
        /// Adds MinLength/MaxLength
        /// </summary>
        public override void AddValidationToSchema(ref object schema)
        {
            dynamic CastedSchema = schema;

            if (CastedSchema == null)
            {
                return;
            }

            // Unlike the description, the schema always gets both bounds, including the defaults.
            CastedSchema.MinLength = (int)m_min;
            CastedSchema.MaxLength = (int)m_max;
        }
    }
}
