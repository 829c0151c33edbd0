/*
 * Holds the fallback AWS region identifier as a compile-time constant.
 */
namespace VDIBackend.AWSEC2.Constants;

internal static class Regions
{
    internal const string c_DefaultRegion = "us-east-1";
}
