namespace RASAdminEngine.Core
{
    /// <summary>
    /// File trasfer existing file  mode
    /// </summary>
    public enum FileTransferExistingFileMode : uint
    {
        /// <summary>
        /// OnlyMode denotes zero: CreateNewFile
        /// </summary>
        CreateNewFile = 0,
        /// <summary>
        /// OnlyMode denotes one: OverwriteExistingFile
        /// </summary>
        OverwriteExistingFile = 1
    }
}
