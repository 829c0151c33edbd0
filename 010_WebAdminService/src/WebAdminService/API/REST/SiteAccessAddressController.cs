/*
 * Exposes site access addresses under "api/Site". One route returns them without a site id, and
 * the other returns them for the site given in the path. Both actions have empty bodies and use
 * the same proc model, proc and parameter set with OverrideExecuteProcess set to true.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.SiteAccessAddressProc;
using SiteAccessAddressCollection = RASAdminEngine.Core.OutputModels.SiteAccessAddress[];

namespace WebAdminService.API.REST
{
    [Route("api/Site")]
    [ApiController]
    [RASGroupController("0-Infrastructure/Sites", "Access Address")]
    public class SiteAccessAddressController : RASBaseController
    {
        public SiteAccessAddressController(IHeaderService headerService) : base(headerService)
        {
        }

        [RASOperation(typeof(GetSiteAccessAddressesProcModel), typeof(GetSiteAccessAddressesProc),"__AllParameterSets",OverrideExecuteProcess = true)]

        [HttpGet("AccessAddresses")]

        [ProducesResponseType(typeof(SiteAccessAddressCollection), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetAccessAddresses()
        { }

        /// <summary>
        /// Unlike the uint ids in the other controllers, this id is a string. Both routes document
        /// an array of SiteAccessAddress.
        /// </summary>
        [RASOperation(typeof(GetSiteAccessAddressesProcModel), typeof(GetSiteAccessAddressesProc),"__AllParameterSets",OverrideExecuteProcess = true)]

        [HttpGet("{id}/AccessAddresses")]

        [ProducesResponseType(typeof(SiteAccessAddressCollection), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void GetAccessAddress(string id)
        { }
    }
}
