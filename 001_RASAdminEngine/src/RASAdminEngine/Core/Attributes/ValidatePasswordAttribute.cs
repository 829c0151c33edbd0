using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates that the securestring given is in between minLength and maxLength.
    /// </summary>
    public sealed class ValidatePasswordAttribute : ParameterValidationAttribute
    {
        private readonly uint m_min;
        /// <summary>
        /// Not readonly, because the public MaxLength setter can change it after construction, for
        /// example through a named attribute argument.
        /// </summary>
        private uint m_max;

        /// <summary>The longest the secure string may be.</summary>
        public uint MaxLength { get => m_max; set => m_max = value; }

        /// <summary>
        /// Validates that the secure string is between minLength 1 and maxLength 255.
        /// </summary>
        public ValidatePasswordAttribute()
        {
            this.m_min = 1;
            this.m_max = 255;
        }

        /// <summary>
        /// Validates that the secure string is in between min and max length.
        /// </summary>
        public ValidatePasswordAttribute(uint min, uint max)
        {
            this.m_min = min;
            this.m_max = max;
        }
        internal override void Validate(object value)
        {
            // `as` turns a value of any other type into null, so a plain string is reported as a
            // null failure rather than a type failure.
            SecureString val = value as SecureString;
            if (val == null)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_NULL);
            }
            string normalString = string.Empty;
            // Starting at IntPtr.Zero gives the finally block a defined value if the conversion
            // throws before assigning.
            IntPtr ptrToStr = IntPtr.Zero;
            try
            {
                ptrToStr = Marshal.SecureStringToGlobalAllocUnicode(val);
                normalString = Marshal.PtrToStringUni(ptrToStr);
            }
            finally
            {
                // The unmanaged copy is zeroed before it is freed, so the plaintext does not stay
                // in that buffer.
                Marshal.ZeroFreeGlobalAllocUnicode(ptrToStr);
            }
            if (normalString.Length < this.m_min || normalString.Length > this.m_max)
            {
                // Unlike ValidateLengthAttribute, the message carries only the bounds and not the
                // actual length.
                throw new RASAttributeValidationException(ResourceName.IDS_PASSWORD_LENGTH_FAILURE, this.m_min, this.m_max);
            }
        }

        /// <summary>
        /// Returns a string of "MinLength" and "MaxLength" of min and max accordingly.
        /// </summary>
        public override string GetAttributeDescription()
        {
            // Both bounds are always written, even the defaults of 1 and 255.
            JObject validateObj = new JObject()
            {
                ["MinLength"] = m_min,
                ["MaxLength"] = m_max
            };
            return validateObj.ToString();
        }
        /// <summary>
        /// Adds MinLength/MaxLength and sets format to password to exclude it down the line.
        /// </summary>
        public override void AddValidationToSchema(ref object schema)
        {
            dynamic CastedSchema = schema;

            if (CastedSchema == null)
            {
                return;
            }

            CastedSchema.MinLength = (int)m_min;
            CastedSchema.MaxLength = (int)m_max;

            // Set after the length bounds. The "password" format is what marks this field for
            // exclusion later on.
            CastedSchema.Format = "password";
        }
    }
}
