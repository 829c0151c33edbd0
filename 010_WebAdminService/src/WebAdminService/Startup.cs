/*
 * Configures the host: it registers MVC, SignalR, the API gateway and the engine's services,
 * builds the request pipeline, and passes the session policy and the native log level to the
 * engine. The constructor keeps a snapshot of the bound settings, and ConfigureServices applies it
 * once. Configure then subscribes to settings changes, so a later change to the session or logging
 * section is applied again through ChangeConfig and becomes the new snapshot. Requests under
 * /perfmon branch off to the gateway before any other middleware. Every other request runs through
 * the exception handler first and then through the rest of the chain in order.
 */
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpsPolicy;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.ResponseCaching;
using Microsoft.AspNetCore.ResponseCompression;
using Microsoft.AspNetCore.Rewrite;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Ocelot.DependencyInjection;
using Ocelot.Middleware;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;
using WebAdminService.API.REST;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Services;
using WebAdminService.API.SignalR;
using WebAdminService.Helpers;
using WebAdminService.Logging;
using WebAdminService.Middleware;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;




namespace WebAdminService;



public class Startup
{
    private readonly IWebHostEnvironment HostingEnvironment;
    private readonly Microsoft.Extensions.Configuration.IConfiguration Configuration;
    /// <summary>
    /// Holds the last applied settings; OnChange compares new settings against it, and ChangeConfig
    /// reads it before it is replaced.
    /// </summary>
    private WebAdminSettings previousConfig = null;

    [System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2026:Methods annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code", Justification = "<Pending>")]
    public Startup(Microsoft.Extensions.Configuration.IConfiguration configuration, IWebHostEnvironment env)
    {
        Configuration = configuration;
        HostingEnvironment = env;
        // A null configuration throws here, before any settings are bound from it.
        if (Configuration == null)
            throw new RASOperationException(ErrorCode.NullInformation, ResourceName.Configuration);
        previousConfig = Configuration.Get<WebAdminSettings>();
    }

    public void ConfigureServices(IServiceCollection services)
    {
        services.Configure<WebAdminSettings>(Configuration);
        services.AddMvc(options =>
        {
            // Endpoint routing is turned off so that UseMvc at the end of Configure can serve the
            // MVC routes.
            options.EnableEndpointRouting = false;
            options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true; // the engine's models (some with nullable annotations) check their own parameters
            // The default profile forbids caching anywhere; an action uses it by naming it.
            options.CacheProfiles.Add("default", new CacheProfile { NoStore = true, Location = ResponseCacheLocation.None });
        }).AddNewtonsoftJson(options => options.SerializerSettings.ContractResolver = new IgnoreNonPublicPropertiesContractResolver());
        services.AddSignalR().AddHubOptions<ProcessHub>(ConfigureHubOptions);
        services.AddResponseCompression();
        services.AddResponseCaching();
        services.AddRateLimiting();
        services.AddHttpsRedirection(ConfigureHttpsRedirection);
        services.AddCors();
        services.AddHttpContextAccessor();
        services.AddSingleton<IHeaderService, HeaderService>();
        services.AddSingleton<IFileManager, FileManager>();
        // The instance returned by the engine is registered as it is, so ExceptionHandler resolves
        // that same object.
        services.AddSingleton(ProcessEngine.GetService<ILocalizationService>());
        services.AddOcelot(Configuration);
        services.AddLogging(logging => logging.AddProvider(new WebAdminLogProvider(new CRemoteSettings())));

        ProcessEngine.AddSingleton<IWebAdminConfiguration>(new WebAdminConfiguration());
        // The session policy and log level are pushed to the engine at startup; after that only
        // ChangeConfig updates them.
        SetContextPolicy(Configuration);
        SetLogging(previousConfig);
    }

    public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IOptionsMonitor<WebAdminSettings> monitor, ILogger<Startup> logger)
    {
        if (env.IsDevelopment())
        {
            // In development any origin may call with credentials, and with any method or header.
            app.UseCors(c =>
                c.SetIsOriginAllowed(_ => true) // allow all
                    .AllowAnyMethod()
                    .AllowAnyHeader()
                    .AllowCredentials()
                );
        }
        else
        {
            app.UseHsts();
            app.UseHttpsRedirection();
        }
        // Requests under /perfmon leave the main pipeline here, so none of the middleware
        // registered below, ExceptionHandler included, runs for them.
        app.MapWhen(context => context.Request.Path.StartsWithSegments(new PathString(@"/perfmon"), StringComparison.CurrentCultureIgnoreCase),
           appBuilder =>
           {
               var c = new OcelotPipelineConfiguration
               {
                   // This is our first Authentication Checkpoint
                   PreAuthenticationMiddleware = async (context, next) =>
                   {
                       // This branch reads the auth_token cookie, not the header that
                       // ExceptionHandler reads. A missing token, or a session that is not online,
                       // gets 401 and the request is not forwarded.
                       var AuthToken = context.Request.Cookies["auth_token"];
                       if (AuthToken == null ||
                           !ContextManager.Context(AuthToken).IsOnline())
                       {
                           context.Response.StatusCode = 401;

                           // Need to call next.Invoke(); otherwise request will drop right here...
                           return;
                       }
                       await next.Invoke().ConfigureAwait(true);
                   }
               };
               // Wait blocks startup until the gateway pipeline has been built.
               appBuilder.UseOcelot(c).Wait();
           });
        // Registered first in the main branch so that it wraps every middleware and endpoint after
        // it and catches their exceptions.
        app.UseMiddleware<ExceptionHandler>();

        app.UseSecurityHeadersMiddleware(config =>
        {
            config.UseDefaultSecurityHeaders();
        });
        app.UseHttpsRedirection();
        app.UseResponseCompression();
        app.UseResponseCaching();
        app.UseRESTRewriteAPIPathsMiddleware();
        app.UseRouting();
        app.UseRateLimiter();
        // Disabled /process/ paths are stopped before anything else. The case redirect and
        // single-page fallback then wrap everything after them, including config.json, the hub,
        // the controllers and the file server, so a 404 from any of these can trigger the
        // index.html retry.
        app.UseMPEnabledMiddleware();
        app.UseMP404RedirectionMiddleware();
        app.UseMPHandleConfigMiddleware();
        app.UseRESTEnabledMiddleware();
        // The SignalR hub answers at /process, under the same prefix that MPEnabledMiddleware
        // blocks when the console is disabled.
        app.UseEndpoints(routes => routes.MapHub<ProcessHub>("/process"));

        app.UseEndpoints(endpoints =>
        {
            endpoints.MapControllers();
        });

        // Static console files are served only for requests that the endpoints passed on, and the
        // root redirect comes after the file server.
        app.UseRASFileServer(Configuration);
        app.UseRASRewriter(Configuration);
        if (monitor != null)
        {
            // Settings are compared with the snapshot, and only a differing value triggers
            // ChangeConfig and replaces the snapshot. ChangeConfig must run before the
            // replacement, because it compares each section against the old snapshot.
            monitor.OnChange(config =>
            {
                if (previousConfig == null || !config.Equals(previousConfig))
                {
                    ChangeConfig(logger, config);
                    previousConfig = config;
                }

            });
        }
        app.UseMvc();
    }
    private void ChangeConfig(ILogger<Startup> logger, WebAdminSettings config)
    {
        // Each section is compared on its own, so a change to one section does not reapply the
        // other.
        if (!config.WebAdminService.Session.Equals(previousConfig.WebAdminService.Session))
        {
            logger.LogInformation("WebAdminSettings changing - Updating context policy");
            SetContextPolicy(config);
        }

        if (!config.Logging.Equals(previousConfig.Logging))
        {
            logger.LogInformation("WebAdminSettings changing - Updating log settings");
            SetLogging(config);
        }
    }

    private void SetContextPolicy(Microsoft.Extensions.Configuration.IConfiguration configuration)
    {
        var webAdminSettings = configuration.Get<WebAdminSettings>();
        SetContextPolicy(webAdminSettings);
    }

    private void SetContextPolicy(WebAdminSettings webAdminSettings)
    {
        ContextPolicy contextPolicy = null;

        // Both values are given in minutes in settings, e.g. Expire 20 and DisconnectDelay 2 give
        // 20 and 2 minutes.
        contextPolicy = new ContextPolicy()
        {
            Expire = TimeSpan.FromMinutes(webAdminSettings.WebAdminService.Session.Expire),
            DisconnectDelay = TimeSpan.FromMinutes(webAdminSettings.WebAdminService.Session.DisconnectDelay),
            OnSessionTimeout = ContextManager.OnSessionTimeout
        };
        //Extend timeouts for debugging
        if (HostingEnvironment.IsDevelopment())
        {
            // In development both values grow by one day, e.g. 20 minutes becomes 1 day 20
            // minutes.
            contextPolicy.Expire = contextPolicy.Expire.Add(TimeSpan.FromDays(1));
            contextPolicy.DisconnectDelay = contextPolicy.DisconnectDelay.Add(TimeSpan.FromDays(1));
        }


        ContextManager.SetContextCreationPolicy(contextPolicy);
    }

    private void SetLogging(WebAdminSettings webAdminSettings)
    {
        // Only the Default entry of the WebAdmin log level map is used.
        var logLevel = webAdminSettings.Logging.WebAdmin.LogLevel["Default"];

        // The return value is ignored, so a failed parse leaves adminLogLevel at its default
        // value, Trace. The parse is case-sensitive.
        Enum.TryParse(logLevel, out LogLevel adminLogLevel);

        var weblogs = RASLogger.TranslateLogLevel(adminLogLevel);
        // The native side receives only two levels: information is passed as it is, and any other
        // translated level is replaced by warning.
        if (weblogs != InternalLogLevel.EVENTLOG_INFORMATION_TYPE)
            weblogs = InternalLogLevel.EVENTLOG_WARNING_TYPE;
        NativeMethods.Sett_WebAdminLogs((uint)weblogs);
    }


    private void ConfigureHubOptions(HubOptions<ProcessHub> hubOptions)
    {
        // A client that sends nothing for five minutes is treated as disconnected.
        hubOptions.ClientTimeoutInterval = TimeSpan.FromMinutes(5);
        if (HostingEnvironment.IsDevelopment())
        {
            hubOptions.EnableDetailedErrors = true;
        }
    }


    private void ConfigureHttpsRedirection(HttpsRedirectionOptions options)
    {
        try
        {
            var endpoint = Configuration["Kestrel:Endpoints:HttpsDefaultCert:Url"];
            var portString = endpoint.Split(':')[2];
            int httpsPort = int.Parse(portString, System.Globalization.CultureInfo.CurrentCulture);
            // 308 is a permanent redirect that keeps the method; development uses 307, its
            // temporary form.
            int code = 308;
            if (HostingEnvironment.IsDevelopment())
                code = 307;
            options.RedirectStatusCode = code;

            options.HttpsPort = httpsPort;

        }
        catch (Exception)
        {
            //ignored
        }

    }

}
