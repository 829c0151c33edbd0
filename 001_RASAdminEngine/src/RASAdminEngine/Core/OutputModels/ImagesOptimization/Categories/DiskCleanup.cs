namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Xml;

    /// <summary>
    /// Class DiskCleanup
    /// </summary>
    public class DiskCleanup : RASBaseGenericObj
    {

        /// <summary>
        /// Gets or sets a value indicating whether CleanupWinSxSFolder is wanted.
        /// </summary>
        /// <value><c>true</c> if wanted; otherwise, <c>false</c>.</value>
        public Boolean CleanupWinSxSFolder { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether CleanupSystemFiles is wanted.
        /// </summary>
        /// <value><c>true</c> if wanted; otherwise, <c>false</c>.</value>
        public Boolean CleanupSystemFiles { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether CleanupTemporaryFileLogs is wanted.
        /// </summary>
        /// <value><c>true</c> if wanted; otherwise, <c>false</c>.</value>
        public Boolean CleanupTemporaryFileLogs { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether RemoveOneDrive is wanted.
        /// </summary>
        /// <value><c>true</c> if wanted; otherwise, <c>false</c>.</value>
        public Boolean RemoveOneDrive { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether DeleteUserProfiles is wanted.
        /// </summary>
        /// <value><c>true</c> if wanted; otherwise, <c>false</c>.</value>
        public Boolean DeleteUserProfiles { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Disk Cleanup";
        }

        /// <summary>
        /// Each flag is one bit of the single CNDiskCleanup value: 1, 2, 4, 8 and 16, so all five
        /// set give 31. The masks must stay distinct powers of two, or one flag would read
        /// another's bit.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            CleanupWinSxSFolder = RASSerialize.PropertyFlag(CleanupWinSxSFolder, bLoad, ref parentNode, XMLNodeName.CNDiskCleanup, 1u, true);
            CleanupSystemFiles = RASSerialize.PropertyFlag(CleanupSystemFiles, bLoad, ref parentNode, XMLNodeName.CNDiskCleanup, 2u, true);
            CleanupTemporaryFileLogs = RASSerialize.PropertyFlag(CleanupTemporaryFileLogs, bLoad, ref parentNode, XMLNodeName.CNDiskCleanup, 4u, true);
            RemoveOneDrive = RASSerialize.PropertyFlag(RemoveOneDrive, bLoad, ref parentNode, XMLNodeName.CNDiskCleanup, 8u, true);
            DeleteUserProfiles = RASSerialize.PropertyFlag(DeleteUserProfiles, bLoad, ref parentNode, XMLNodeName.CNDiskCleanup, 16u, true);
            // Runs only on load with RASSerialize.bDelNode set, and only after all five flags have
            // read CNDiskCleanup, so whatever it does to that value cannot affect them.
            if (bLoad && RASSerialize.bDelNode)
            {
                UInt32 n = 0;
                RASSerialize.Property(n, bLoad, ref parentNode, XMLNodeName.CNDiskCleanup, true);
            }
        }
    }
}
