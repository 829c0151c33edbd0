using Microsoft.AspNetCore.Mvc;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.LogonHoursProc;

using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Resolves to api/LogonHours, because [controller] becomes the class name minus its Controller
    /// suffix. The criteria and day plan controllers hardcode that same prefix, so renaming this
    /// class would move these endpoints away from theirs. Every action body is empty, so each
    /// endpoint is defined only by its RASOperation attribute: the proc model type, the proc type
    /// and a parameter set string. GetBySite and Get use the same proc types and differ only in
    /// that string, Name versus Id. Ids and SiteId are uint, so negative values cannot bind.
    /// Example paths: GET api/LogonHours?SiteId=0, GET api/LogonHours/5, PUT
    /// api/LogonHours/5/order.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings/Logon Hours", "0-Basic Operations")]
    [ApiController]
    public class LogonHoursController : RASBaseController
    {
        /// <param name="headerService">Header services</param>
        public LogonHoursController(IHeaderService headerService) : base(headerService)
        {

        }

        /// <summary>
        /// Returns a list of logon hours objects for a sites
        /// </summary>
        /// <param name="SiteId" example="0">Optional - Id of Site associated with objects. Default site is 0, which is the default site.</param>
        /// <param name="Name" example="">Optional - Logon hours object naem</param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(LogonHours[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetLogonHoursProcModel), typeof(GetLogonHoursProc), "Name")]
        public void GetBySite([BindFromQuery()] uint SiteId, [BindFromQuery()] string Name)
        {
        }

        /// <summary>
        /// Return the specified logon hours object
        /// </summary>
        /// <param name="id" example="0">Id of logon hours object.</param>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(LogonHours))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetLogonHoursProcModel), typeof(GetLogonHoursProc), "Id")]
        public void Get(uint id)
        {
        }

        /// <summary>
        /// Creates a new logon hours object
        /// </summary>
        [HttpPost()]
        [ProducesResponseType(201, Type = typeof(LogonHours))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewLogonHoursProc), "__AllParameterSets")]
        public void Create([InputModel] NewLogonHoursProcModel procModel)
        {

        }

        /// <summary>
        /// Updates logon hours object properties 
        /// </summary>
        /// <param name="id" example="0">Id of logon hours object.</param>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetLogonHoursProc), "Id")]
        public void Set([InputModel] SetLogonHoursProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Deletes an logon hours object 
        /// </summary>
        /// <param name="id" example="0">Id of logon hours object.</param>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveLogonHoursProcModel), typeof(RemoveLogonHoursProc), "Id")]
        public void Remove(uint id)
        {
        }

        /// <summary>
        /// Updates logon hours object priority
        /// </summary>
        /// <param name="id" example="0">Id of logon hours object.</param>
        [HttpPut("{id}/order")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetLogonHoursOrderProc), "Id")]
        public void SetPriority([InputModel] SetLogonHoursOrderProcModel procModel, uint id)
        {
        }
    }
}
