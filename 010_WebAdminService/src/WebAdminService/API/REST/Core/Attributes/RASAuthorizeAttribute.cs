using Microsoft.AspNetCore.Mvc;
using WebAdminService.API.REST.Core.Filters;

namespace WebAdminService.API.REST.Core.Attributes;

/// <summary>
/// Provides authentication attribute for webservice controllers.
/// </summary>
public sealed class RASAuthorizeAttribute : TypeFilterAttribute {
    /// <summary>
    /// TypeFilterAttribute builds RASAuthenicationFilter itself, resolving its constructor
    /// arguments from registered services.
    /// </summary>
    public RASAuthorizeAttribute() : base(typeof(RASAuthenicationFilter)) {
    }
}
