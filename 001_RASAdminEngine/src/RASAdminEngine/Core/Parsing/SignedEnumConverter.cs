/*
 * Converts enum values for Json.NET. Values are written as signed 32-bit integers and read from
 * either a name string or an integer. The public ReadJson hands the token to the internal
 * overload, which parses and then checks that the result maps onto the enum. Nullable enums are
 * supported: JSON null, or an empty string for a nullable type, gives null.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using System;
using System.Globalization;

namespace RASAdminEngine.Core.Parsing
{
    public class SignedEnumConverter : JsonConverter
    {
        /// <summary>
        /// Members equal the matching JsonToken values, so reader.TokenType can be cast straight to
        /// this enum. Any other token type falls to the default case and yields null.
        /// </summary>
        internal enum ValueType
        {
            String = JsonToken.String,
            Integer = JsonToken.Integer
        };

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (writer is null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            if (value is null)
            {
                writer.WriteNull();
            }
            else
            {
                // Unboxes to UInt32, so the boxed value must be a uint or an enum whose underlying
                // type is uint. Values above Int32.MaxValue wrap negative; for example, 0xFFFFFFFF
                // is written as -1.
                writer.WriteValue((Int32)(UInt32) value);
            }
        }

        internal object ReadJson(ValueType valueType, Type objectType, object value)
        {

            bool isNullable = IsNullableType(objectType);
            Type enumType = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;

            object convertedValue = null;
            switch (valueType)
            {
                case ValueType.String:
                    {
                        string valueString = value.ToString();
                        if (string.IsNullOrEmpty(valueString))
                        {
                            if (isNullable)
                            {
                                return null;
                            }

                            throw new RASSerializationException(false, ResourceName.IDS_ENUM_VALUE_SUPPLIED_FOR_IS_INVALID, enumType.Name);
                        }
                        // Pipes become commas, so "A|B" parses like "A,B", which Enum.Parse
                        // combines as flags. Matching ignores case.
                        valueString = valueString.Replace("|", ",");
                        convertedValue = Enum.Parse(enumType, valueString, true);
                        break;
                    }
                case ValueType.Integer:
                    {
                        convertedValue = Enum.ToObject(enumType, value);
                        break;
                    }
                default:
                    return null;
            }

            //Check if FlagEnum then ensure all flags in the value are defined in the enum
            bool isFlagEnum = enumType.GetCustomAttributes(typeof(FlagsAttribute), false).Length != 0;
            if (isFlagEnum)
            {
                Enum allFlags = GetAllFlags(enumType);
                // HasFlag is true when every bit of the value is in the mask. With members 1, 2
                // and 4 the mask is 7, so 5 passes and 8 falls through to the exception.
                if (allFlags.HasFlag((Enum)convertedValue))
                {
                    return convertedValue;
                }

                // Profile.All is let through even when its bits lie outside the computed mask.
                if (enumType == typeof(OutputModels.WinDeviceGroup.Profile) && (OutputModels.WinDeviceGroup.Profile)convertedValue == Profile.All)
                {
                    return convertedValue;
                }
            }
            else
            {
                //Checking if the converted enum value is defined in the enum
                if (Enum.IsDefined(enumType, convertedValue))
                {
                    return convertedValue;
                }
            }

            throw new RASSerializationException(false, ResourceName.IDS_ENUM_DOES_NOT_CONTAIN_ENTRY, enumType.Name, value);
        }

        private static Enum GetAllFlags(Type enumType)
        {
            // With members 1, 2, 3 and 4, the loop ORs 1, 2 and 4 into 7 and skips 3.
            Int64 flag = 0;
            var values = Enum.GetValues(enumType);

            //Bitwise OR the values of 1 and the even values in the enum type
            foreach (var x in values)
            {
                Int64 xl = (Int64)(System.Convert.ChangeType(x, TypeCode.Int64, CultureInfo.CurrentCulture));
                if (xl == 1 || xl % 2 == 0)
                {
                    flag |= xl;
                }
            }

            return (Enum)Enum.ToObject(enumType, flag);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader is null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }
            if (reader.TokenType != JsonToken.Null)
            {
                try
                {
                    // RASException is rethrown as is. Any other failure, such as an unknown name
                    // in Enum.Parse, becomes a RASSerializationException carrying the original
                    // message.
                    return ReadJson((ValueType)reader.TokenType, objectType, reader.Value);
                }
                catch (RASException)
                {
                    //Do not re-wrap the RASException again
                    throw;
                }
                catch (Exception e)
                {
                    throw new RASSerializationException(false, ResourceName.IDS_ERROR_MESSAGE, e.Message);
                }
            }

            // JSON null gives null without any check, even for a non-nullable enum type.
            return null;
        }

        public override bool CanConvert(Type objectType)
        {
            // Accepts both enum types and Nullable of an enum.
            Type enumType = IsNullableType(objectType) ? Nullable.GetUnderlyingType(objectType) : objectType;
            return (enumType).IsEnum;
        }

        public static bool IsNullableType(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }
    }
}
