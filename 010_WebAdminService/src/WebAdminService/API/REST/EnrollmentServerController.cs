using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.EnrollmentServerProc;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;


namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("0-Infrastructure/Enrollment Servers", "0-Basic Operations")]
    public class EnrollmentServerController : RASBaseController
    {
        public EnrollmentServerController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Gets the Enrollment Server by site Id
        /// Server i s optional
        /// </summary>
        [HttpGet()]
        [ProducesResponseType(200, Type = typeof(EnrollmentServer[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetEnrollmentServerProcModel), typeof(GetEnrollmentServerProc), nameof(GetEnrollmentServerProcModel.Server))]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Server) { }

        /// <summary>
        /// Gets the Enrollment Server by ID
        /// </summary>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(EnrollmentServer))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetEnrollmentServerProcModel), typeof(GetEnrollmentServerProc), nameof(GetEnrollmentServerProcModel.Id))]
        public void Get(uint id) { }

        /// <summary>
        /// Creates/registers a new Enrollment Server
        /// </summary>
        /// <param name="noInstall">Skip the installation of the agent on the RAS Enrollment server</param>
        /// <param name="username">Username for rights to connect to Enrollment Client</param>
        /// <param name="password">Password for rights to connect to Enrollment Client</param>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(EnrollmentServer))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewEnrollmentServerProc), nameof(NewEnrollmentServerProcModel.Server))]
        public void Create([InputModel] NewEnrollmentServerProcModel procModel, [BindFromQuery] bool? noInstall, [BindFromQuery] string username, [FromHeader] string password, [BindFromQuery] bool? noFireWallRules) { }

        /// <summary>
        /// Updates the given Enrollment Server
        /// </summary>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetEnrollmentServerProc), nameof(SetEnrollmentServerProcModel.Id))]
        public void Set([InputModel] SetEnrollmentServerProcModel procModel, uint id) { }


        /// <summary>
        /// Removes the given Enrollment Server 
        /// </summary>
        /// <param name="noUninstall">Skip the uninstallation of the agent on the RAS Enrollment server</param>
        /// <param name="username">Username to connect to RAS Enrollment server</param>
        /// <param name="password">Password for to connect to RAS Enrollment server</param>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveEnrollmentServerProcModel), typeof(RemoveEnrollmentServerProc), nameof(RemoveEnrollmentServerProcModel.Id))]
        public void Remove([BindFromQuery] bool? noUninstall, [BindFromQuery] string username, [FromHeader] string password, uint id) { }
    }
}
