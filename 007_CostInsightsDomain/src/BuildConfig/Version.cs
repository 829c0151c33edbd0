/*
 * Build version constants. Semver joins major, minor, a fixed patch of 2 and the build number,
 * e.g. "21.2.2 (build 27415)".
 */
namespace BuildConfig
{
	public static class Version
	{
		public const string Semver = Version.MajorVer + "." + Version.MinorVer + ".2 (build " + Build + ")";

		public const string MajorVer = "21";
		public const string MinorVer = "2";
		public const string Build = "27415";
		public const bool EVSigned = false;
	}
}
