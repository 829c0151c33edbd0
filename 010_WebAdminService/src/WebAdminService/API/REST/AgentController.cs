using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AgentDiagnostic;
using RASAdminEngine.Processes.AgentProc;
using RASLogSrvType = RASAdminEngine.Processes.AgentProc.RASLogSrvType;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [RASGroupController("0-Infrastructure", "Agents")]
    [ApiController]
    public class AgentController : RASBaseController
    {
        public AgentController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager)
        {
        }

        /// <summary>
        /// Retrieves agent properties.
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">List of objects</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet]
        [ProducesResponseType(typeof(RASAgentInfo[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentProcModel), typeof(GetAgentProc), "ServerType")]
        public void GetAll([BindFromQuery] uint siteId, [BindFromQuery] RASServerType? serverType)
        {
        }

        /// <summary>
        /// Get agent by hostname
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("{server}")]
        [ProducesResponseType(typeof(RASAgentInfo[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentProcModel), typeof(GetAgentProc), "Server")]
        public void Get(string server, [BindFromQuery] uint siteId)
        {
        }

        /// <summary>
        /// Deletes an agent from a host.
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Agent deleted</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpDelete]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeRemoveAgentProc), "Server")]
        public void DeleteAgent([InputModel] ExecuteAgentProcModel procModel, [BindFromQuery] string server,
                                [BindFromQuery] uint siteId, [BindFromQuery] bool? force,
                                [BindFromQuery] string? username, [FromHeader] string? password)
        {
        }

        /// <summary>
        /// Updates an agent on a host.
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Update request sent to agent</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpPut]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeUpdateAgentProc), "Server")]
        public void UpdateAgent([InputModel] ExecuteAgentProcModel procModel, [BindFromQuery] string server,
                                [BindFromQuery] uint siteId, [BindFromQuery] bool? force,
                                [BindFromQuery] string? username, [FromHeader] string? password)
        {
        }

        /// <summary>
        /// Get RAS logs and save it to zip file
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Request succeeded</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("logs")]
        [ProducesResponseType(200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RetrieveAgentLogProcModel), typeof(RetrieveAgentLogProc), "Server", OverrideExecuteProcess = false)]
        [RASGroupOperation("Logs")]
        public async Task<IActionResult> GetLogs([BindFromQuery] string server, [BindFromQuery] uint siteId, [BindFromQuery] RASLogSrvType? serverType)
        {
            RASAdminEngine.Core.OutputModels.RASFiles res = (RASAdminEngine.Core.OutputModels.RASFiles)await ProcessRequest<RetrieveAgentLogProc>(CurrentModel).ConfigureAwait(true);

            string zipFilePath = res.ZipFilePath;
            var ms = FileManager.ReadToMemoryStream(zipFilePath);
            res.DeleteTempFiles();

            return File(ms, "application/octet-stream", $"RASAgentLogs.zip");
        }

        /// <summary>
        /// Set agent log level
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Log level was set</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpPut("logs")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetAgentLogLevelProc), "Server")]
        [RASGroupOperation("Logs")]
        public void Set([InputModel] SetAgentLogLevelProcModel procModel, [BindFromQuery] string server,
                        [BindFromQuery] uint siteId, [BindFromQuery] RASLogSrvType? serverType)
        {
        }

        /// <summary>
        /// Clear agent logs
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="204">Logs removed</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpDelete("logs")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(ClearAgentLogProc), "Server")]
        [RASGroupOperation("Logs")]
        public void Remove([InputModel] BaseAgentLogProcModel procModel, [BindFromQuery] string server,
                            [BindFromQuery] uint siteId, [BindFromQuery] RASLogSrvType? serverType)
        {
        }

        /// <summary>
        /// Agent diagnostic for RDS
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("Diagnostic/RDS")]
        [ProducesResponseType(typeof(RDSAgentDiagnostic), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentDiagnosticProcModel), typeof(GetAgentDiagnosticProc), "__AllParameterSets")]
        [RASGroupOperation("Diagnostics")]
        [BindFromController<RASAgentDiagnosticType>(RASAgentDiagnosticType.RDS)]
        public void GetRDSAgentDiagnostic([BindFromQuery] string Server, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Agent diagnostic for Provider
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("Diagnostic/Provider")]
        [ProducesResponseType(typeof(ProviderAgentDiagnostic), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentDiagnosticProcModel), typeof(GetAgentDiagnosticProc), "__AllParameterSets")]
        [RASGroupOperation("Diagnostics")]
        [BindFromController<RASAgentDiagnosticType>(RASAgentDiagnosticType.Provider)]
        public void GetProviderAgentDiagnostic([BindFromQuery] string Server, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Agent diagnostic for Gateway
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("Diagnostic/Gateway")]
        [ProducesResponseType(typeof(GatewayAgentDiagnostic), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentDiagnosticProcModel), typeof(GetAgentDiagnosticProc), "__AllParameterSets")]
        [RASGroupOperation("Diagnostics")]
        [BindFromController<RASAgentDiagnosticType>(RASAgentDiagnosticType.Gateway)]
        public void GetGatewayAgentDiagnostic([BindFromQuery] string Server, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Agent diagnostic for Guest
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("Diagnostic/Guest")]
        [ProducesResponseType(typeof(GuestAgentDiagnostic), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentDiagnosticProcModel), typeof(GetAgentDiagnosticProc), "__AllParameterSets")]
        [RASGroupOperation("Diagnostics")]
        [BindFromController<RASAgentDiagnosticType>(RASAgentDiagnosticType.Guest)]
        public void GetGuestAgentDiagnostic([BindFromQuery] string Server, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Agent diagnostic for Broker
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("Diagnostic/Broker")]
        [ProducesResponseType(typeof(BrokerAgentDiagnostic), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentDiagnosticProcModel), typeof(GetAgentDiagnosticProc), "__AllParameterSets")]
        [RASGroupOperation("Diagnostics")]
        [BindFromController<RASAgentDiagnosticType>(RASAgentDiagnosticType.Broker)]
        public void GetBrokerAgentDiagnostic([BindFromQuery] string Server, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Agent diagnostic for HALB Device
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("Diagnostic/HALBDevice")]
        [ProducesResponseType(typeof(HALBDeviceAgentDiagnostic), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentDiagnosticProcModel), typeof(GetAgentDiagnosticProc), "__AllParameterSets")]
        [RASGroupOperation("Diagnostics")]
        [BindFromController<RASAgentDiagnosticType>(RASAgentDiagnosticType.HALBDevice)]
        public void GetHALBDeviceAgentDiagnostic([BindFromQuery] string Server, [BindFromQuery] uint SiteId)
        {
        }

        /// <summary>
        /// Agent diagnostic for Enrollment Server
        /// <remarks>
        /// Required rights:
        /// * AdministratorsMsg
        /// </remarks>
        /// </summary>
        /// <response code="200">Object found</response>
        /// <response code="401">Unauthorized</response>
        /// <response code="404">Not found</response>
        [HttpGet("Diagnostic/EnrollmentServer")]
        [ProducesResponseType(typeof(EnrollmentServerAgentDiagnostic), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetAgentDiagnosticProcModel), typeof(GetAgentDiagnosticProc), "__AllParameterSets")]
        [RASGroupOperation("Diagnostics")]
        [BindFromController<RASAgentDiagnosticType>(RASAgentDiagnosticType.EnrollmentServer)]
        public void GetEnrollmentServerAgentDiagnostic([BindFromQuery] string Server, [BindFromQuery] uint SiteId)
        {
        }
    }
}
