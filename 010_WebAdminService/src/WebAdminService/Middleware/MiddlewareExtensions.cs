/*
 * Holds the registration helpers that Startup calls to place each custom middleware in the
 * pipeline. Most of them only register a middleware type for the container to construct. The
 * security headers, file server and root redirect helpers instead build their setup once, at
 * registration time, from the values present at that moment.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Rewrite;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;


namespace WebAdminService.Middleware;

public static class MiddlewareExtensions
{
    /// <summary>
    /// Use security headers middleware
    /// </summary>
    /// <param name="app">The application builder</param>
    /// <param name="config">The func configuration of the security headers</param>
    /// <returns>IApplicationBuilder instance</returns>
    public static IApplicationBuilder UseSecurityHeadersMiddleware(this IApplicationBuilder app, Action<SecurityHeadersBuilder> config)
    {
        // A null configurator throws before any middleware is registered.
        if (config == null)
            throw new RASOperationException(ErrorCode.NullInformation, ResourceName.Configuration);

        //Since we do not want our configurator to configure our policy 
        //we use a special builder which will return a new policy to use.
        var builder = new SecurityHeadersBuilder();
        config(builder);//call configurator
        // The built policy is passed to the middleware as a constructor argument, so every request
        // uses this one policy.
        var policy = builder.Build();

        return app.UseMiddleware<SecurityHeadersMiddleware>(policy);
    }

    internal static IApplicationBuilder UseMPEnabledMiddleware(this IApplicationBuilder app)
    {
        return app.UseMiddleware<MPEnabledMiddleware>();
    }
    internal static IApplicationBuilder UseMP404RedirectionMiddleware(this IApplicationBuilder app)
    {
        return app.UseMiddleware<MP404RedirectionMiddleware>();
    }

    internal static IApplicationBuilder UseMPHandleConfigMiddleware(this IApplicationBuilder app)
    {
        return app.UseMiddleware<MPHandleConfigMiddleware>();
    }

    internal static IApplicationBuilder UseRESTEnabledMiddleware(this IApplicationBuilder app)
    {
        return app.UseMiddleware<RESTEnabledMiddleware>();
    }

    internal static IApplicationBuilder UseRESTRewriteAPIPathsMiddleware(this IApplicationBuilder app)
    {
        return app.UseMiddleware<RESTRewriteAPIPathsMiddleware>();
    }

    internal static IApplicationBuilder UseRASFileServer(this IApplicationBuilder app, IConfiguration configuration)
    {
        // Unlike the middlewares derived from BaseConfigMiddleware, this binds the settings only
        // once, so a changed BasePath does not move the file server while the app keeps running.
        var webAdminSettings = configuration.Get<WebAdminSettings>();
        // UseFileServer serves static files and default documents such as index.html for requests
        // under /BasePath.
        return app.UseFileServer("/" + webAdminSettings.WebAdminService.WebConsole.BasePath);
    }

    internal static IApplicationBuilder UseRASRewriter(this IApplicationBuilder app, IConfiguration configuration)
    {
        var webAdminSettings = configuration.Get<WebAdminSettings>();

        // The pattern ^$ matches only an empty path, which is how the rewrite middleware sees a
        // request for the site root, so / is redirected to the console base path.
        var options = new Microsoft.AspNetCore.Rewrite.RewriteOptions()
            .AddRedirect(@"^$", webAdminSettings.WebAdminService.WebConsole.BasePath);
        return app.UseRewriter(options);
    }
}
