/*
 * Exposes one GET that invokes InvokeTestDetectClientIPProc with a service URL from the query
 * string and documents a string result.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.CmdsProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// The fixed route replaces the [controller] token, so the endpoint is api/DetectClientIP/Test
    /// rather than api/TestDetectClientIP/Test. On the action, nameof passes "ServiceURL" as the
    /// parameter set.
    /// </summary>
    [Route("api/DetectClientIP")]
    [ApiController]
    [RASGroupController("0-Infrastructure/Secure Gateways", "0-Basic Operations")]
    public class TestDetectClientIPController : RASBaseController
    {
        public TestDetectClientIPController(IHeaderService headerService) : base(headerService)
        {
        }

        [HttpGet("Test")]
        [ProducesResponseType(200, Type = typeof(string))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeTestDetectClientIPProcModel), typeof(InvokeTestDetectClientIPProc), nameof(InvokeTestDetectClientIPProcModel.ServiceURL))]
        public void TestDetectClientIP([BindFromQuery] string serviceURL)
        { }
    }
}
