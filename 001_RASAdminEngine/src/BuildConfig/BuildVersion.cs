namespace BuildConfig
{
    /// <summary>
    /// The parts below are repeated inside Semver, so change all of them together when bumping.
    /// </summary>
    public static class Version
    {
        // Version = Major.Minor.Fix (Build)
        public const string Semver = "21.2.2 (build 27432)"; //string for description of Semantic Version (Version String)
        public const string MajorVer = "21"; //string for file and assembly main version
        public const string MinorVer = "2"; //string for minor version of assembly
        public const string Build = "27432"; //string for build num
        public const bool EVSigned = true; // Bool for whether or not we are signing
    }
}
