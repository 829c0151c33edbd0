/*
 * Lets Json.NET read and write SecureString values as plain JSON strings, with the conversion
 * itself done by ProcessHelpers.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System;
using System.Security;

namespace RASAdminEngine.Core.Parsing
{
    public class SecureStringConverter : JsonConverter<SecureString>
    {
        public override SecureString ReadJson(JsonReader reader, Type objectType, SecureString existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader is null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }
            // The direct cast throws InvalidCastException if the token is not a string, such as a
            // number. A JSON null passes null on to StringToSecureString.
            string base64StringPwd = (string)reader.Value;
            SecureString decPassword = StringToSecureString(base64StringPwd);
            return decPassword;
        }

        public override void WriteJson(JsonWriter writer, SecureString value, JsonSerializer serializer)
        {
            if (writer is null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }
            if (value is null)
            {
                // A null SecureString is written as JSON null and never reaches ProcessHelpers.
                writer.WriteNull();
            }
            else
            {
                string base64StringPwd = ProcessHelpers.SecureStringToString(value);
                writer.WriteValue(base64StringPwd);
            }
        }

        /// <summary>
        /// Public wrapper so other code uses the same conversion as ReadJson.
        /// </summary>
        public static SecureString StringToSecureString(string value)
        {
            return ProcessHelpers.StringToSecureString(value);
        }
    }
}
