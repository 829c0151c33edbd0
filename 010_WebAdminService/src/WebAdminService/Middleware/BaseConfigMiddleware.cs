using Microsoft.Extensions.Configuration;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;

namespace WebAdminService.Middleware;

/// <summary>
/// All middleware can be inherit this if they need to provide online change and OO get settings 
/// from config.
/// </summary>
public abstract class BaseConfigMiddleware
{
    private readonly IConfiguration configuration;

    public BaseConfigMiddleware(IConfiguration configuration)
    {
        this.configuration = configuration;
    }
    /// <summary>
    /// Binds the whole configuration again on every call, so each request sees values from a
    /// reloaded configuration.
    /// </summary>
    protected virtual WebAdminSettings GetAdminSettings()
    {
        return configuration.Get<WebAdminSettings>();
    }
}
