// Stand-in for Ocelot.Middleware.OcelotPipelineConfiguration (Ocelot is not served): the hook Startup sets before the proxying.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Ocelot.Middleware
{
    public class OcelotPipelineConfiguration
    {
        public Func<HttpContext, Func<Task>, Task> PreAuthenticationMiddleware { get; set; }
    }
}
