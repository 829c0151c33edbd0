namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Class WindowsDefenderATP
    /// </summary>
    public class WindowsDefenderATP : RASBaseGenericObj
    {
        /// <summary>
        /// Gets the win def atp turn off on.
        /// </summary>
        /// <value>The win def atp turn off on.</value>
        public WindowsDefenderATPEnable WinDefATPTurnOffOn { get; internal set; }
        /// <summary>
        /// Gets a value indicating whether [disable real time protection].
        /// </summary>
        /// <value><c>true</c> if [disable real time protection]; otherwise, <c>false</c>.</value>
        public Boolean DisableRealTimeProtection { get; internal set; }
        /// <summary>
        /// Gets the exclude folders.
        /// </summary>
        /// <value>The exclude folders.</value>
        public List<String> ExcludeFolders { get; internal set; }
        /// <summary>
        /// Gets the exclude processes.
        /// </summary>
        /// <value>The exclude processes.</value>
        public List<String> ExcludeProcesses { get; internal set; }
        /// <summary>
        /// Gets the exclude extension.
        /// </summary>
        /// <value>The exclude extension.</value>
        public List<String> ExcludeExtension { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsDefenderATP"/> class.
        /// </summary>
        public WindowsDefenderATP()
        {
            ExcludeFolders = new List<string>();
            ExcludeProcesses = new List<string>();
            ExcludeExtension = new List<string>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Windows Defender ATP";
        }

        /// <summary>
        /// Nothing changes if CNWinDefATP is missing. Folders are split on ',', but processes and
        /// extensions are split on '*' under the literal names "ExcludeProc" and "ExcludeExt". An
        /// entry containing its separator comes back split; for example, a folder path with a comma
        /// becomes two entries.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode winDefAtpNode = parentNode.SelectSingleNode(XMLNodeName.CNWinDefATP);
            if (winDefAtpNode != null)
            {
                WinDefATPTurnOffOn = RASSerialize.Property(WinDefATPTurnOffOn, bLoad, ref winDefAtpNode, XMLNodeName.CNWinDefATPTurnOffOn, true);
                // The real-time protection setting is a node of its own, not a bit.
                DisableRealTimeProtection = RASSerialize.Property(DisableRealTimeProtection, bLoad, ref winDefAtpNode, XMLNodeName.CNDisableRealTimeProtection, true);
                ExcludeFolders = RASSerialize.CSVList(ExcludeFolders, bLoad, ref winDefAtpNode, XMLNodeName.CNExcludeFolders, ',');
                ExcludeProcesses = RASSerialize.CSVList(ExcludeProcesses, bLoad, ref winDefAtpNode, "ExcludeProc", '*');
                ExcludeExtension = RASSerialize.CSVList(ExcludeExtension, bLoad, ref winDefAtpNode, "ExcludeExt", '*');
            }
        }
    }
}
