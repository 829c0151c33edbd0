/*
 * Builds a site's list of client access addresses from three lists fetched through the base
 * class's GetListOfListObj: HALB settings, gateways and custom routes, in that order. HALB
 * settings and gateways whose instance is disabled are skipped. Their plain and SSL ports are
 * reported as 0 when the matching payload or port is disabled. Custom routes are all included with
 * their stored ports, and each entry is tagged with the RoutingType of its source.
 */
namespace RASAdminEngine.Core.Process
{
    using System.Collections.Generic;
    using System.Linq;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;

    /// <summary>
    /// Provides functionality to GetListOfAccessAddresses.
    /// </summary>
    public class SiteAccessAddressProcessHelper : ListsProcessHelper
    {
        /// <summary>
        /// Initializes a new instance of the SiteAccessAddressProcessHelper class.
        /// </summary>
        /// <param name="session"> Session object for remote server </param>
        public SiteAccessAddressProcessHelper(IRemoteSettings session)
            : base(session)
        {
        }

        /// <summary>
        /// Public Method to GetListofAccessAddresses.
        /// </summary>
        /// <param name="SiteId">SiteId.</param>
        /// <returns>List of SiteAccessAddress objects</returns>
        public List<SiteAccessAddress> GetListOfAccessAddresses(uint SiteId)
        {
            var siteAccessAddresses = new List<SiteAccessAddress>();

            // Cast assumes every object returned for RASObject.HALB is a HALBSettings; any other
            // type throws InvalidCastException.
            var halbSettings = GetListOfListObj(RASObject.HALB, SiteId).Cast<HALBSettings>().ToList();
            foreach (var setting in halbSettings)
            {
                // skip HALB settings with disabled instance
                if (!setting.EnableHALBInstance)
                {
                    continue;
                }

                uint port;
                uint sslPort;
                // A disabled payload gives 0 instead of the configured port. For example, with the
                // gateway payload off and SSL on at 443, Port is 0 and SSLPort is 443.
                port = (uint)(setting.EnableGatewayPayload ? setting.GatewayConfig.Port : 0);
                sslPort = (uint)(setting.EnableSSLPayload ? setting.SSLConfig.GatewayConfig.Port : 0);

                siteAccessAddresses.Add(new SiteAccessAddress(RoutingType.HALB)
                {
                    Name = setting.Name,
                    Description = setting.Description,
                    PublicAddress = setting.PublicAddress,
                    IPs = setting.GetHALBIPs(),
                    Port = port,
                    SSLPort = sslPort
                });
            }

            // Gateway entries take their Name from the gateway's Server, not from a separate name
            // field.
            var gateways = GetListOfListObj(RASObject.Gateway, SiteId).Cast<Gateway>().ToList();
            foreach (var gateway in gateways)
            {
                // skip gateways with disabled instance
                if (!gateway.Enabled)
                {
                    continue;
                }

                uint port;
                uint sslPort;
                // Same 0-when-disabled rule as HALB, driven by EnableGatewayPort and EnableSSL.
                port = (uint)(gateway.EnableGatewayPort ? gateway.GatewayPort : 0);
                sslPort = (uint)(gateway.EnableSSL ? gateway.SSLPort : 0);

                siteAccessAddresses.Add(new SiteAccessAddress(RoutingType.Gateway)
                {
                    Name = gateway.Server,
                    Description = gateway.Description,
                    PublicAddress = gateway.PublicAddress,
                    IPs = gateway.IPs,
                    Port = port,
                    SSLPort = sslPort
                });
            }

            // Custom routes have no enabled flag here, and IPs is not set on their entries.
            var customRoutings = GetListOfListObj(RASObject.CustomRoute, SiteId).Cast<CustomRoute>().ToList();
            foreach (var customRouting in customRoutings)
            {
                siteAccessAddresses.Add(new SiteAccessAddress(RoutingType.Custom)
                {
                    Name = customRouting.Name,
                    Description = customRouting.Description,
                    PublicAddress = customRouting.PublicAddress,
                    Port = customRouting.Port,
                    SSLPort = customRouting.SSLPort
                });
            }

            // An empty list is returned when all three sources are empty or every HALB setting and
            // gateway is disabled.
            return siteAccessAddresses;
        }
    }
}
