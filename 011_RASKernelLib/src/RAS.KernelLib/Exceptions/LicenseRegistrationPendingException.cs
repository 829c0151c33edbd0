/*
 * Exception raised while a license registration is pending, reported as 401 with its own type.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

[Serializable]
public class LicenseRegistrationPendingException : PvadException
{
    /// <summary>
    /// Set only by the constructors that take an object, and never written into the problem
    /// details.
    /// </summary>
    public object? UnauthorizedObject { get; }

    public LicenseRegistrationPendingException()
    {
    }

    public LicenseRegistrationPendingException(string message)
        : base(message)
    {
    }

    public LicenseRegistrationPendingException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public LicenseRegistrationPendingException(string message, object unauthorizedObject)
        : base(message)
    {
        UnauthorizedObject = unauthorizedObject;
    }

    public LicenseRegistrationPendingException(string message, Exception innerException, object unauthorizedObject)
        : base(message, innerException)
    {
        UnauthorizedObject = unauthorizedObject;
    }

    /// <summary>
    /// Shares status 401 with the unauthorized exception, so only the type tells them apart. If
    /// such a body reached the helper's remapping, its 401 branch would turn it into unauthorized.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new ProblemDetails()
        {
            Type = ProblemDetailsTypes.LicenseRegistrationPendingError,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.LicenseRegistrationPendingError],
            Status = StatusCodes.Status401Unauthorized,
            Detail = Message
        };
    }
}
