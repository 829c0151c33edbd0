namespace VDIBackend.AWSEC2.Constants;

internal static class Limits
{
    // AWS Resource Limitations
    internal const int c_MaxBootVolumeSize = 2047; // 2TB - 1GB (arbritrary)

    /// <summary>
    /// MaxResults never asks for fewer than 5 or more than 1000 per query.
    /// </summary>
    internal const int c_MinGuestQuery = 5; // Minimum query size imposed by AWS
    internal const int c_MaxGuestQuery = 1000; // Single query maximum imposed by AWS
}
