using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace CostInsights.API.Config.Filters
{
    /// <summary>
    /// Dynamically generates the swagger documentation for an enum.
    /// Also see: https://github.com/domaindrivendev/Swashbuckle.AspNetCore#customize-schema
    /// </summary>
    /// <seealso cref="ISchemaFilter" />
    public class EnumSchemaFilter : ISchemaFilter
    {
        /// <summary>
        /// Gets the enum documentation to be used by swagger.
        /// Includes both the Numeric Value and the String representation.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="context">The context.</param>
        public void Apply(OpenApiSchema schema, SchemaFilterContext context)
        {
            // Nullable enum properties are unwrapped so they are documented the same way as the
            // plain enum.
            Type type = Nullable.GetUnderlyingType(context.Type) ?? context.Type;

            if (!type.IsEnum)
            {
                return;
            }

            List<int> enumValues = [];
            var openApiArray = new List<IOpenApiAny>();
            string[] names = Enum.GetNames(type);
            foreach (var name in names)
            {
                // A negative member makes the uint conversion throw. A value above int.MaxValue
                // wraps to a negative int.
                var numericValue = (int)(uint)Convert.ChangeType(Enum.Parse(type, name, true), typeof(uint), CultureInfo.CurrentCulture);
                // Aliases that share a numeric value are listed once, under the first name that
                // Enum.GetNames returns for it.
                if (!enumValues.Contains(numericValue))
                {
                    string enumDescription = $"{numericValue} = {name}";
                    enumValues.Add(numericValue);
                    openApiArray.Add(OpenApiAnyFactory.CreateFromJson(JsonSerializer.Serialize(enumDescription)));
                }
            }
            // The entries are text such as "2 = Active", not bare numbers, so the schema type is
            // string.
            schema.Type = "string";
            schema.Enum = openApiArray;
        }
    }
}
