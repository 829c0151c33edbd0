namespace BuildConfig
{
    // Warning: This file is auto-generated. All changes will be lost.

    public static class Version
    {
        /// <summary>
        /// Semver embeds MajorVer, MinorVer and Build, so the four must agree.
        /// </summary>
        public const string Semver = "21.2.2 (build 27415)";
        public const string MajorVer = "21";
        public const string MinorVer = "2";
        public const string Build = "27415";
        public const bool EVSigned = false;
    }
}
