using System.Reflection;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;

namespace WebAdminService.API.REST.Core
{
    /// <summary>
    /// Reads an input model from the JSON body; the properties the body names are the model's bound parameters.
    /// </summary>
    public class InputModelBinder : IModelBinder
    {
        public async Task BindModelAsync(ModelBindingContext bindingContext)
        {
            using var reader = new StreamReader(bindingContext.HttpContext.Request.Body);
            // The whole body is read into memory before parsing.
            var body = await reader.ReadToEndAsync().ConfigureAwait(true);
            // An empty or whitespace body yields a model with defaults and no bound parameters.
            // JSON that is not an object makes Parse throw.
            var request = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);

            // Must run before ToObject, because the serializer rejects "A|B" but reads "A,B".
            PrepareRequest(request, bindingContext.ModelType, true);

            var serializer = JsonSerializer.Create(new JsonSerializerSettings { Converters = { new SecureStringConverter() } });
            var model = (IInputModel)request.ToObject(bindingContext.ModelType, serializer);
            // Bound names are the body's top-level keys as sent, including keys that match no
            // property.
            model.SetBoundParameters(new BoundParams(request.Properties().Select(p => p.Name).ToList()));
            bindingContext.Result = ModelBindingResult.Success(model);
        }

        /// <summary>
        /// Writes the flags of an enum value given as "A|B" the way the JSON reader parses them ("A,B"), in nested objects too.
        /// </summary>
        public static void PrepareRequest(JObject request, Type modelType, bool nested)
        {
            if (request == null || modelType == null) return;

            foreach (var property in request.Properties())
            {
                // Property names are matched in any case. Keys that match no property are left
                // unchanged.
                var propertyType = modelType.GetProperty(property.Name, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance)?.PropertyType;
                if (propertyType == null) continue;
                propertyType = Nullable.GetUnderlyingType(propertyType) ?? propertyType;

                if (propertyType.IsEnum && property.Value.Type == JTokenType.String)
                    property.Value = ((string)property.Value).Replace("|", ",", StringComparison.Ordinal);
                else if (nested && property.Value is JObject nestedObject)
                    PrepareRequest(nestedObject, propertyType, nested);
            }
        }
    }
}
