/*
 * Registers the custom factory as a transient ProblemDetailsFactory, so resolving that service, as
 * the exception middleware does, yields the library's error bodies.
 */
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;
using RAS.KernelLib.Factory;

namespace RAS.KernelLib.Extensions;

public static class ServiceExtension
{
    public static void ConfigureCommonErrorServices(this IServiceCollection services)
    {
        services.AddTransient<ProblemDetailsFactory, PVADProblemDetailsFactory>();
    }
}
