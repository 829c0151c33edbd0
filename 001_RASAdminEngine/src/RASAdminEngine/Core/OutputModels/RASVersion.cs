using System;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASVersion : IComparable<RASVersion>
    {
        public string Version { get; internal set; }

        ///Returns integer comparison value between the version numbers.
        public int CompareTo(RASVersion other)
        {
            // Plain string comparison, not numeric: "10.0" sorts before "9.0". A null Version
            // throws.
            return Version.CompareTo(other.Version);
        }

    }
}
