/*
 * Builds and runs the Cost Insights web API: services are registered on the builder first, then
 * the built app gets its middleware in the order requests pass through it, and Run blocks while
 * serving.
 */
using CostInsights.API.Config.Filters;
using CostInsights.API.DependencyInjection;
using CostInsights.API.Middleware;
using CostInsights.Domain.DTOs.CostInsightsSettings;
using CostInsights.Domain.Mapping;
using Microsoft.AspNetCore.Authentication.Cookies;
using RAS.KernelLib.Extensions;
using RAS.KernelLib.Filters;
using Serilog;

var builder = WebApplication.CreateBuilder(args);
builder.Host.UseSerilog((context, configuration) => configuration.ReadFrom.Configuration(context.Configuration));

// Binds the whole configuration root, not one section, to CostInsightsSettings.
builder.Services.Configure<CostInsightsSettings>(builder.Configuration);
builder.Services.AddControllers();
builder.Services.ConfigureCommonErrorServices();
builder.Services.AddAutoMapper(typeof(MappingProfile));
builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme).AddCookie();
builder.Services.AddRateLimiting();
builder.Services.AddDatabaseDependencies(builder.Configuration);
builder.Services.AddSwaggerGen(options =>
{
    options.SchemaFilter<EnumSchemaFilter>();
    options.OperationFilter<SwaggerResponseHeaderFilter>();
});

var app = builder.Build();
// Placed first so its handler wraps all later middleware and the controllers.
app.ConfigureExceptionHandler();
app.UseJobId();
app.UseSwagger();
app.UseSwaggerUI();
// Must precede UseAuthorization, which needs the user that the cookie scheme sets.
app.UseAuthentication();
app.UseAuthorization();
app.UseRateLimiter();
app.MapControllers();
app.Run();
