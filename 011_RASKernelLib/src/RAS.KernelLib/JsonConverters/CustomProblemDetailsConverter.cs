/*
 * JSON converter that reads a problem-details object as the subclass registered for its type
 * string, and writes the fields of the value's runtime type. Each converter instance builds its
 * registry once by scanning this assembly for ProblemDetailTypeAttribute.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using RAS.KernelLib.Constants;
using RAS.KernelLib.CustomAttributes;

namespace RAS.KernelLib.JsonConverters;

public class CustomProblemDetailsConverter<T> : JsonConverter<T> where T : ProblemDetails
{
        private readonly Dictionary<string, Type> _types;

        public CustomProblemDetailsConverter()
        {

            var baseType = typeof(T);
            // Keeps the non-abstract classes assignable to T that carry the attribute; two classes
            // with the same type string make ToDictionary throw.
            _types = System
                .Reflection
                .Assembly
                .GetExecutingAssembly()
                .GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(ProblemDetailTypeAttribute), true) != null && t.GetCustomAttributes(typeof(ProblemDetailTypeAttribute), true).Length>0 && baseType.IsAssignableFrom(t) && t is { IsClass: true, IsAbstract: false })
                .Select(p => new
                {
                    Type = ((ProblemDetailTypeAttribute)p.GetCustomAttributes(typeof(ProblemDetailTypeAttribute), true)[0]).ProblemType,
                    Class = p
                }).ToDictionary(k => k.Type, v => v.Class);

        }

        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException();
            }

            using var doc = JsonDocument.ParseValue(ref reader);
            // The property name must be exactly "type", so a body with "Type" is rejected.
            if (!doc.RootElement.TryGetProperty(nameof(ProblemDetails.Type).ToLower(), out var type))
            {
                throw new JsonException();
            }

            // Example: "max-user-limit-reached" selects MaxUserLimitProblemDetails; "forbidden"
            // has a title but no registered class and reads as plain ProblemDetails; "not-found-x"
            // has neither and throws.
            if (!_types.TryGetValue(type.GetString(), out var targetType))
            {
                if (!ProblemDetailsTypes.Titles.ContainsKey(type.GetString()))
                {
                    throw new JsonException();
                }
            
                targetType=typeof(ProblemDetails);
            }



            // Fresh options without this converter are used, so reading the chosen type does not
            // call back into this method.
            return (T)JsonSerializer.Deserialize(doc.RootElement.GetRawText(), targetType,
                new JsonSerializerOptions
                {
                    WriteIndented = true,
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault
                });

        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            // Casting to object serializes the runtime type, so subclass fields such as HeaderName
            // are written; null and default values are skipped.
            JsonSerializer.Serialize(writer, (object)value, new JsonSerializerOptions
            {
                WriteIndented = true,
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault
            });
        }
}
