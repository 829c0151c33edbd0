/*
 * Contract returning an optional auth token and the requested API version.
 */
using RASAdminEngine.Core.Interfaces;

namespace WebAdminService.API.REST.Core.Interfaces;

public interface IHeaderService {
    string? GetAuthToken();
    APIVersion GetAPIVersion();
}
