/*
 * Type strings that the exceptions, factory and helper write into problem details, each paired
 * with a display title in the table below.
 */
namespace RAS.KernelLib.Constants;

public class ProblemDetailsTypes
{
    public const string ValidationError = "validation-error";
    public const string ResourceNotFound = "resource-not-found";
    public const string UnAuthorized = "unauthorized";
    public const string DuplicateEntry = "duplicate-entry";
    public const string MaxUserLimitReached = "max-user-limit-reached";
    public const string HeaderValidationError = "header-validation-error";
    public const string ConflictError = "conflict";
    public const string InternalServerError = "internal-server-error";
    public const string Forbidden = "forbidden";
    public const string ConcurrencyError = "concurrency-error";
    public const string RequestTimeoutError = "request-timeout-error";
    public const string BadGatewayError = "bad-gateway-error";
    public const string ServiceUnavailableError = "service-unavailable";
    public const string GatewayTimeoutError = "gateway-timeout";
    public const string LicenseRegistrationPendingError = "license-registration-pending";


    /// <summary>
    /// The keys here are the set of recognised types. The converter and the helper reject a type
    /// missing from it, and every Titles[...] lookup with a missing key throws
    /// KeyNotFoundException, so a new type constant needs an entry here. Concurrency and
    /// service-unavailable share the same title text.
    /// </summary>
    public static Dictionary<string, string> Titles = new()
    {
        [ValidationError] = "One or more validation errors occurred.",
        [ResourceNotFound] = "Not found.",
        [UnAuthorized] = "Unauthorized access.",
        [DuplicateEntry] = "Duplicate entry found.",
        [MaxUserLimitReached] = "Max user limit reached.",
        [HeaderValidationError] = "Bad request.",
        [ConflictError] = "One or more conflicts occurred.",
        [InternalServerError] = "Internal server error.",
        [Forbidden] = "Access denied.",
        [ConcurrencyError] = "Service temporary unavailable",
        [RequestTimeoutError] = "Request timed out",
        [BadGatewayError] = "Bad gateway",
        [ServiceUnavailableError] = "Service temporary unavailable",
        [GatewayTimeoutError] = "Gateway timed out",
        [LicenseRegistrationPendingError] = "License Registration Pending",

    };
}
