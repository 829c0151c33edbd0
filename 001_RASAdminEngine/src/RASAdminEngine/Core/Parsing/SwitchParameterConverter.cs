/*
 * Lets Json.NET read and write PowerShell SwitchParameter values as JSON booleans.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Core.Parsing
{
    public class SwitchParameterConverter : JsonConverter<SwitchParameter>
    {

        public override SwitchParameter ReadJson(JsonReader reader, Type objectType, SwitchParameter existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader is null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }
            // Convert.ToBoolean turns a JSON null into false and accepts "true" or "false" strings
            // in any case. Other strings throw FormatException.
            bool value = Convert.ToBoolean(reader.Value);
            return new SwitchParameter(value);

        }

        public override void WriteJson(JsonWriter writer, SwitchParameter value, JsonSerializer serializer)
        {
            if (writer is null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }
            // Writes the switch's on or off state as a JSON boolean.
            writer.WriteValue(Convert.ToBoolean(value));
        }
    }

}
