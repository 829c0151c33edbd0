// Stand-in for Ocelot.DependencyInjection.ServiceCollectionExtensions (Ocelot is not served): reads Ocelot's "Routes"
// settings (UpstreamPathTemplate, DownstreamPathTemplate, DownstreamScheme, DownstreamHostAndPorts) as Yarp.ReverseProxy
// routes and clusters, read again whenever the settings change.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using Yarp.ReverseProxy.Configuration;
using Yarp.ReverseProxy.Transforms;

namespace Ocelot.DependencyInjection
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Returns the service collection, whereas Ocelot's AddOcelot returns an IOcelotBuilder.
        /// Route settings other than the four read below are ignored.
        /// </summary>
        public static IServiceCollection AddOcelot(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddReverseProxy();
            services.AddSingleton<IProxyConfigProvider>(new RoutesConfigProvider(configuration));
            return services;
        }

        private sealed class RoutesConfigProvider(IConfiguration configuration) : IProxyConfigProvider
        {
            public IProxyConfig GetConfig()
            {
                var routes = new List<RouteConfig>();
                var clusters = new List<ClusterConfig>();
                var section = configuration.GetSection("Routes");
                foreach (var route in section.GetChildren())
                {
                    var id = "route" + route.Key;
                    var destinations = route.GetSection("DownstreamHostAndPorts").GetChildren().ToDictionary(
                        hp => hp.Key,
                        hp => new DestinationConfig { Address = $"{route["DownstreamScheme"] ?? "http"}://{hp["Host"]}:{hp["Port"]}" });
                    clusters.Add(new ClusterConfig { ClusterId = id, Destinations = destinations });
                    routes.Add(new RouteConfig
                    {
                        RouteId = id,
                        ClusterId = id,
                        Match = new RouteMatch { Path = CatchAll(route["UpstreamPathTemplate"]) },
                    }.WithTransformPathRouteValues(CatchAll(route["DownstreamPathTemplate"])));
                }
                return new RoutesConfig(routes, clusters, section.GetReloadToken());
            }

            // Ocelot's last placeholder takes the rest of the path: "/perfmon/{url}" is "/perfmon/{**url}" in routing terms.
            private static string CatchAll(string template)
            {
                var open = template?.LastIndexOf('{') ?? -1;
                return open < 0 ? template : template.Insert(open + 1, "**");
            }
        }

        private sealed class RoutesConfig(IReadOnlyList<RouteConfig> routes, IReadOnlyList<ClusterConfig> clusters, IChangeToken changeToken) : IProxyConfig
        {
            public IReadOnlyList<RouteConfig> Routes { get; } = routes;
            public IReadOnlyList<ClusterConfig> Clusters { get; } = clusters;
            public IChangeToken ChangeToken { get; } = changeToken;
        }
    }
}
