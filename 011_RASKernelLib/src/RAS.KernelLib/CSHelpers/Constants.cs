/*
 * Shared string constants; the two error messages are the Detail fallback in the problem-details
 * helper and factory when no other text is supplied.
 */
namespace RAS.KernelLib.CSHelpers;

public static class Constants
{
    public const string COMPANY = "Contoso Systems Ltd";
    public const string COPYRIGHT = "Copyright © $([System.DateTime]::UtcNow.ToString(yyyy)) Contoso Systems Ltd. All rights reserved.";

    public const string DEFAULT_INTERNAL_ERROR = "An error has occurred while processing the request.";
    public const string DEFAULT_VALIDATION_ERROR = "One or more validation errors occurred.";
}
