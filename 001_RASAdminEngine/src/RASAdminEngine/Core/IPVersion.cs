namespace RASAdminEngine.Core
{
    /// <summary>
    /// Specifies which IP version editing methods will be appy to 
    /// </summary>
    public enum IPVersion : uint
    {
        /// <summary>
        /// version 4
        /// </summary>
        Version4 = 0,

        /// <summary>
        /// version 6
        /// </summary>
        Version6 = 1,

        /// <summary>
        /// Two versions
        /// </summary>
        BothVersions = 2
    }
}
