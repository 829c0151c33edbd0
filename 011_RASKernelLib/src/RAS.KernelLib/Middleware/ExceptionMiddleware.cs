/*
 * Installs the exception-handler branch of the pipeline, which writes each unhandled exception as
 * an application/problem+json body built by the registered factory.
 */
using RAS.KernelLib.Serializer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.DependencyInjection;

namespace RAS.KernelLib.Middleware;

public static class ExceptionMiddleware
{
    public static void ConfigureExceptionHandler(this IApplicationBuilder app, IWebHostEnvironment env)
    {
        app.UseExceptionHandler(appError =>
        {
            appError.Run(async context =>
            {
                // Resolved from the root provider on every error; the factory reads the caught
                // exception from the context features.
                var problemFactory = app.ApplicationServices.GetRequiredService<ProblemDetailsFactory>();
                var problemDetails = problemFactory.CreateProblemDetails(context);

                // Falls back to 500 when the factory leaves Status empty.
                context.Response.StatusCode = problemDetails.Status ?? StatusCodes.Status500InternalServerError;
                context.Response.ContentType = "application/problem+json";

                // The library options route the body through the custom converter, so subclass
                // fields such as validation errors are written.
                await context.Response.WriteAsync(JsonSerializer.Serialize(problemDetails,
                    PVADJsonSerializer.PVADJsonSerializerOptions));
            });
        });
    }
}
