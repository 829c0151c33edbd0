/*
 * Exposes the default-settings criteria for multi-factor authentication under
 * api/MFADefaultSettings. One controller declares GET and PUT on Criteria directly. Six more
 * subclass the shared criteria-definition controllers for gateway IP, hardware ID, IP, operating
 * system, security principal and device, passing IHeaderService through with no members of their
 * own. Every controller carries BindFromController with CriteriaDefObjType.MFA rather than the
 * CriteriaObjType used by the MFA criteria controllers under api/MFA. Because all of them share
 * one route prefix, the action routes from the base classes must stay distinct from Criteria and
 * from each other, or ASP.NET Core reports an ambiguous match.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Filters;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Processes.AssignmentProc.CriteriaProc;
using WebAdminService.API.REST.Assignment;
using CriteriaProc = RASAdminEngine.Processes.AssignmentProc.CriteriaProc;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// Both actions resolve to api/MFADefaultSettings/Criteria, and GET and PUT are told apart only
    /// by HTTP method.
    /// </summary>
    [Route("api/MFADefaultSettings")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/1-Default settings/Criteria", "0-Basic Operations")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaDefObjType>(CriteriaProc.CriteriaDefObjType.MFA)]
    public class MFADefaultSettingsCriteriaDefObjController : RASBaseController
    {
        public MFADefaultSettingsCriteriaDefObjController(IHeaderService headerService) : base(headerService)
        {
        }
        /// <summary>
        /// The read has an empty body and is declared through RASOperation with
        /// GetCriteriaProcModel, GetCriteriaProc and parameter set Default, which
        /// ForceParameterSetName and ReuseParameterSetName flag on the operation. siteId comes from
        /// the query string, for example GET api/MFADefaultSettings/Criteria?siteId=1.
        /// </summary>
        [HttpGet("Criteria")]
        [ProducesResponseType(200, Type = typeof(MFACriteria))]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(GetCriteriaProcModel), typeof(GetCriteriaProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void GetCriteria([BindFromQuery] uint siteId)
        {
        }
        /// <summary>
        /// The replacement criteria arrive through the InputModel-bound SetMFACriteriaProcModel,
        /// while siteId is still read from the query. Success is documented as 204 with no body.
        /// Here RASOperation names only SetCriteriaProc, with no separate model type, and uses the
        /// same Default parameter set as the read.
        /// </summary>
        [HttpPut("Criteria")]
        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        [RASOperation(typeof(SetCriteriaProc), "Default", ForceParameterSetName = true, ReuseParameterSetName = true)]
        public void UpdateCriteria([InputModel] SetMFACriteriaProcModel procModel, [BindFromQuery] uint siteId)
        {
        }
    }

    /// <summary>
    /// This and the five classes after it differ only in base class and subgroup label. The
    /// Def-suffixed bases pair with CriteriaDefObjType in the same way the api/MFA controllers pair
    /// their bases with CriteriaObjType.
    /// </summary>
    [Route("api/MFADefaultSettings")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/1-Default settings/Criteria", "Gateway IP")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaDefObjType>(CriteriaProc.CriteriaDefObjType.MFA)]
    public class MFADefaultSettingsCriteriaGatewayIPDefObjController : CriteriaGatewayIPDefObjController
    {
        public MFADefaultSettingsCriteriaGatewayIPDefObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFADefaultSettings")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/1-Default settings/Criteria", "Hardware ID")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaDefObjType>(CriteriaProc.CriteriaDefObjType.MFA)]
    public class MFADefaultSettingsCriteriaHardwareIDDefObjController : CriteriaHardwareIDDefObjController
    {
        public MFADefaultSettingsCriteriaHardwareIDDefObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFADefaultSettings")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/1-Default settings/Criteria", "IP")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaDefObjType>(CriteriaProc.CriteriaDefObjType.MFA)]
    public class MFADefaultSettingsCriteriaIPDefObjController : CriteriaIPDefObjController
    {
        public MFADefaultSettingsCriteriaIPDefObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFADefaultSettings")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/1-Default settings/Criteria", "Operating System")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaDefObjType>(CriteriaProc.CriteriaDefObjType.MFA)]
    public class MFADefaultSettingsCriteriaOSDefObjController : CriteriaOSDefObjController
    {
        public MFADefaultSettingsCriteriaOSDefObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFADefaultSettings")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/1-Default settings/Criteria", "Security Principal")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaDefObjType>(CriteriaProc.CriteriaDefObjType.MFA)]
    public class MFADefaultSettingsCriteriaSecurityPrincipalDefObjController : CriteriaSecurityPrincipalDefObjController
    {
        public MFADefaultSettingsCriteriaSecurityPrincipalDefObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFADefaultSettings")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/1-Default settings/Criteria", "Device")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaDefObjType>(CriteriaProc.CriteriaDefObjType.MFA)]
    public class MFADefaultSettingsCriteriaDeviceDefObjController : CriteriaDeviceDefObjController
    {
        public MFADefaultSettingsCriteriaDeviceDefObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
