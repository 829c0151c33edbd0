/*
 * Mirrors a Serilog configuration section: sinks to load, minimum levels with per-namespace
 * overrides, output targets, enrichers and shared properties. The constructors create the nested
 * objects and lists, so every section exists on a new instance. By default logging is at
 * Information level, with the Entity Framework Core, ASP.NET Core diagnostics and kernel library
 * namespaces raised to Fatal.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
    public class SerilogConfig
    {
        public List<string> Using { get; set; } = new List<string>();

        public MinimumLevelConfig MinimumLevel { get; set; }

        public List<WriteToConfig> WriteTo { get; set; }

        public List<string> Enrich { get; set; } = new List<string>();

        public PropertiesConfig Properties { get; set; }

        public SerilogConfig()
        {
            MinimumLevel = new MinimumLevelConfig();
            WriteTo = new List<WriteToConfig>();
            Properties = new PropertiesConfig();
        }
    }

    public class PropertiesConfig
    {
        /// <summary>
        /// Newtonsoft.Json reads and writes this property under the snake-case key application_id.
        /// </summary>
        [JsonProperty("application_id")]
        public string ApplicationId { get; set; } = "cost insights service";
    }

    public class MinimumLevelConfig
    {
        public string Default { get; set; } = "Information";

        public OverrideConfig Override { get; set; }

        public MinimumLevelConfig()
        {
            Override = new OverrideConfig();
        }
    }

    public class OverrideConfig
    {
        /// <summary>
        /// Each dotted JsonProperty name maps an override to its namespace key, which cannot be
        /// written as a C# identifier.
        /// </summary>
        [JsonProperty("Microsoft.Hosting.Lifetime")]
        public string MicrosoftHostingLifetime { get; set; } = "Information";

        [JsonProperty("Microsoft.EntityFrameworkCore")]
        public string MicrosoftEntityFrameworkCore { get; set; } = "Fatal";

        [JsonProperty("Microsoft.AspNetCore.Diagnostics")]
        public string MicrosoftAspNetCoreDiagnostics { get; set; } = "Fatal";

        [JsonProperty("RAS.KernelLib")]
        public string RASKernelLib { get; set; } = "Fatal";
    }

    public class WriteToConfig
    {
        /// <summary>
        /// Each sink defaults to the console with an empty ArgsConfig.
        /// </summary>
        public string Name { get; set; } = "Console";

        public ArgsConfig Args { get; set; }

        public WriteToConfig()
        {
            Args = new ArgsConfig();
        }
    }
}
