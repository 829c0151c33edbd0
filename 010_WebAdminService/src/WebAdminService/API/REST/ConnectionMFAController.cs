using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Processes.RASConnectionProc;
using System.Collections.Generic;
using System.Threading.Tasks;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using OutputModels = RASAdminEngine.Core.OutputModels;

namespace WebAdminService.API.REST
{
    /// <summary>
    ///  API to manage MFA Connection Rules
    /// </summary>
    [ApiController, Route("api/[controller]")]
    public class ConnectionMFAController : RASBaseController
    {
        public ConnectionMFAController(IHeaderService headerService) : base(headerService) { }

        /// <summary>
        /// Get Two Factor Authentication Settings for the Site
        /// </summary>
        /// <response code="200">Details of MFA Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns MFA settings</returns>
        [HttpGet]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel))]
        [ProducesResponseType(typeof(OutputModels.TwoFactorAuthSetting), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetBySite([FromQuery] uint SiteId)
        {
            // The cast relies on CurrentModel holding a Get2FASettingProcModel, the type this
            // action names in ModelType. Any other type makes the explicit cast throw
            // InvalidCastException, so keep the two in step when changing either.
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            // SiteId has to be on this object before ProcessRequest runs, because the call below
            // is given no model. A missing SiteId binds as 0 and is passed on unchanged. A value
            // that is not a valid uint fails model binding, which [ApiController] by default
            // answers with 400 before this method runs.
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // If the process returns null, ASP.NET Core's default formatters turn Ok(null) into
            // 204 instead of 200.
            return Ok(res);
        }

        /// <summary>
        /// Updates PIN Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="204">PIN Settings updated</response>
        /// <response code="404">Site not found</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut]
        [RASOperation]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> Set([InputModel]Set2FASettProcModel procModel, [FromQuery] uint SiteId)
        {
            // If binding leaves procModel null, the SiteId assignment below would throw
            // NullReferenceException. This check reports it instead as a RASOperationException in
            // the ParameterBindingFailed category.
            if (procModel == null)
            {
                // procModel is always null here, so the message can name the model only through
                // the type argument.
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FASettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // This is set after binding, so the query-string SiteId replaces any SiteId carried in
            // the body.
            procModel.SiteId = SiteId;

            // The result is discarded and the reply is always 204 with no body. Awaiting still
            // matters: an exception from the process propagates from here, and the 204 is never
            // returned.
            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Get Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="200">Details of Radius Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns Radius settings</returns>
        [HttpGet("Radius")]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel), ParameterSetName = "Radius")]
        [ProducesResponseType(200, Type = typeof(OutputModels.RadiusSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetRadiusBySite([FromQuery] uint SiteId)
        {
            // The cast relies on CurrentModel holding the ModelType named on this action. The
            // ParameterSetName differs from the route, but the model type does not.
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            // This must be set before the call below, which is given no model.
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // Every provider GET runs the same Get2FASettingProc and returns one property of its
            // result. The explicit cast throws InvalidCastException if the result is another type.
            // If the result is null, the cast yields null and the property read throws
            // NullReferenceException. If the property itself is null, ASP.NET Core's default
            // formatters answer 204 instead of 200.
            return Ok(((OutputModels.TwoFactorAuthSetting)res).RadiusSettings);
        }

        /// <summary>
        /// Updates Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="204">Radius Settings updated</response>
        /// <response code="404">Site not found</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut("Radius")]
        [RASOperation(ParameterSetName = "Radius")]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> SetRadius([InputModel]Set2FARadiusSettProcModel procModel, [FromQuery] uint SiteId)
        {
            // This is the same binding guard used by every write action. Without it, the
            // assignments below would dereference null.
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FARadiusSettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // Several PUT routes bind the same Set2FARadiusSettProcModel and run the same
            // Set2FASettingProc, so this assignment is the only thing that tells them apart. It
            // runs after binding, so any ProviderToUpdate sent in the body is replaced by the
            // provider that matches the route.
            procModel.ProviderToUpdate = OutputModels.ProviderType.Radius;
            // The query-string SiteId overrides any value in the body, as it does in every action
            // of this controller.
            procModel.SiteId = SiteId;

            // The same process serves every provider PUT; ProviderToUpdate decides which settings
            // it changes.
            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Get Duo Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="200">Details of DuoRadius Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns Duo Radius settings</returns>
        [HttpGet("DuoRadius")]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel), ParameterSetName = "Radius")]
        [ProducesResponseType(200, Type = typeof(OutputModels.RadiusSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetDuoRadiusBySite([FromQuery] uint SiteId)
        {
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // Same result as the Radius GET; only the DuoRadiusSettings part is returned.
            return Ok(((OutputModels.TwoFactorAuthSetting)res).DuoRadiusSettings);
        }

        /// <summary>
        /// Updates Duo Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <response code="204">DuoRadius Settings updated</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut("DuoRadius")]
        [RASOperation(ParameterSetName = "Radius")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> SetDuoRadius([InputModel]Set2FARadiusSettProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FARadiusSettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // Same model and process as the Radius PUT; only this value makes the update apply to
            // DuoRadius. A new provider route copied from here must change this value or it will
            // write another provider's settings.
            procModel.ProviderToUpdate = OutputModels.ProviderType.DuoRadius;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Get Tek Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="200">Details of TekRadius Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns Tek Radius settings</returns>
        [HttpGet("TekRadius")]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel), ParameterSetName = "Radius")]
        [ProducesResponseType(200, Type = typeof(OutputModels.RadiusSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetTekRadiusBySite([FromQuery] uint SiteId)
        {
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // Same result as the Radius GET; only the TekRadiusSettings part is returned.
            return Ok(((OutputModels.TwoFactorAuthSetting)res).TekRadiusSettings);
        }

        /// <summary>
        /// Updates Tek Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <response code="204">TekRadius Settings updated</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut("TekRadius")]
        [RASOperation(ParameterSetName = "Radius")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> SetTekRadius([InputModel]Set2FARadiusSettProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FARadiusSettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // The TekRadius route selects ProviderType.TekRadius; the body cannot choose a
            // different provider because this overwrites it.
            procModel.ProviderToUpdate = OutputModels.ProviderType.TekRadius;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Get Fortinet Auth Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="200">Details of FortiRadius Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns Fortinet Auth Radius settings</returns>
        [HttpGet("FortiRadius")]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel), ParameterSetName = "Radius")]
        [ProducesResponseType(200, Type = typeof(OutputModels.RadiusSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetFortiRadiusBySite([FromQuery] uint SiteId)
        {
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // Same result as the Radius GET; only the FortiRadiusSettings part is returned.
            return Ok(((OutputModels.TwoFactorAuthSetting)res).FortiRadiusSettings);
        }

        /// <summary>
        /// Updates Fortinet Auth Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <response code="204">FortiRadius Settings updated</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut("FortiRadius")]
        [RASOperation(ParameterSetName = "Radius")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> SetFortiRadius([InputModel]Set2FARadiusSettProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FARadiusSettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // The FortiRadius route maps to ProviderType.FortiAuthenticatorRadius, whose name
            // differs from the route segment.
            procModel.ProviderToUpdate = OutputModels.ProviderType.FortiAuthenticatorRadius;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Get Azure Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="200">Details of AzureRadius Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns Azure Radius settings</returns>
        [HttpGet("AzureRadius")]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel), ParameterSetName = "Radius")]
        [ProducesResponseType(200, Type = typeof(OutputModels.RadiusSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetAzureRadiusBySite([FromQuery] uint SiteId)
        {
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // Same result as the Radius GET; only the AzureRadiusSettings part is returned.
            return Ok(((OutputModels.TwoFactorAuthSetting)res).AzureRadiusSettings);
        }

        /// <summary>
        /// Updates Azure Radius 2FA Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <response code="204">AzureRadius Settings updated</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut("AzureRadius")]
        [RASOperation(ParameterSetName = "Radius")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> SetAzureRadius([InputModel]Set2FARadiusSettProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FARadiusSettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // The AzureRadius route maps to ProviderType.AzureMFAServerRadius, whose name differs
            // from the route segment.
            procModel.ProviderToUpdate = OutputModels.ProviderType.AzureMFAServerRadius;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }
        
        /// <summary>
        /// Get Deepnet DigiPass 2FA Settings for the Site
        /// </summary>
        /// <response code="200">Details of Deepnet Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns Deepnet DigiPass settings</returns>
        [HttpGet("Deepnet")]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel), ParameterSetName = "Deepnet")]
        [ProducesResponseType(200, Type = typeof(OutputModels.DeepnetSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetDeepnetBySite([FromQuery] uint SiteId)
        {
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // Same result as the other provider GETs; only the DeepnetSettings part is returned.
            return Ok(((OutputModels.TwoFactorAuthSetting)res).DeepnetSettings);
        }

        /// <summary>
        /// Updates Deepnet DigiPass 2FA Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <response code="204">Deepnet Settings updated</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut("Deepnet")]
        [RASOperation(ParameterSetName = "Deepnet")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> SetDeepnet([InputModel]Set2FADeepnetSettProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FADeepnetSettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // The Deepnet route maps to ProviderType.DeepnetDigiPass. It is set after binding, so
            // the body cannot redirect the update to another provider.
            procModel.ProviderToUpdate = OutputModels.ProviderType.DeepnetDigiPass;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Get Safenet MobilePass 2FA Settings for the Site
        /// </summary>
        /// <response code="200">Details of Safenet Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns Safenet MobilePass settings</returns>
        [HttpGet("Safenet")]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel), ParameterSetName = "Safenet")]
        [ProducesResponseType(200, Type = typeof(OutputModels.SafeNetSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetSafenetBySite([FromQuery] uint SiteId)
        {
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // Same result as the other provider GETs; only the SafeNetSettings part is returned.
            return Ok(((OutputModels.TwoFactorAuthSetting)res).SafeNetSettings);
        }

        /// <summary>
        /// Updates Safenet MobilePass 2FA Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <response code="204">Safenet Settings updated</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut("Safenet")]
        [RASOperation(ParameterSetName = "Safenet")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> SetSafenet([InputModel]Set2FASafenetSettProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FASafenetSettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // The Safenet route maps to ProviderType.SafeNetMobilePass, overwriting whatever the
            // body carried.
            procModel.ProviderToUpdate = OutputModels.ProviderType.SafeNetMobilePass;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Get Google Authenticator Two Factor Authentication Settings for the Site
        /// </summary>
        /// <response code="200">Details of TOTP Settings</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <returns>Returns Google Authenticator settings</returns>
        [HttpGet("TOTP")]
        [RASOperationAttribute(ModelType = typeof(Get2FASettingProcModel), ParameterSetName = "TOTP")]
        [ProducesResponseType(200, Type = typeof(OutputModels.TOTPSettings[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetTOTPBySite([FromQuery] uint SiteId)
        {
            Get2FASettingProcModel procModel = (Get2FASettingProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FASettingProc>();
            // The TOTP route returns the GAuthTOTPSettings property; the route segment and the
            // property name differ.
            return Ok(((OutputModels.TwoFactorAuthSetting)res).GAuthTOTPSettings);
        }

        /// <summary>
        /// Updates Google Authenticator 2FA Settings for the Site
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Site not found</response>
        /// <response code="204">TOTP Settings updated</response>
        /// <returns>Non content status code is success</returns>
        [HttpPut("TOTP")]
        [RASOperation(ParameterSetName = "TOTP")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> SetTOTP([InputModel]Set2FATOTPSettProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Set2FATOTPSettProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            // The TOTP route maps to ProviderType.GoogleAuthenticatorTOTP, overwriting whatever
            // the body carried.
            procModel.ProviderToUpdate = OutputModels.ProviderType.GoogleAuthenticatorTOTP;
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Set2FASettingProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Adds Gateway IP addresses to be excluded from Two Factor Authentication Rule
        /// </summary>
        /// <response code="409">GatewayIP address specified already exists</response>
        /// <response code="201">GatewayIP address added</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>Created status code is success</returns>
        [HttpPost("ExcludeGW")]
        [RASOperation]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> AddGW([InputModel]Add2FAExcludeGWIPProcModel procModel, [FromQuery] uint SiteId)
        {
            // This is the same binding guard as the other write actions. Here it keeps the SiteId
            // assignment from dereferencing null.
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Add2FAExcludeGWIPProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. The reply is a bare 201 with no body and no Location
            // header, so clients cannot read the created entry from it.
            var res = await ProcessRequest<Add2FAExcludeGWIPProc>(procModel);
            // The 201 is reached only if the awaited process completed without throwing.
            return StatusCode(201);
        }

        /// <summary>
        /// Delete Gateway IP addresses to be excluded from Two Factor Authentication Rule
        /// </summary>
        /// <response code="404">GatewayIP address specified was not found</response>
        /// <response code="204">GatewayIP address deleted</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>Non content status code is success</returns>
        [HttpDelete("ExcludeGW")]
        [RASOperation]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> RemoveGW([InputModel]Remove2FAExcludeGWIPProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Remove2FAExcludeGWIPProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. The 204 is returned only after the process completes
            // without throwing.
            var res = await ProcessRequest<Remove2FAExcludeGWIPProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Returns the list of Gateway IP addresses to be excluded from Two Factor Authentication Rule
        /// </summary>
        /// <response code="404">Requested site not found</response>
        /// <response code="409">Cannot retrieve GatewayIP list</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>Gateway IP list</returns>
        [HttpGet("ExcludeGW")]
        [RASOperation(ModelType = typeof(Get2FAExcludeGWIPProcModel))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> GetGW([FromQuery] uint SiteId)
        {
            // The cast relies on CurrentModel being a Get2FAExcludeGWIPProcModel, the ModelType
            // declared on this action.
            Get2FAExcludeGWIPProcModel procModel = (Get2FAExcludeGWIPProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            // Unlike most GETs here, this call passes the model explicitly. It is the object cast
            // from CurrentModel above, with SiteId already set.
            var res = await ProcessRequest<Get2FAExcludeGWIPProc>(procModel);
            return Ok(res);
        }

        /// <summary>
        /// Add an allowed ip address to be excluded from MFA Connection Rule
        /// </summary>
        /// <response code="409">IP address specified already exists</response>
        /// <response code="201">IP address added</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>Created status code is success</returns>
        [HttpPost("ExcludeIP")]
        [RASOperation]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> AddIP([InputModel]Add2FAExcludeIPListProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Add2FAExcludeIPListProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. A bare 201 is returned once the process completes without
            // throwing.
            var res = await ProcessRequest<Add2FAExcludeIPListProc>(procModel);
            return StatusCode(201);
        }

        /// <summary>
        /// Deletes ip address to be excluded from MFA Connection Rule
        /// </summary>
        /// <response code="404">Requested site not found, IP not found in the list</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="204">IP address succesfully deleted</response>
        /// <returns>Non content status code is success</returns>
        [HttpDelete("ExcludeIP")]
        [RASOperation]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> RemoveIP([InputModel]Remove2FAExcludeIPListProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Remove2FAExcludeIPListProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. 204 is returned once the process completes without
            // throwing.
            var res = await ProcessRequest<Remove2FAExcludeIPListProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Returns the lists of ip addresses to be excluded from MFA Connection Rule
        /// </summary>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="404">Requested site not found</response>
        /// <param name="IPType"> Specifies which type of IP address list to be retrieved </param>
        /// <returns>List of IPs</returns>
        [HttpGet("ExcludeIP")]
        [RASOperation(ModelType = typeof(Get2FAExcludeIPListProcModel))]
        [ProducesResponseType(200, Type = typeof(OutputModels.AllowedIPs))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetIP([FromQuery] uint SiteId, [FromQuery]IPVersion IPType)
        {
            // The cast relies on CurrentModel being a Get2FAExcludeIPListProcModel, the ModelType
            // declared on this action.
            Get2FAExcludeIPListProcModel procModel = (Get2FAExcludeIPListProcModel)CurrentModel;
            procModel.SiteId = SiteId;
            // IPType comes from the query string like SiteId. If it is missing, it binds to the
            // enum's default value. A value the IPVersion enum does not define fails binding and,
            // by default, yields 400.
            procModel.IPType = IPType;

            // The result is returned as bound to SiteId and IPType. An empty list is still a 200.
            var res = await ProcessRequest<Get2FAExcludeIPListProc>(procModel);
            return Ok(res);
        }

        /// <summary>
        /// Add a MAC address to be excluded from MFA Connection Rule
        /// </summary>
        /// <response code="409">MAC address specified already exists</response>
        /// <response code="201">MAC address added</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>Created status code is success</returns>
        [HttpPost("ExcludeMAC")]
        [RASOperation]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> AddMAC([InputModel]Add2FAExcludeMACListProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Add2FAExcludeMACListProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. A bare 201 is returned once the process completes without
            // throwing.
            var res = await ProcessRequest<Add2FAExcludeMACListProc>(procModel);
            return StatusCode(201);
        }

        /// <summary>
        /// Deletes the MAC address to be excluded from the MFA Connection Rule
        /// </summary>
        /// <response code="404">Requested site or MAC address not found</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="204">The MAC address specified has been deleted</response>
        /// <returns>Non content status code is success</returns>
        [HttpDelete("ExcludeMAC")]
        [RASOperation]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> RemoveMAC([InputModel]Remove2FAExcludeMACListProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Remove2FAExcludeMACListProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. 204 is returned once the process completes without
            // throwing.
            var res = await ProcessRequest<Remove2FAExcludeMACListProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Returns the list of MAC addresses to be excluded from the MFA Connection Rule
        /// </summary>
        /// <response code="404">Requested site not found</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>List of MAC addresses</returns>
        [HttpGet("ExcludeMAC")]
        [RASOperation(ModelType = typeof(Get2FAExcludeMACListProcModel))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetMAC([FromQuery] uint SiteId)
        {
            // The cast relies on CurrentModel being a Get2FAExcludeMACListProcModel, the ModelType
            // declared on this action.
            Get2FAExcludeMACListProcModel procModel = (Get2FAExcludeMACListProcModel)CurrentModel;
            // This must be set before the call below, which is given no model.
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FAExcludeMACListProc>();
            return Ok(res);
        }

        /// <summary>
        /// Add RADIUS Attribute to be included in Net-extender connection request
        /// </summary>
        /// <response code="409">Specified RADIUS Named Attr already exists</response>
        /// <response code="201">RADIUS Attribute added</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>Created status code is success</returns>
        [HttpPost("RadiusAttr")]
        [RASOperation]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> AddRadius([InputModel]Add2FARadiusAttrProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Add2FARadiusAttrProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. A bare 201 is returned once the process completes without
            // throwing.
            var res = await ProcessRequest<Add2FARadiusAttrProc>(procModel);
            return StatusCode(201);
        }

        /// <summary>
        /// Deletes RADIUS Attribute to be included in Net-extender connection request
        /// </summary>
        /// <response code="404">Specified RADIUS Named Attr not found</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="204">RADIUS Attribute deleted</response>
        /// <returns>Non content status code is success</returns>
        [HttpDelete("RadiusAttr")]
        [RASOperation]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> RemoveRadius([InputModel]Remove2FARadiusAttrProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Remove2FARadiusAttrProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. 204 is returned once the process completes without
            // throwing.
            var res = await ProcessRequest<Remove2FARadiusAttrProc>(procModel);
            return StatusCode(204);
        }

        /// <summary>
        /// Returns the list of RADIUS Attribute to be included in Net-extender connection request
        /// </summary>
        /// <response code="200">List of RADIUS attributes</response>
        /// <response code="401">Invalid Credentials</response>     
        /// <returns>List of RADIUS Named Attrs</returns>
        [HttpGet("RadiusAttr")]
        [RASOperation(ModelType = typeof(Get2FARadiusAttrProcModel))]
        [ProducesResponseType(200, Type = typeof(List<OutputModels.RadiusAttrInfo>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> GetRadius([FromQuery] uint SiteId)
        {
            // The cast relies on CurrentModel being a Get2FARadiusAttrProcModel, the ModelType
            // declared on this action.
            Get2FARadiusAttrProcModel procModel = (Get2FARadiusAttrProcModel)CurrentModel;
            // This must be set before the call below, which is given no model.
            procModel.SiteId = SiteId;

            var res = await ProcessRequest<Get2FARadiusAttrProc>();
            return Ok(res);
        }
        /// <summary>
        /// Add a User Group to be excluded from MFA Connection Rule
        /// </summary>
        /// <response code="404">Site Id not found</response>
        /// <response code="409">Cannot retrieve GatewayIP list</response>
        /// <response code="201">User Group added</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>Created status code is success</returns>
        [HttpPost("ExcludeUserGroup")]
        [RASOperation]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> AddUserGroup([InputModel]Add2FAExcludeUserGroupListProcModel procModel, [FromQuery] uint SiteId)
        {
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Add2FAExcludeUserGroupListProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. A bare 201 is returned once the process completes without
            // throwing.
            var res = await ProcessRequest<Add2FAExcludeUserGroupListProc>(procModel);
            return StatusCode(201);
        }

        /// <summary>
        /// Returns the list of usergroups to be excluded from MFA Connection Rule
        /// </summary>
        /// <response code="404">Requested site not found</response>
        /// <response code="401">Invalid Credentials</response>
        /// <response code="409">Cannot retrieve UserGroup list</response>
        /// <returns>List of usergroups</returns>
        [HttpGet("ExcludeUserGroup")]
        [RASOperation(ModelType = typeof(Get2FAExcludeUserGroupListProcModel))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        public async Task<IActionResult> GetUserGroup([FromQuery] uint SiteId)
        {
            // The cast relies on CurrentModel being a Get2FAExcludeUserGroupListProcModel, the
            // ModelType declared on this action.
            Get2FAExcludeUserGroupListProcModel procModel = (Get2FAExcludeUserGroupListProcModel)CurrentModel;
            procModel.SiteId = SiteId;

            // The model is passed explicitly, as in GetGW. It is the CurrentModel object with
            // SiteId already set.
            var res = await ProcessRequest<Get2FAExcludeUserGroupListProc>(procModel);
            return Ok(res);
        }

        /// <summary>
        /// Delete the specified User Group from MFA connection rule excluded list
        /// </summary>
        /// <response code="404">Requested site not found</response>
        /// <response code="409">User Group specified cannot delete</response>
        /// <response code="204">User Group has been deleted</response>
        /// <response code="401">Invalid Credentials</response>
        /// <returns>Non content status code is success</returns>
        [HttpDelete("ExcludeUserGroup")]
        [RASOperationAttribute]
        [ProducesResponseType(401)]
        [ProducesResponseType(204)]
        [ProducesResponseType(404)]
        public async Task<IActionResult> RemoveUserGroup([InputModel]Remove2FAExcludeUserGroupListProcModel procModel, [FromQuery] uint SiteId)
        {
            // This is the same binding guard as the other write actions. Here it keeps the SiteId
            // assignment from dereferencing null.
            if (procModel == null)
            {
                throw new RASAdminEngine.Core.Exceptions.RASOperationException($"Failed to bind to {Core.Helpers.TypeHelper.TypeName<Remove2FAExcludeUserGroupListProcModel>(procModel)}", RASAdminEngine.Core.Exceptions.RASErrorCategory.ParameterBindingFailed);
            }
            procModel.SiteId = SiteId;

            // The result is discarded. 204 is returned once the process completes without
            // throwing.
            var res = await ProcessRequest<Remove2FAExcludeUserGroupListProc>(procModel);
            return StatusCode(204);
        }        
    }
}
