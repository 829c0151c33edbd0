/*
 * Turns the body of an error response into a ProblemDetails that uses the library's type scheme.
 * The public extension first tries a strict read through the library serializer, and keeps the
 * result as is when its type is a known one. Otherwise it reads the text loosely with Newtonsoft
 * and remaps it. If neither read works, it builds a fresh object from the caller's error text. The
 * remapping clears Instance, fills in a missing Detail and Status, and then sets Type and Title
 * from the status code.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using RAS.KernelLib.Constants;
using RAS.KernelLib.Serializer;
using RAS.KernelLib.CSHelpers;
using System;

namespace RAS.KernelLib.CSHelpers;



public static class ProblemDetailHelper
{



    /// <summary>
    /// statusCode and responseError only supply values the body lacks; a body already in the
    /// library's format keeps its own status and detail.
    /// </summary>
    public static ProblemDetails ToProblemDetails(this string content, int? statusCode, string? responseError)
    {
        if (content.TryToDeserializeJsonInProblemDetails<ProblemDetails>(out var problemDetailsStored))
            return problemDetailsStored;

        // Any JSON object passes this loose read, so a foreign error body lands here and has its
        // type replaced by one derived from its status.
        if (content.TryToDeserializeJsonInOldFormat<ProblemDetails>(out var problemDetailsOld))
            return TransformProblemDetailToNewFormat(problemDetailsOld, statusCode, responseError);

        // Reached for text that is not JSON or is the literal null; Detail is set first so the
        // remapping below leaves it unchanged.
        var pd = new ProblemDetails();
        pd.Detail = responseError ?? Constants.DEFAULT_INTERNAL_ERROR;
        return TransformProblemDetailToNewFormat(pd, statusCode, pd.Detail);
    }


    static bool TryToDeserializeJsonInOldFormat<T>(this string content, out T problemDetail)
    {
        try
        {
            problemDetail = JsonConvert.DeserializeObject<T>(content);
            // Input that is not JSON throws inside the call and is reported as false rather than
            // passed on.
            return problemDetail != null;
        }
        catch (Exception e)
        {
            problemDetail = default(T);
            return false;
        }
    }

    static ProblemDetails TransformProblemDetailToNewFormat(ProblemDetails problemDetails, int? statusCode, string? responseError)
    {
        // Instance is always dropped from the result.
        problemDetails.Instance = null;

        if (problemDetails.Detail == null)
        {
            problemDetails.Detail = responseError ?? Constants.DEFAULT_INTERNAL_ERROR;
        }

        // A body without a status takes the caller's code, or 500 when the caller has none either.
        if (problemDetails.Status == null)
        {
            problemDetails.Status = statusCode ?? 500;
        }
        // The existing Type is overwritten in every branch; for 400 and 409 it is first read as an
        // exception class name to choose a more specific type. Example: status 409 with type
        // "DuplicateEntryException" becomes type "duplicate-entry" with title "Duplicate entry
        // found.".
        switch (problemDetails.Status)
        {
            case 400:
                if (problemDetails.Type == "HeaderValidationException")
                {
                    problemDetails.Type = ProblemDetailsTypes.HeaderValidationError;
                    problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.HeaderValidationError];
                }
                else
                {
                    problemDetails.Type = ProblemDetailsTypes.ValidationError;
                    problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ValidationError];
                }
                break;
            case 401:
                problemDetails.Type = ProblemDetailsTypes.UnAuthorized;
                problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.UnAuthorized];
                break;
            case 403:
                problemDetails.Type = ProblemDetailsTypes.Forbidden;
                problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.Forbidden];
                break;
            case 404:
                problemDetails.Type = ProblemDetailsTypes.ResourceNotFound;
                problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ResourceNotFound];
                break;
            case 408:
                problemDetails.Type = ProblemDetailsTypes.RequestTimeoutError;
                problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.RequestTimeoutError];
                break;
            case 502:
                problemDetails.Type = ProblemDetailsTypes.BadGatewayError;
                problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.BadGatewayError];
                break;
            case 503:
                problemDetails.Type = ProblemDetailsTypes.ServiceUnavailableError;
                problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ServiceUnavailableError];
                break;
            case 504:
                problemDetails.Type = ProblemDetailsTypes.GatewayTimeoutError;
                problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.GatewayTimeoutError];
                break;
            case 409:
                switch (problemDetails.Type)
                {
                    case "MaxUserLimitException":
                        problemDetails.Type = ProblemDetailsTypes.MaxUserLimitReached;
                        problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.MaxUserLimitReached];
                        break;
                    case "DuplicateEntryException":
                        problemDetails.Type = ProblemDetailsTypes.DuplicateEntry;
                        problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.DuplicateEntry];
                        break;
                    default:
                        problemDetails.Type = ProblemDetailsTypes.ConflictError;
                        problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ConflictError];
                        break;

                }
                break;
            // Any status not listed, including 500 and codes such as 418, becomes
            // internal-server-error.
            default:
                problemDetails.Type = ProblemDetailsTypes.InternalServerError;
                problemDetails.Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.InternalServerError];
                break;
        }

        return problemDetails;
    }



    /// <summary>
    /// Succeeds only when the body parses with the library options, whose converter rejects objects
    /// without a known type, and the result is a ProblemDetails whose Type is a key of the titles
    /// table.
    /// </summary>
    static bool TryToDeserializeJsonInProblemDetails<T>(this string content, out T problemDetail)
    {
        try
        {
            problemDetail = System.Text.Json.JsonSerializer.Deserialize<T>(content, PVADJsonSerializer.PVADJsonSerializerOptions);
            return problemDetail is ProblemDetails pd && pd.Type != null && ProblemDetailsTypes.Titles.ContainsKey(pd.Type);
        }
        catch (Exception e)
        {
            problemDetail = default(T);
            return false;
        }
    }

}
