namespace WebAdminService.Helpers
{
    /// <summary>
    /// The Windows error codes the native API returns.
    /// </summary>
    internal static class WinErrCodes
    {
        public const uint SUCCESS = 0;
    }
}
