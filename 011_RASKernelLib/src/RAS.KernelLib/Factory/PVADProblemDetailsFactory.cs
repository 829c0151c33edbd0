/*
 * Builds the error bodies the library sends. When the request carries an exception caught by the
 * exception-handler middleware, the known exception kinds supply their own problem details.
 * Anything else, or a call with no exception, falls back to a generic body built from the caller's
 * arguments, with 500 and internal-server-error as defaults. Model-state validation errors go
 * through a separate method that answers 400.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.ComponentModel.DataAnnotations;
using RAS.KernelLib.Constants;
using RAS.KernelLib.CSHelpers;
using RAS.KernelLib.Exceptions;


namespace RAS.KernelLib.Factory;

public class PVADProblemDetailsFactory : ProblemDetailsFactory
{
        private readonly ILogger<PVADProblemDetailsFactory> _logger;

        public PVADProblemDetailsFactory(ILogger<PVADProblemDetailsFactory> logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// instance is never used; statusCode, title and type matter only in the fallback.
        /// </summary>
        public override ProblemDetails CreateProblemDetails(
            HttpContext httpContext,
            int? statusCode = null,
            string? title = null,
            string? type = null,
            string? detail = null,
            string? instance = null)
        {

            ProblemDetails? problemDetails = null;

            var exceptionHandlerFeature = httpContext.Features.Get<IExceptionHandlerPathFeature>();
            // Without the handler feature, as when MVC asks for a body for a plain status result,
            // the switch is skipped and the caller's arguments decide the result.
            if (exceptionHandlerFeature?.Error != null)
            {
                // The first matching case wins; a ConcurrencyException thrown directly is a
                // PvadException and takes the first case.
                switch (exceptionHandlerFeature.Error)
                {
                    case PvadException pvadException:
                        problemDetails = pvadException.CreateProblemDetails();
                        _logger.LogInformation("Exception handled : {Detail}", problemDetails.Detail);
                        break;
                    case ProblemDetailsException pvadException:
                        problemDetails = pvadException.CreateProblemDetails();
                        _logger.LogInformation("Exception handled : {Detail}", problemDetails.Detail);
                        break;
                    // The detail argument takes precedence over the exception message, with a
                    // fixed validation message last.
                    case ValidationException validationException:
                        problemDetails = new ValidationProblemDetails()
                        {
                            Type = ProblemDetailsTypes.ValidationError,
                            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ValidationError],
                            Status = StatusCodes.Status400BadRequest,
                            Detail = detail ?? exceptionHandlerFeature?.Error?.Message ?? CSHelpers.Constants.DEFAULT_VALIDATION_ERROR
                        };
                        break;
                    // Replaced by the concurrency problem details with status 503, and not logged.
                    case DbUpdateConcurrencyException concurrencyException:
                        problemDetails = new ConcurrencyException().CreateProblemDetails();
                        break;
                }
                
            }

            // Reached for any exception type not listed above and for calls without an exception.
            // Example: an unhandled InvalidOperationException gives status 500, type
            // internal-server-error and the default internal error text, while its message and
            // stack trace go only to the log.
            if (problemDetails is null)
            {
                problemDetails = new ProblemDetails()
                {
                    Type = type ?? ProblemDetailsTypes.InternalServerError,
                    Title = title ?? ProblemDetailsTypes.Titles[ProblemDetailsTypes.InternalServerError],
                    Status = statusCode ?? StatusCodes.Status500InternalServerError,
                    Detail = detail ?? CSHelpers.Constants.DEFAULT_INTERNAL_ERROR
                };
                _logger.LogError("Exception occured : {Detail} - {StackTrace}", exceptionHandlerFeature?.Error?.Message ?? problemDetails.Detail,
                    exceptionHandlerFeature?.Error?.StackTrace);
            }

            return problemDetails;

        }

        /// <summary>
        /// statusCode, title and type are ignored; the result is always 400 with the validation
        /// type, and the base constructor copies in the model-state errors.
        /// </summary>
        public override ValidationProblemDetails CreateValidationProblemDetails(
            HttpContext httpContext,
            ModelStateDictionary modelStateDictionary,
            int? statusCode = null,
            string? title = null,
            string? type = null,
            string? detail = null,
            string? instance = null)
        {
            if (modelStateDictionary is null)
            {
                throw new ArgumentNullException(nameof(modelStateDictionary));
            }

            return new ValidationProblemDetails(modelStateDictionary)
            {
                Status = StatusCodes.Status400BadRequest,
                Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ValidationError],
                Type = ProblemDetailsTypes.ValidationError,
                Detail = detail ?? CSHelpers.Constants.DEFAULT_VALIDATION_ERROR
            };
        }
}
