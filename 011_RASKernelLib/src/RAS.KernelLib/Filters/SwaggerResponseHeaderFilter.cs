/*
 * Swagger operation filter that documents the response headers declared on an action with
 * SwaggerResponseHeader attributes.
 */
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.Filters;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace RAS.KernelLib.Filters;

public class SwaggerResponseHeaderFilter : IOperationFilter
{
    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        var headers = context.MethodInfo.GetCustomAttributes(true)
            .OfType<SwaggerResponseHeaderAttribute>();

        foreach (var header in headers)
        {
            // Only the first status code of each attribute is used, and the header is added only
            // when the operation already documents a response for that code.
            if (operation.Responses.ContainsKey(header.StatusCodes[0].ToString()))
            {
                var response = operation.Responses[header.StatusCodes[0].ToString()];
                response.Headers ??= new Dictionary<string, OpenApiHeader>();
                // Dictionary Add throws if the same header name is added twice to one response.
                response.Headers.Add(header.Name,
                    new OpenApiHeader()
                    {
                        Description = header.Description,
                        Schema = new OpenApiSchema()
                        {
                            Type = header.Type
                        }
                    });
            }
        }
    }
}
