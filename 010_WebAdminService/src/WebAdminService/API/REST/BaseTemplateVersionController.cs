/*
 * Base for controllers that keep template-version endpoints out of API documentation and forward
 * the header service to RASBaseController.
 */
using WebAdminService.API.REST.Core.Interfaces;
using Microsoft.AspNetCore.Mvc;

namespace WebAdminService.API.REST
{
    [ApiExplorerSettings(IgnoreApi = true)]
    public abstract class BaseTemplateVersionController : RASBaseController
    {
        public BaseTemplateVersionController(IHeaderService headerService) : base(headerService) { }
    }
}
