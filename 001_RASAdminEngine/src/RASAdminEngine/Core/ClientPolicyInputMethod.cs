namespace RASAdminEngine.Core
{
    /// <summary>
    /// Input method for a client policy entry
    /// </summary>
    public enum ClientPolicyInputMethod : uint
    {
        /// <summary>
        /// Type of input denotes AddNew
        /// </summary>
        AddNew = 0,
        /// <summary>
        /// Type of input denotes Overwrite
        /// </summary>
        Overwrite = 1,
        /// <summary>
        /// Type of input denotes AddWithNewName
        /// </summary>
        AddWithNewName = 2
    }
}
