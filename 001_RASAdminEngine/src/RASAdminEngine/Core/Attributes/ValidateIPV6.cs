/*
 * Checks that a parameter value is an IPv6 address: Validate reads the value as a string and
 * throws a RASAttributeValidationException carrying that text when the check fails, and
 * AddValidationToSchema marks the parameter's schema with the ipv6 format.
 */
using System.Net;
using System.Net.Sockets;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// IPV6 validation for string
    /// </summary>
    public class ValidateIPV6 : ParameterValidationAttribute
    {
        /// <summary>
        /// True when the text is an IPv6 address.
        /// </summary>
        public static bool IsIPv6Valid(string ipValue)
        {
            return IPAddress.TryParse(ipValue, out IPAddress address) && address.AddressFamily == AddressFamily.InterNetworkV6;
        }

        internal override void Validate(object value)
        {
            string ipValue = value as string;
            if (!IsIPv6Valid(ipValue))
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_IPV6, ipValue);
            }
        }

        #region Schema Validation
        public override void AddValidationToSchema(ref dynamic schema)
        {
            if (schema != null)
            {
                schema.Format = "ipv6";
            }
        }
        #endregion
    }
}
