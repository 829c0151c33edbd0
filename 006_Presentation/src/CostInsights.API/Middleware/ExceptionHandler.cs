/*
 * Installs a global exception handler that turns any unhandled exception into an
 * application/problem+json response. The status code comes from the innermost exception's
 * StatusCode property when it has one, then from the factory's default, and otherwise is 500. SQL
 * Server errors and known Azure sign-in failures get fixed detail texts, so their raw messages are
 * not returned. The detail is logged before the body is written.
 */
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using RAS.KernelLib.Serializer;
using System.Text.Json;

namespace CostInsights.API.Middleware
{
    public static class ExceptionHandler
    {
        /// <summary>
        /// These texts are matched as substrings of the outermost exception message only, so an
        /// inner exception carrying one of them is not recognised.
        /// </summary>
        private static readonly string[] AzureConnectionExceptions = [
            "The GUID for subscription is invalid",
            "AADSTS7000215: Invalid client secret provided.",
            "AADSTS900023: Specified tenant identifier",
            "AADSTS700016: Application with identifier"
            ];

        public static void ConfigureExceptionHandler(this IApplicationBuilder app)
        {
            app.UseExceptionHandler(appError =>
            {
                appError.Run(async context =>
                {
                    ILogger logger = context.RequestServices.GetRequiredService<ILoggerFactory>().CreateLogger("ExceptionHandler");
                    ProblemDetailsFactory problemDetailsFactory = app.ApplicationServices.GetRequiredService<ProblemDetailsFactory>();

                    ProblemDetails problemDetails = problemDetailsFactory.CreateProblemDetails(context);
                    context.Response.ContentType = "application/problem+json";

                    var exceptionContext = context.Features.Get<IExceptionHandlerPathFeature>();

                    // Example: an inner exception whose StatusCode is HttpStatusCode.NotFound
                    // gives 404; with no such property the factory's status is used, or 500 if
                    // that is absent.
                    problemDetails.Status = exceptionContext!.Error.GetStatusCode() ?? problemDetails.Status ?? StatusCodes.Status500InternalServerError;
                    context.Response.StatusCode = problemDetails.Status ?? StatusCodes.Status500InternalServerError;

                    // Exception.Source names the assembly that threw, so this branch catches
                    // errors raised inside a SQL Server client library; the logged message is
                    // taken from the inner exception when there is one.
                    if (exceptionContext.Error.Source?.Contains("SqlServer") == true)
                    {
                        logger.LogError("{message}", (exceptionContext.Error.InnerException ?? exceptionContext.Error).Message);
                        problemDetails.Detail = "A database error occurred.";
                    }
                    else if (AzureConnectionExceptions.Any(e => exceptionContext.Error.Message.Contains(e)))
                    {
                        problemDetails.Detail = "Invalid Azure/AVD credentials!";
                    }

                    logger.LogError("{message}", problemDetails.Detail);
                    await context.Response.WriteAsync(JsonSerializer.Serialize(problemDetails, PVADJsonSerializer.PVADJsonSerializerOptions));
                });
            });
        }

        /// <summary>
        /// Recurses to the innermost exception first, so an outer exception's own StatusCode is
        /// ignored whenever it wraps another exception; only int or enum values count.
        /// </summary>
        private static int? GetStatusCode(this Exception exception)
        {
            if (exception.InnerException != null)
            {
                return GetStatusCode(exception.InnerException);
            }

            var properties = exception.GetType()
                                    .GetProperties();

            if (properties == null || properties.Length == 0)
            {
                return null;
            }

            var statusCodeProp = properties.FirstOrDefault(p => p.Name.Equals("StatusCode"));

            if (statusCodeProp != null)
            {
                var value = statusCodeProp.GetValue(exception);
                return value is int || value is Enum ? (int?)Convert.ToInt32(value) : null;
            }

            return null;
        }
    }
}
