// Stand-in for Ocelot.Middleware.OcelotMiddlewareExtensions (Ocelot is not served): runs the pre-authentication hook,
// then hands the request to the Yarp.ReverseProxy routes that AddOcelot made from the "Routes" settings.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;

namespace Ocelot.Middleware
{
    public static class OcelotMiddlewareExtensions
    {
        public static Task<IApplicationBuilder> UseOcelot(this IApplicationBuilder builder, OcelotPipelineConfiguration pipelineConfiguration)
        {
            builder.UseRouting();
            if (pipelineConfiguration?.PreAuthenticationMiddleware != null)
                builder.Use(pipelineConfiguration.PreAuthenticationMiddleware);
            builder.UseEndpoints(endpoints => endpoints.MapReverseProxy());
            return Task.FromResult(builder);
        }
    }
}
