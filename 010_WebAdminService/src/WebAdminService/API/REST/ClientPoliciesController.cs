using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Helpers;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Processes.ClientPolicyProc;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Controller representing the client policies under the site.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("4-Policies", "0-Basic Operations")]
    [ApiController]
    public class ClientPoliciesController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientPoliciesController"/> class.
        /// </summary>
        /// <param name="headerService">A header service to extract settings.</param>
        /// <param name="fileManager">A file manager service.</param>
        public ClientPoliciesController(IHeaderService headerService, IFileManager fileManager) : base(headerService, fileManager)
        {
        }

        /// <summary>
        /// Get details of client policy by name
        /// </summary>
        /// <param name="name">Client policy name.</param>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(ClientRules[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetClientPolicyProcModel), typeof(GetClientPolicyProc), "Name")]
        public void GetByName([BindFromQuery] string name)
        {
        }

        /// <summary>
        /// Get details of client policy by Id
        /// </summary>
        /// <param name="id">Policy Id.</param>
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(ClientRules))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetClientPolicyProcModel), typeof(GetClientPolicyProc), "Id")]
        public void Get(uint id)
        {
        }

        /// <summary>
        /// Create a new client policy.
        /// </summary>
        /// <param name="procModel"></param>
        [HttpPost]
        [ProducesResponseType(201, Type = typeof(ClientRules))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewClientPolicyProc),"Name")]
        public void Create([InputModel] NewClientPolicyProcModel procModel)
        {
        }

        /// <summary>
        /// Update the client policy settings.
        /// </summary>
        /// <param name="id">Policy Id.</param>
        /// <param name="procModel">The new client policy settings.</param>
        [HttpPut("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetClientPolicyProc), "Id")]
        public void Set([InputModel] SetClientPolicyProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Delete client policy.
        /// </summary>
        /// <param name="id">Policy Id.</param>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveClientPolicyProcModel), typeof(RemoveClientPolicyProc), "Id")]
        public void Remove(uint id)
        {
        }

        /// <summary>
        /// Duplicate client policy.
        /// </summary>
        /// <param name="id">Policy Id.</param>
        [HttpPost("{id}/Duplicate")]
        [ProducesResponseType(201, Type = typeof(ClientRules))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeDuplicateClientPolicyProcModel), typeof(InvokeClientPolicyProc), "Duplicate-Id", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "Duplicate")]
        public void Duplicate(uint id)
        {
        }


        /// <summary>
        /// Change client policy order.
        /// </summary>
        /// <param name="id">Policy id</param>
        /// <param name="procModel">Policy new order.</param>
        [HttpPut("{id}/order")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetClientPolicyOrderProc), "Id")]
        public void SetPriority([InputModel] SetClientPolicyOrderProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Exports the specified client policy to a file.
        /// </summary>        
        /// <param name="Name">The name of the client policy to export.</param>
        /// <returns>Client policy XML file.</returns>
         [HttpPost("export")]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [RASOperation(typeof(InvokeExportClientPolicyProcModel), typeof(InvokeClientPolicyProc), "Export-Name", ForceParameterSetName = true, ReuseParameterSetName = true, OverrideExecuteProcess = false)]
         [BindFromController(true, "Export")]
        public async Task<IActionResult> ExportToFile([BindFromQuery] string Name)
        {
            // The cast relies on the RASOperation attribute above declaring
            // InvokeExportClientPolicyProcModel as the model type. If that attribute is changed to
            // another model, this line throws InvalidCastException before any export runs.
            var procModel = (InvokeExportClientPolicyProcModel)CurrentModel;
            // The export result is expected to be a RASFiles collection, and the cast throws
            // otherwise. Only the first entry is read below, so the export is assumed to yield at
            // least one file; an empty result fails at the res[0] access.
            RASFiles res = (RASFiles)await ProcessRequest<InvokeClientPolicyProc>(procModel).ConfigureAwait(true);

            // The file content is read here, before DeleteTempFiles runs further down. This step
            // must stay ahead of the deletion, or there would be no file left to read.
            var ms = FileManager.ReadToMemoryStream(res[0]);
            // Only the last path segment is kept for the download name, so the server-side
            // directory is not sent to the client. For example, a temp path ending in
            // "\exports\policy.xml" gives "policy.xml".
            var fileName = Path.GetFileName(res[0]);

            // This runs after the content and the name have both been taken from res[0], since
            // nothing from the temp files is needed past this point.
            res.DeleteTempFiles();

            // The response is served as a generic binary download whatever the file holds, and
            // fileName sets the attachment name. ASP.NET Core writes the stream to the response
            // and disposes it afterwards, so ms is not disposed here.
            return File(ms, "application/octet-stream", fileName);
        }

        /// <summary>
        /// Imports the specified client policy from a file.
        /// </summary>       
        /// <param name="procModel">The path of file to import (policy XML). The file must have .xml extension, and it can be a .zip archive that will be decompressed.</param>
        /// <param name="FilePath">The file to upload (policy XML). The file must have .xml extension, and it can be a .zip archive that will be decompressed.</param>
        [HttpPost("import")]
        [ProducesResponseType(404)]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [RASOperation(typeof(InvokeClientPolicyProc), "Import-FilePath", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "Import")]
        public void ImportFromFile([InputModel] InvokeImportClientPolicyProcModel procModel, [BindFromQuery] IFormFile FilePath)
        {
        }

        /// <summary>
        /// Gets a list of secondary connections for the client policy.
        /// </summary>
        /// <param name="id">The Id of the client policy.</param>        
        [HttpGet("{id}/SecondaryConnections")]
        [ProducesResponseType(200, Type = typeof(RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.SecondaryConnection[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetClientPolicyConnectionProcModel), typeof(GetClientPolicyConnectionProc), "Id")]
        [RASGroupOperation("Secondary Connections")]
        public void ListSecondaryConnections(uint id)
        {
        }


        /// <summary>
        /// Adds a secondary connection to the specified client policy.
        /// </summary>
        /// <param name="id">The Id of the client policy.</param>
        /// <param name="procModel">The model containing the secondary connection to add.</param>
        [HttpPost("{id}/SecondaryConnections")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(AddClientPolicyConnectionProc), "Id")]
        [RASGroupOperation("Secondary Connections")]
        public void AddSecondaryConnection([InputModel] AddClientPolicyConnectionProcModel procModel, uint id)
        {
        }

        /// <summary>
        /// Deletes a secondary connection from the specified client policy.
        /// </summary>
        /// <param name="id">The Id of the client policy.</param>
        /// <param name="procModel">The model containing the connection to delete.</param>
        [HttpDelete("{id}/SecondaryConnections")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveClientPolicyConnectionProc), "Id")]
        [RASGroupOperation("Secondary Connections")]
        public void DeleteSecondaryConnection([InputModel] RemoveClientPolicyConnectionProcModel procModel, uint id)
        {
        }
    }
}
