/*
 * Declares GET and PUT routes for a day plan under "{id}/DayPlan" on an abstract controller hidden
 * from API exploration. The action bodies are empty. Each method carries a RASOperation attribute
 * naming its process and model types and the "Id" key, plus response metadata: 200 with a
 * PermittedHourPlan for reads, 204 for updates, and 401 or 404 for either.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.DayPlanProc;
using WebAdminService.API.REST;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminServiceTests.REST
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class DayPlanController : RASBaseController
    {
        public DayPlanController(IHeaderService headerService) : base(headerService)
        {

        }

        [HttpGet("{id}/DayPlan")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PermittedHourPlan))]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(GetDayPlanProcModel), typeof(GetDayPlanProc), "Id")]
        public void GetDayPlan(uint id)
        {
        }

        [HttpPut("{id}/DayPlan")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(SetDayPlanProc), "Id")]
        public void UpdateDayPlan([InputModel] SetDayPlanProcModel procModel, uint id)
        {

        }
    }
}
