using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Processes.ConnectionProc;
using RASAdminEngine.Processes.MFAProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core;
using WebAdminService.Helpers;
using System.Collections.Generic;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Provides access to site MFA operations.
    /// </summary>
    [Route("api/[controller]")]
    [RASGroupController("2-Site settings/Multi-factor Authentication", "0-Basic Operations")]
    [ApiController]
    public class MFAController : RASBaseController
    {
        /// <summary>
        /// Initializes a new instance of site MFA API.
        /// </summary>
        /// <param name="headerService">	
        /// An implementation of IHeaderService that provides access to the header service instance.	
        /// </param>	
        public MFAController(IHeaderService headerService) : base(headerService)
        {
        }

        /// <summary>
        /// Gets all MFA objects in a site or search for a specific MFA profile.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="SiteId">
        ///	Site id that contains the MFA objects    
        /// </param>
        /// <param name="Name">Name of the MFA to search in for site.
        /// </param>
        /// <response code="200">
        /// List of MFAs
        /// </response>
        /// <response code="401">
        /// User is unauthorized to get the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>    
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(MFA[]))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetMFAProcModel), typeof(GetMFAProc), "Name")]
        public void GetBySite([BindFromQuery("")] uint SiteId, [BindFromQuery("")] string Name) { }

        /// <summary>
        /// Gets the specified MFA object in a site.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// Note: Supported since RAS version 21.0.
        /// </remarks>
        /// <param name="id">
        ///	Id of the MFA profile
        /// </param>
        /// <response code="200">
        /// MFA profile that specified by the id
        /// </response>
        /// <response code="401">
        /// User is unauthorized to get the resource.
        /// </response>
        /// <response code="404">
        /// The resource or item is not found.
        /// </response>   
        [HttpGet("{id}")]
        [ProducesResponseType(200, Type = typeof(MFA))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetMFAProcModel), typeof(GetMFAProc), "Id")]
        public void Get(uint id) { }

        /// <summary>
        /// Removes an existed auth provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="id">
        /// Id of the MFA profile that the user wants to remove.
        /// </param>
        /// <response code="204">
        /// The MFA profile has been removed from the site.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to remove the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpDelete("{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveMFAProcModel), typeof(RemoveMFAProc), "Id")]
        public void Remove(uint id) { }

        /// <summary>
        /// Duplicates a specified MFA profile.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// Note: Supported since RAS version 21.0.
        /// </remarks>
        /// <param name="id">
        ///	Id of the MFA profile 
        /// </param>
        /// <response code="201">
        /// MFA created. The response will contain the URI of the MFA profile and the MFA information in the body.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to get the resource.
        /// </response>
        /// <response code="404">
        /// The resource or item is not found.
        /// </response>   
        [HttpPost("{id}/Duplicate")]
        [ProducesResponseType(201, Type = typeof(MFA))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeMFAProcModel), typeof(InvokeMFAProc), "Id-Duplicate")]
        [BindFromController(true, "Duplicate")]
        public void Duplicate(uint id) { }

        /// <summary>
        /// Test connection to server
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <response code="200">
        /// Connection status.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to get the resource.
        /// </response>
        /// <response code="404">
        /// The resource or item is not found.
        /// </response>
        [HttpGet("CheckConnection")]
        [ProducesResponseType(200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeMFAProcModel), typeof(InvokeMFAProc), "CheckConnection", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "CheckConnection")]
        public void CheckConnection([BindFromQuery("")] string Server,
            [BindFromQuery("")] string BackupServer,
            [BindFromQuery("")] uint Port,
            [BindFromQuery("")] HAMode HAMode,
            [BindFromQuery("")] uint Timeout,
            [BindFromQuery("")] uint Retries,
            [FromHeader] string SecretKey,
            [BindFromQuery("")] PasswordEncoding PasswordEncoding) { }



        /// <summary>
        /// Test ActiveDirectory accessibility to the sensitive attribute 
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.2 and later.
        /// </remarks>
        /// <response code="200">
        /// </response>
        /// <response code="401">
        /// User is unauthorized to get the resource.
        /// </response>
        /// <response code="404">
        /// The resource or item is not found.
        /// </response>
        [HttpGet("ValidateADAccess")]
        [ProducesResponseType(200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(InvokeMFAProcModel), typeof(InvokeMFAProc), "ValidateADAccess", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [BindFromController(true, "ValidateADAccess")]
        public void ValidateADAccess([BindFromQuery("")] uint siteID,
            [BindFromQuery("")] string ADCustomAttribute,
            [BindFromQuery("")] string UserPrincipalName) { }

        /// <summary>
        /// Adds a SafeNet RADIUS authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model object for Safenet RADIUS authentication provider.<br/>
        /// See <see cref="NewMFASafenetProcModel"/> for available settings.
        /// </param>
        /// <response code="201">
        /// MFA created. The response will contain the URI of the MFA and the MFA information in the body.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="409">
        /// Conflict with an already-existing resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPost("Safenet")]
        [ProducesResponseType(201, Type = typeof(MFASafenet))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewMFAProc), "Safenet", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Safenet")]
        [BindFromController(true, "Safenet")]
        public void CreateSafenet([InputModel] NewMFASafenetProcModel procModel) { }

        /// <summary>
        /// Updates an existing SafeNet RADIUS authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="SetMFASafenetProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the profile
        /// </param>
        /// <response code="204">
        /// No content is returned, as the profile is updated successfully.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to update the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPut("Safenet/{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetMFAProc), "Id-Safenet", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Safenet")]
        [BindFromController(true, "Safenet")]
        public void UpdateSafenet([InputModel] SetMFASafenetProcModel procModel, uint id) { }

        /// <summary>
        /// Adds a Deepnet authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="NewMFADeepnetProcModel"/> for available settings.
        /// </param>
        /// <response code="201">
        /// MFA created. The response will contain the URI of the MFA and the MFA information in the body.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="409">
        /// Conflict with an already-existing resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPost("Deepnet")]
        [ProducesResponseType(201, Type = typeof(MFADeepnet))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewMFAProc), "Deepnet", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Deepnet")]
        [BindFromController(true, "Deepnet")]
        public void CreateDeepnet([InputModel] NewMFADeepnetProcModel procModel) { }

        /// <summary>
        /// Updates an existing Deepnet authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="SetMFADeepnetProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the profile
        /// </param>
        /// <response code="204">
        /// No content is returned, as the profile is updated successfully.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to update the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPut("Deepnet/{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetMFAProc), "Id-Deepnet", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Deepnet")]
        [BindFromController(true, "Deepnet")]
        public void UpdateDeepnet([InputModel] SetMFADeepnetProcModel procModel, uint id) { }

        /// <summary>
        /// Adds a Time-Based One-Time Password (TOTP) authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 23.2 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="NewMFATOTPProcModel"/> for available settings.
        /// </param>
        /// <response code="201">
        /// MFA created. The response will contain the URI of the MFA and the MFA information in the body.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="409">
        /// Conflict with an already-existing resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPost("TOTP")]
        [ProducesResponseType(201, Type = typeof(MFATOTP))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewMFAProc), "TOTP", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("TOTP")]
        [BindFromController(true, "TOTP")]
        public void CreateTOTP([InputModel] NewMFATOTPProcModel procModel) { }

        /// <summary>
        /// Updates an existing Time-Based One-Time Password (TOTP) authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 23.2 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="SetMFATOTPProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the profile
        /// </param>
        /// <response code="204">
        /// No content is returned, as the profile is updated successfully.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to update the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPut("TOTP/{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetMFAProc), "Id-TOTP", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("TOTP")]
        [BindFromController(true, "TOTP")]
        public void UpdateTOTP([InputModel] SetMFATOTPProcModel procModel, uint id) { }

        /// <summary>
        /// Adds a EmailOTP Server authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 25.1 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA EmailOTP procedure model object for EmailOTP Server authentication provider.<br/>
        /// See <see cref="NewMFAEmailOTPProcModel"/> for available settings.
        /// </param>
        /// <response code="201">
        /// MFA created. The response will contain the URI of the MFA and the MFA information in the body.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="409">
        /// Conflict with an already-existing resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPost("EmailOTP")]
        [ProducesResponseType(201, Type = typeof(MFAEmailOTP))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewMFAProc), "EmailOTP", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("EmailOTP")]
        [BindFromController(true, "EmailOTP")]
        public void CreateEmailOTP([InputModel] NewMFAEmailOTPProcModel procModel) { }

        /// <summary>
        /// Updates an existing EmailOTP Server authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 25.1 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA EmailOTP procedure model.<br/>
        /// See <see cref="SetMFAEmailOTPProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the profile
        /// </param>
        /// <response code="204">
        /// No content is returned, as the profile is updated successfully.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to update the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPut("EmailOTP/{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetMFAProc), "Id-EmailOTP", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("EmailOTP")]
        [BindFromController(true, "EmailOTP")]
        public void UpdateEmailOTP([InputModel] SetMFAEmailOTPProcModel procModel, uint id) { }

        /// <summary>
        /// Adds a RADIUS authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="NewMFARadiusProcModel"/> for available settings.
        /// </param>
        /// <param name="radiusType">                
        ///	The RADIUS type to create.<br/>
        /// See <see cref="RadiusType"/> for available settings.
        /// </param>
        /// <response code="201">
        /// MFA created. The response will contain the URI of the MFA and the MFA information in the body.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="409">
        /// Conflict with an already-existing resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPost("Radius")]
        [ProducesResponseType(201, Type = typeof(MFARadius))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(NewMFAProc), "Radius", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Radius")]
        [BindFromController(true, "Radius")]
        public void CreateRadius([InputModel] NewMFARadiusProcModel procModel, [BindFromQuery("")] RadiusType radiusType) { }

        /// <summary>
        /// Updates an existing RADIUS authentication provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// Note: Email and SMS service cannot be updated using this operation. Use the dedicated ones instead.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="SetMFARadiusProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the profile
        /// </param>
        /// <response code="204">
        /// No content is returned, as the profile is updated successfully.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to update the resource.
        /// </response>
        /// <response code="404">
        /// The MFA profile or resource is not found.
        /// </response>
        [HttpPut("Radius/{id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetMFAProc), "Id-Radius", ForceParameterSetName = true, ReuseParameterSetName = true)]
        [RASGroupOperation("Radius")]
        [BindFromController(true, "Radius")]
        public void UpdateRadius([InputModel] SetMFARadiusProcModel procModel, uint id) { }

        /// <summary>
        /// Adds new RADIUS auto pair provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="AddMFARadiusAutoProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the profile
        /// </param>
        /// <response code="201">
        /// RADIUS auto pair created. The response will contain the URI of the RADIUS auto pair.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="409">
        /// Conflict with an already-existing resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPost("{id}/RadiusAutoInfo")]
        [ProducesResponseType(201, Type = typeof(MFARadiusAutoInfo))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddMFARadiusAutoProc), "Id")]
        [RASGroupOperation("Radius")]
        public void CreateRadiusAutoInfo([InputModel] AddMFARadiusAutoProcModel procModel, uint id) { }

        /// <summary>
        /// Update new RADIUS auto pair provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// RADIUS procedure model.<br/>
        /// See <see cref="SetMFARadiusAutoProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the RADIUS provider
        /// </param>
        /// <param name="radiusautoid">                
        ///	Id of the RADIUS auto pair to be updated.
        /// </param>
        /// <response code="204">
        /// The RADIUS has been updated successfully.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPut("{id}/RadiusAutoInfo/{radiusautoid}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetMFARadiusAutoProc), "Id")]
        [RASGroupOperation("Radius")]
        public void UpdateRadiusAutoInfo([InputModel] SetMFARadiusAutoProcModel procModel, uint id, uint radiusautoid) { }

        /// <summary>
        /// Removes new RADIUS auto pair provider.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="id">
        /// Id of the MFA profile that the RADIUS belonged.
        /// </param>
        /// <param name="radiusautoid">
        /// Id of the RADIUS auto pair.
        /// </param>
        /// <response code="204">
        /// The RADIUS auto pair has been removed from the RADIUS.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to remove the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpDelete("{id}/RadiusAutoInfo/{radiusautoid}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveMFARadiusAutoProcModel), typeof(RemoveMFARadiusAutoProc), "Id")]
        [RASGroupOperation("Radius")]
        public void RemoveRadiusAutoInfo(uint id, uint radiusautoid) { }

        /// <summary>
        /// Gets the specified RADIUS auto pair in a site.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// Note: Supported since RAS version 21.0.
        /// </remarks>
        /// <param name="id">
        ///	Id of the MFA profile
        /// </param>
        /// <response code="200">
        /// RADIUS auto pair that specified by the id
        /// </response>
        /// <response code="401">
        /// User is unauthorized to get the resource.
        /// </response>
        /// <response code="404">
        /// The resource or item is not found.
        /// </response>   
        [HttpGet("{id}/RadiusAutoInfo")]
        [ProducesResponseType(200, Type = typeof(MFARadiusAutoInfo))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetMFARadiusAutoProcModel), typeof(GetMFARadiusAutoProc), "Id")]
        [RASGroupOperation("Radius")]
        public void GetRadiusAutoInfo(uint id) { }

        /// <summary>
        /// Adds new RADIUS auto pair condition.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="AddMFARadiusAutoConditionProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the RADIUS provider
        /// </param>
        /// <response code="201">
        /// RADIUS auto is created.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="409">
        /// Conflict with an already-existing resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPost("{id}/RadiusAutoCondition")]
        [ProducesResponseType(201)]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddMFARadiusAutoConditionProc), "Id")]
        [RASGroupOperation("Radius")]
        public void CreateRadiusAutoCondition([InputModel] AddMFARadiusAutoConditionProcModel procModel, uint id) { }

        /// <summary>
        /// Updates new RADIUS auto pair condition.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// RADIUS autoCondition procedure model.<br/>
        /// See <see cref="SetMFARadiusAutoConditionProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the RADIUS provider
        /// </param>
        /// <param name="autoConditionId">                
        ///	Id of the RADIUS auto pair condition to be updated.
        /// </param>
        /// <response code="204">
        /// The RADIUS has been updated successfully.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPut("{id}/RadiusAutoCondition/{autoConditionId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetMFARadiusAutoConditionProc), "Id")]
        [RASGroupOperation("Radius")]
        public void UpdateRadiusAutoCondition([InputModel] SetMFARadiusAutoConditionProcModel procModel, uint id, uint autoConditionId) { }

        /// <summary>
        /// Removes RADIUS auto pair condition.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="id">                
        ///	Id of the RADIUS provider
        /// </param>
        /// <param name="autoConditionId">
        /// Id of the RADIUS auto pair condition that the condition belonged.
        /// </param>
        /// <response code="204">
        /// The RADIUS auto pair condition has been removed from the RADIUS.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to remove the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpDelete("{id}/RadiusAutoCondition/{autoConditionId}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveMFARadiusAutoConditionProcModel), typeof(RemoveMFARadiusAutoConditionProc), "Id")]
        [RASGroupOperation("Radius")]
        public void RemoveRadiusAutoCondition(uint id, uint autoConditionId) { }

        /// <summary>
        /// Gets RADIUS auto conditions manipulation.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// Note: Supported since RAS version 21.0.
        /// </remarks>
        /// <param name="id">
        ///	Id of the MFA profile
        /// </param>
        /// <response code="200">
        /// RADIUS auto pair that specified by the id
        /// </response>
        /// <response code="401">
        /// User is unauthorized to get the resource.
        /// </response>
        /// <response code="404">
        /// The resource or item is not found.
        /// </response>   
        [HttpGet("{id}/RadiusAutoCondition")]
        [ProducesResponseType(200, Type = typeof(MFARadiusAutoConditions))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetMFARadiusAutoConditionProcModel), typeof(GetMFARadiusAutoConditionProc), "Id")]
        [RASGroupOperation("Radius")]
        public void GetRadiusAutoCondition(uint id) { }

        /// <summary>
        /// Adds new RADIUS attribute.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="AddMFARadiusAttrProcModel"/> for available settings.
        /// </param>
        /// <param name="id">                
        ///	Id of the RADIUS provider
        /// </param>
        /// <response code="201">
        /// RADIUS attribute is created.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="409">
        /// Conflict with an already-existing resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>        
        [HttpPost("{id}/RadiusAttr")]
        [ProducesResponseType(201, Type = typeof(MFARadiusAttr))]
        [ProducesResponseType(401)]
        [ProducesResponseType(409)]
        [RASOperation(typeof(AddMFARadiusAttrProc), "Id")]
        [RASGroupOperation("Radius")]
        public void CreateRadiusAttr([InputModel] AddMFARadiusAttrProcModel procModel, uint id) { }

        /// <summary>
        /// Gets the specified RADIUS attr in a site.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// Note: Supported since RAS version 21.0.
        /// </remarks>
        /// <param name="id">
        ///	Id of the MFA profile
        /// </param>
        /// <response code="200">
        /// RADIUS auto pair that specified by the id
        /// </response>
        /// <response code="401">
        /// User is unauthorized to get the resource.
        /// </response>
        /// <response code="404">
        /// The resource or item is not found.
        /// </response>   
        [HttpGet("{id}/RadiusAttr")]
        [ProducesResponseType(200, Type = typeof(MFARadiusAttr))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetMFARadiusAttrProcModel), typeof(GetMFARadiusAttrProc), "Id")]
        [RASGroupOperation("Radius")]
        public void GetRadiusAttr(uint id) { }

        /// <summary>
        /// Removes RADIUS attribute.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="id">                
        ///	Id of the RADIUS provider
        /// </param>
        /// <param name="procModel">
        /// Id of the RADIUS attribute that the attribute belonged.
        /// </param>
        /// <response code="204">
        /// The RADIUS attribute has been removed from the RADIUS.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to remove the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpDelete("{id}/RadiusAttr")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(RemoveMFARadiusAttrProc), "Id")]
        [RASGroupOperation("Radius")]
        public void RemoveRadiusAttr([InputModel] RemoveMFARadiusAttrProcModel procModel, uint id) { }

        /// <summary>
        /// Queries and returns the successfully added users to mfaSite server using connection parameters.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="FindMFAUsersProcModel"/> for available settings.
        /// </param>
        /// <response code="200">
        /// MFA Users Found.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPost("Users/Find")]
        [ProducesResponseType(200, Type = typeof(List<string>))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(FindMFAUsersProc), "__AllParameterSets")]
        public void FindMFAUsers([InputModel] FindMFAUsersProcModel procModel) { }

        /// <summary>
        /// Resets all MFA users attempts to default.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>        
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="ResetAllMFAUsersProcModel"/> for available settings.
        /// </param>
        /// <response code="204">
        /// MFA users attempts have been reset.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to delete the user.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPut("Users/All")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(ResetMFAUsersProc), "AllUsers")]
        [BindFromController(true, "AllUsers")]
        public void ResetMFAAllUsers([InputModel] ResetAllMFAUsersProcModel procModel) { }

        /// <summary>
        /// Reset a single MFA user attempt.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>        
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="ResetMFAUsersProcModel"/> for available settings.
        /// </param>
        /// <response code="204">
        /// MFA user attempts have been reset.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to delete the user.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPut("Users")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(ResetMFAUsersProc), "SpecificUser")]
        public void ResetMFAUsers([InputModel] ResetMFAUsersProcModel procModel) { }

        /// <summary>
        /// Creates one or more MFA users in a site or updates their lockout.
        /// </summary>
        /// <remarks>
        /// <b>Version Information:</b> Version 21.0 and later.
        /// </remarks>
        /// <param name="procModel">
        /// MFA procedure model.<br/>
        /// See <see cref="AddMFAUsersProcModel"/> for available settings.
        /// </param>
        /// <response code="200">
        /// Operation successful. The response will contain the list of what MFA users added.
        /// </response>
        /// <response code="401">
        /// User is unauthorized to create the resource.
        /// </response>
        /// <response code="404">
        /// The site, resource or item is not found.
        /// </response>
        [HttpPost("Users")]
        [ProducesResponseType(200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(AddMFAUsersProc), "__AllParameterSets")]
        public void AddMFAUsers([InputModel] AddMFAUsersProcModel procModel) { }
    }
}
