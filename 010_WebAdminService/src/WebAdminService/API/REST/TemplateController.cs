using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Abstract and hidden from API descriptions. ASP.NET Core does not treat abstract classes as
    /// controllers, so these actions are reached only through concrete subclasses. No route prefix
    /// is declared here.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class TemplateController : RASBaseController
    {
        /// <summary>
        /// Subclasses pass the header service through to RASBaseController.
        /// </summary>
        public TemplateController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Gets all Templates in the RDS environment
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The site could not be found.</response>
        [HttpGet]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.Template.Template[]), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateProcModel), typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateProc), "Name")]
        public void GetBySite([BindFromQuery] uint SiteId, [BindFromQuery] string Name)
        {
        }

        /// <summary>
        /// Gets a Template by its ID.
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template could not be found.</response>
        [HttpGet("{id}")]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.Template.Template), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateProcModel), typeof(RASAdminEngine.Processes.TemplateProc.GetTemplateProc), "Id")]
        public void Get(uint id)
        {
        }


        /// <summary>
        /// Sets a Template, HTTP 204 status code will be returned if operation is successful.
        /// If operation is successful, Get All Template returns an updated template list.
        /// </summary>
        /// <response code="204">An empty object if successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template could not be found.</response>
        [HttpPut("{id}")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.SetTemplateProc), "Id")]
        public void Set([InputModel] RASAdminEngine.Processes.TemplateProc.SetTemplateProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Removes a Template, returns a HTTP 204 status code on successful completion. 
        /// If operation is successful, Get All Templates returns an updated Template list.
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template could not be found.</response>
        [HttpDelete("{id}")]
        [ProducesResponseType(typeof(RASAdminEngine.Core.OutputModels.Template.Template), StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.RemoveTemplateProcModel), typeof(RASAdminEngine.Processes.TemplateProc.RemoveTemplateProc), "Id")]
        public void Remove(uint id)
        {
        }

        /// <summary>
        /// Puts the Template in maintenance mode.
        /// This operation will update the console, Rename the current template, and stop on new Desktops or Template VMs from being created. Windows Update can be installed on the Template.
        /// Maintenance mode renames the Template by adding MTC - to the front of the template name to indicate it is in maintenance.
        /// 
        /// Only one instance of Template maintenance can be active per site. A site will allow a maximum of 2 Templates.
        /// If another Template goes into maintenance mode, an error will be produced. Additionally, after an existing Template exits MTC mode, 
        /// another Template may enter MTC mode. This is to prevent impact to the VDI environment.
        /// 
        /// Note: When a Template is placed into MTC mode the console will display an alert to make users aware of the maintenance activities.
        /// You can stop an ongoing update of desktops if there are some stuck desktops by specifying the optional parameter
        /// forceStopUpdateDesktops=true. However this will make the just updated desktops (which already got updated to an new image) stuck in update
        /// and cause those desktops not accessible until you run another change desktop desktop assignment,
        /// similiar double updates will also happen when you run new desktop update with this parameter set to false.
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template or VDIHost could not be found.</response>
        [HttpPost("{id}/EnterMaintenance")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.InvokeTemplateProcModel), typeof(RASAdminEngine.Processes.TemplateProc.InvokeTemplateProc), "Id")]
        [BindFromController<RASAdminEngine.Processes.TemplateProc.TemplateCmd>(RASAdminEngine.Processes.TemplateProc.TemplateCmd.EnterMaintenance)]
        public void EnterMaintenance(uint id, [BindFromQuery(nameof(RASAdminEngine.Processes.TemplateProc.InvokeTemplateProcModel.ForceStopUpdateHosts))] bool? forceStopUpdateDesktops)
        {
        }

        /// <summary>
        /// Pulls the Template out of maintenance mode. Maintenance mode renames the Template by removing the MTC - to the front of the template name.
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template or VDIHost could not be found.</response>
        [HttpPost("{id}/ExitMaintenance")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.InvokeTemplateProcModel), typeof(RASAdminEngine.Processes.TemplateProc.InvokeTemplateProc), "Id")]
        [BindFromController<RASAdminEngine.Processes.TemplateProc.TemplateCmd>(RASAdminEngine.Processes.TemplateProc.TemplateCmd.ExitMaintenance)]
        public void ExitMaintenance(uint id, [BindFromQuery(nameof(RASAdminEngine.Processes.TemplateProc.InvokeTemplateProcModel.ForceStopUpdateHosts))] bool? forceStopUpdateDesktops)
        {
        }

        /// <summary>
        /// Deploys new RDS VDI Hosts from an existing (running) RDS VDI Host.
        /// </summary>
        /// <response code="200">Operation was successful</response>
        /// <response code="401">Specified PSCredential may be incorrect</response>
        /// <response code="404">The Template or VDIHost could not be found.</response>
        [HttpPost("{id}/RecreateDesktops")]
        [ProducesResponseType(StatusCodes.Status204NoContent)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [RASOperation(typeof(RASAdminEngine.Processes.TemplateProc.InvokeTemplateProcModel), typeof(RASAdminEngine.Processes.TemplateProc.InvokeTemplateProc), "Id", OverrideExecuteProcess = false)]
        [BindFromController<RASAdminEngine.Processes.TemplateProc.TemplateCmd>(RASAdminEngine.Processes.TemplateProc.TemplateCmd.RecreateDesktops)]
        public async Task<IActionResult> RecreateHosts(uint id, [BindFromQuery] string vdiHostId)
        {
            // RecreateHosts runs its own body (OverrideExecuteProcess = false). The command is
            // fixed to RecreateDesktops by BindFromController.
            var procModel = (RASAdminEngine.Processes.TemplateProc.InvokeTemplateProcModel)CurrentModel;
            // A missing or empty vdiHostId means every host is recreated: null or "" sets
            // RecreateAllHosts to true, while "12" sets it to false.
            procModel.RecreateAllHosts = string.IsNullOrEmpty(vdiHostId);
            await ProcessRequest<RASAdminEngine.Processes.TemplateProc.InvokeTemplateProc>(procModel).ConfigureAwait(true);
            // The process result is discarded; success is always 204.
            return StatusCode(StatusCodes.Status204NoContent);
        }
    }
}
