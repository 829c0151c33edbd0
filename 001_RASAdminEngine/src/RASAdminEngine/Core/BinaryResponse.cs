namespace RASAdminEngine.Core
{
    /// <summary>
    /// BinaryResponse
    /// </summary>
    public enum BinaryResponse : uint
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
