/*
 * Declares three controllers that publish the FSLogix profile container, Office container and
 * general-settings endpoints of their own base classes at api/VDIDefaultSettings. All three carry
 * the same ServerDefObjType.VDIHostServer binding. They differ only in base class and in the group
 * name under the FSLogix path. None adds members, and each constructor forwards the header service
 * to its base.
 */
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Processes.SubListObjProc;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST;

[Route("api/VDIDefaultSettings")]
[ApiController]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ServerDefObjType>(ServerDefObjType.VDIHostServer)]
[RASGroupController("0-Infrastructure/VDI/1-Default settings/FSLogix", "Profile Container")]
public class VDIDefaultSettingsFSLogixProfileController : FSLogixProfileDefObjController
{
    public VDIDefaultSettingsFSLogixProfileController(IHeaderService headerService) : base(headerService) { }
}

/// <summary>
/// This controller shares its route prefix with the profile controller above. If two actions
/// matched the same verb and path, ASP.NET Core routing would be ambiguous at request time.
/// </summary>
[Route("api/VDIDefaultSettings")]
[ApiController]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ServerDefObjType>(ServerDefObjType.VDIHostServer)]
[RASGroupController("0-Infrastructure/VDI/1-Default settings/FSLogix", "Office Container")]
public class VDIDefaultSettingsFSLogixOfficeController : FSLogixOfficeDefObjController
{
    public VDIDefaultSettingsFSLogixOfficeController(IHeaderService headerService) : base(headerService) { }
}

[Route("api/VDIDefaultSettings")]
[ApiController]
[ApiExplorerSettings(IgnoreApi = false)]
[BindFromController<ServerDefObjType>(ServerDefObjType.VDIHostServer)]
[RASGroupController("0-Infrastructure/VDI/1-Default settings/FSLogix", "General Settings")]
public class VDIDefaultSettingsFSLogixGeneralController : FSLogixGeneralDefObjController
{
    public VDIDefaultSettingsFSLogixGeneralController(IHeaderService headerService) : base(headerService) { }
}
