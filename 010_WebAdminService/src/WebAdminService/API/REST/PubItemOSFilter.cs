using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.Parsing;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using Microsoft.AspNetCore.Mvc.Versioning;
using System;
using RASAdminEngine.Core.DataStructures.PublishingEnums;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Processes.PubFilterProc;

namespace WebAdminService.API.REST
{
	/// <summary>
	/// PubItemOSFilter class.
	/// </summary>
	[Route("api/[controller]")]
	[ApiController]
    public class PubItemOSFilter : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PubItemOSFilter"/> class.
        /// <param name="headerService">New header service <see cref="IHeaderService" />.</param>
        /// </summary>
        public PubItemOSFilter(IHeaderService headerService) : base(headerService)
        {
        }
        
        /// <summary>
        /// Set.
        /// </summary>
        /// <param name="procModel">Process model <see cref="SetPubItemClientOSFilterProcModel" />.</param>
        /// <param name="id">Resource Id.</param>
        /// <returns>The <see cref="Task{IActionResult}" />.</returns>
        [RASOperation(ParameterSetName = "Id")]
        [HttpPut("{id}/OS")]
        [ProducesResponseType(201)]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> Set([InputModel] SetPubItemClientOSFilterProcModel procModel, uint id)
        {
            //Process Model
            if (procModel == null)
                throw new RASOperationException($"Failed to bind to {TypeHelper.TypeName(procModel)}",
	                RASErrorCategory.PROCESS_MODEL);
            // The route id is assigned after body binding, so it always wins over any Id sent in
            // the body.
            procModel.Id = id;

            //Process
            var res = (PubItem) await ProcessRequest<BaseSetPubItemFilterProc>(procModel)
                .ConfigureAwait(true);

            // This PUT answers 201 rather than 204 and sends no body. The cast above throws for a
            // non-null result that is not a PubItem, so 201 is reached only past that check.
            return StatusCode(201);
        }
    }
}
