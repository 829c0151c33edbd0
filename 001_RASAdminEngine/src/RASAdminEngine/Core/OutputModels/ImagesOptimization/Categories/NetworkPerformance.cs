namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Xml;

    /// <summary>
    /// Class NetworkPerformance
    /// </summary>
    public class NetworkPerformance : RASBaseGenericObj
    {

        /// <summary>
        /// Gets or sets the directory cache maximum.
        /// </summary>
        /// <value>The directory cache maximum.</value>
        public UInt32 DirCacheMax { get; internal set; }
        /// <summary>
        /// Gets or sets the dormant file limit.
        /// </summary>
        /// <value>The dormant file limit.</value>
        public UInt32 DormantFileLimit { get; internal set; }
        /// <summary>
        /// Gets or sets the file not found cache.
        /// </summary>
        /// <value>The file not found cache.</value>
        public UInt32 FileNotFoundCache { get; internal set; }
        /// <summary>
        /// Gets or sets the file information cache.
        /// </summary>
        /// <value>The file information cache.</value>
        public UInt32 FileInfoCache { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [file information cache enable].
        /// </summary>
        /// <value><c>true</c> if [file information cache enable]; otherwise, <c>false</c>.</value>
        public Boolean FileInfoCacheEnable { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [directory cache enable].
        /// </summary>
        /// <value><c>true</c> if [directory cache enable]; otherwise, <c>false</c>.</value>
        public Boolean DirectoryCacheEnable { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [file not found cache enable].
        /// </summary>
        /// <value><c>true</c> if [file not found cache enable]; otherwise, <c>false</c>.</value>
        public Boolean FileNotFoundCacheEnable { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [dormant file limit enable].
        /// </summary>
        /// <value><c>true</c> if [dormant file limit enable]; otherwise, <c>false</c>.</value>
        public Boolean DormantFileLimitEnable { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [disable tcp].
        /// </summary>
        /// <value><c>true</c> if [disable tcp]; otherwise, <c>false</c>.</value>
        public Boolean DisableTCP { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [disable Ipv6 component].
        /// </summary>
        /// <value><c>true</c> if [disable Ipv6 component]; otherwise, <c>false</c>.</value>
        public Boolean DisableIPv6CompEnable { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [disable Ipv6 to Ipv4].
        /// </summary>
        /// <value><c>true</c> if [disable Ipv6 to Ipv4]; otherwise, <c>false</c>.</value>
        public Boolean DisableIPv6ToIPv4 { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [disable is ap tap].
        /// </summary>
        /// <value><c>true</c> if [disable is ap tap]; otherwise, <c>false</c>.</value>
        public Boolean DisableIsaTap { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Network Performance";
        }

        /// <summary>
        /// Every value lives under a "NetPerform" child. Without that child nothing is read or
        /// written, and all properties keep their current values.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode netNode = parentNode.SelectSingleNode("NetPerform");
            if (netNode != null)
            {
                // The four cache limits are stored as separate nodes of their own. They are
                // independent of the enable bits below, so a limit is kept even when its enable
                // flag is off.
                DirCacheMax = RASSerialize.Property(DirCacheMax, bLoad, ref netNode, XMLNodeName.CNDirCacheMax, true);
                DormantFileLimit = RASSerialize.Property(DormantFileLimit, bLoad, ref netNode, XMLNodeName.CNDormantFileLimit, true);
                FileNotFoundCache = RASSerialize.Property(FileNotFoundCache, bLoad, ref netNode, XMLNodeName.CNFNFCacheMax, true);
                FileInfoCache = RASSerialize.Property(FileInfoCache, bLoad, ref netNode, XMLNodeName.CNFileInfoCacheMax, true);
                // The eight switches share one CNNetPerformance value as bits 1 through 128. For
                // example, file info cache plus dormant file limit enabled gives 1 + 8 = 9.
                FileInfoCacheEnable = RASSerialize.PropertyFlag(FileInfoCacheEnable, bLoad, ref netNode, XMLNodeName.CNNetPerformance, 1u, true);
                DirectoryCacheEnable = RASSerialize.PropertyFlag(DirectoryCacheEnable, bLoad, ref netNode, XMLNodeName.CNNetPerformance, 2u, true);
                FileNotFoundCacheEnable = RASSerialize.PropertyFlag(FileNotFoundCacheEnable, bLoad, ref netNode, XMLNodeName.CNNetPerformance, 4u, true);
                DormantFileLimitEnable = RASSerialize.PropertyFlag(DormantFileLimitEnable, bLoad, ref netNode, XMLNodeName.CNNetPerformance, 8u, true);
                DisableTCP = RASSerialize.PropertyFlag(DisableTCP, bLoad, ref netNode, XMLNodeName.CNNetPerformance, 16u, true);
                // Watch the masks here: DisableIPv6ToIPv4 is 64 and DisableIPv6CompEnable is 32,
                // although they appear in the opposite order. The stored value is fixed by the
                // mask, not by the line order.
                DisableIPv6ToIPv4 = RASSerialize.PropertyFlag(DisableIPv6ToIPv4, bLoad, ref netNode, XMLNodeName.CNNetPerformance, 64u, true);
                DisableIPv6CompEnable = RASSerialize.PropertyFlag(DisableIPv6CompEnable, bLoad, ref netNode, XMLNodeName.CNNetPerformance, 32u, true);
                DisableIsaTap = RASSerialize.PropertyFlag(DisableIsaTap, bLoad, ref netNode, XMLNodeName.CNNetPerformance, 128u, true);

                // Runs only on load with RASSerialize.bDelNode set, after all eight flags have
                // read CNNetPerformance, so whatever it does to that value cannot change them.
                if (bLoad && RASSerialize.bDelNode)
                {
                    UInt32 n = 0;
                    RASSerialize.Property(n, bLoad, ref netNode, XMLNodeName.CNNetPerformance, true);
                }
            }
        }
    }
}
