namespace RASAdminEngine.Core
{
    /// <summary>
    /// BinaryChoice
    /// </summary>
    public enum BinaryChoice : uint
    {
        /// <summary>
        /// No value
        /// </summary>
        No = 0,

        /// <summary>
        /// Yes value
        /// </summary>
        Yes = 1,
    }
}
