namespace RASAdminEngine.Resources
{
    /// <summary>
    /// Version parts of the product the engine belongs to (from the build configuration).
    /// </summary>
    internal static class Version
    {
        internal const string PRODUCTMAJORPART = BuildConfig.Version.MajorVer;
        internal const string PRODUCTMINORPART = BuildConfig.Version.MinorVer;
        internal const string PRODUCTBUILDPART = BuildConfig.Version.Build;
    }
}
