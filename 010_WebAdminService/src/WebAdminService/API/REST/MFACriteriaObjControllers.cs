/*
 * Exposes MFA criteria endpoints under api/MFA by subclassing the shared criteria controllers for
 * gateway IP, hardware ID, IP, operating system, security principal and device. Each subclass adds
 * no members and passes the injected IHeaderService straight to its base, so its actions come from
 * the base class. What sets each one apart is its attributes: the route prefix, the
 * RASGroupController grouping under the MFA Criteria section, and BindFromController, which
 * attaches CriteriaObjType.MFA to the controller. A new MFA criteria kind follows the same pattern
 * of attributes plus a pass-through constructor.
 */
using Microsoft.AspNetCore.Mvc;
using WebAdminService.Helpers;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Filters;
using RASAdminEngine.Core.OutputModels;
using WebAdminService.API.REST.Assignment;
using CriteriaProc = RASAdminEngine.Processes.AssignmentProc.CriteriaProc;

namespace WebAdminService.API.REST
{
    /// <summary>
    /// IgnoreApi = false keeps these controllers in the ASP.NET Core API explorer, so tools that
    /// read it, such as Swagger generators, list them. The second RASGroupController argument names
    /// the subgroup, here Gateway IP.
    /// </summary>
    [Route("api/MFA")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/Criteria", "Gateway IP")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaObjType>(CriteriaProc.CriteriaObjType.MFA)]
    public class MFACriteriaGatewayIPObjController : CriteriaGatewayIPObjController
    {
        public MFACriteriaGatewayIPObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    /// <summary>
    /// This class has the same shape as the gateway IP controller, and only the base class and the
    /// subgroup label differ. The route prefix stays api/MFA, so action routes inherited from the
    /// different bases all share one prefix.
    /// </summary>
    [Route("api/MFA")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/Criteria", "Hardware ID")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaObjType>(CriteriaProc.CriteriaObjType.MFA)]
    public class MFACriteriaHardwareIDObjController : CriteriaHardwareIDObjController
    {
        public MFACriteriaHardwareIDObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFA")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/Criteria", "IP")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaObjType>(CriteriaProc.CriteriaObjType.MFA)]
    public class MFACriteriaIPObjController : CriteriaIPObjController
    {
        public MFACriteriaIPObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFA")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/Criteria", "Operating System")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaObjType>(CriteriaProc.CriteriaObjType.MFA)]
    public class MFACriteriaOSObjController : CriteriaOSObjController
    {
        public MFACriteriaOSObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFA")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/Criteria", "Security Principal")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaObjType>(CriteriaProc.CriteriaObjType.MFA)]
    public class MFACriteriaSecurityPrincipalObjController : CriteriaSecurityPrincipalObjController
    {
        public MFACriteriaSecurityPrincipalObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }

    [Route("api/MFA")]
    [RASGroupController("2-Site settings/Multi-factor Authentication/Criteria", "Device")]
    [ApiController]
    [ApiExplorerSettings(IgnoreApi = false)]
    [BindFromController<CriteriaProc.CriteriaObjType>(CriteriaProc.CriteriaObjType.MFA)]
    public class MFACriteriaDeviceObjController : CriteriaDeviceObjController
    {
        public MFACriteriaDeviceObjController(IHeaderService headerService) : base(headerService)
        {
        }
    }
}
