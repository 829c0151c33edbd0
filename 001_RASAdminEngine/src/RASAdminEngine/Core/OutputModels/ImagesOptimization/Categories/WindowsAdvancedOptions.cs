namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Class WindowsAdvancedOptions
    /// </summary>
    public class WindowsAdvancedOptions : RASBaseGenericObj
    {
        internal List<String> StartLayoutContent { get; set; }
        /// <summary>
        /// Gets the partial start layout content.
        /// </summary>
        /// <value>The partial start layout content.</value>
        public String PartialStartLayoutContent { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="WindowsAdvancedOptions"/> is hibernate.
        /// </summary>
        /// <value><c>true</c> if hibernate; otherwise, <c>false</c>.</value>
        public Boolean Hibernate { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [tele collection].
        /// </summary>
        /// <value><c>true</c> if [tele collection]; otherwise, <c>false</c>.</value>
        public Boolean TeleCollection { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [system restore].
        /// </summary>
        /// <value><c>true</c> if [system restore]; otherwise, <c>false</c>.</value>
        public Boolean SystemRestore { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [additional error report].
        /// </summary>
        /// <value><c>true</c> if [additional error report]; otherwise, <c>false</c>.</value>
        public Boolean AdditionalErrorReport { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="WindowsAdvancedOptions"/> is tiles.
        /// </summary>
        /// <value><c>true</c> if tiles; otherwise, <c>false</c>.</value>
        public Boolean Tiles { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="WindowsAdvancedOptions"/> is cortana.
        /// </summary>
        /// <value><c>true</c> if cortana; otherwise, <c>false</c>.</value>
        public Boolean Cortana { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [microsoft consumer experience].
        /// </summary>
        /// <value><c>true</c> if [microsoft consumer experience]; otherwise, <c>false</c>.</value>
        public Boolean MicrosoftConsumerExperience { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [windows tips].
        /// </summary>
        /// <value><c>true</c> if [windows tips]; otherwise, <c>false</c>.</value>
        public Boolean WindowsTips { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="WindowsAdvancedOptions"/> is common program groups.
        /// </summary>
        /// <value><c>true</c> if common program groups; otherwise, <c>false</c>.</value>
        public Boolean CommonProgramGroups { get; internal set; }
        /// <summary>
        /// Gets or sets a value indicating whether [partial start menu].
        /// </summary>
        /// <value><c>true</c> if [partial start menu]; otherwise, <c>false</c>.</value>
        public Boolean PartialStartMenu { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAdvancedOptions"/> class.
        /// </summary>
        public WindowsAdvancedOptions()
        {
            // Starts empty so that CSVList is always handed a list.
            StartLayoutContent = new List<string>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Windows Advanced Options";
        }

        /// <summary>
        /// Nothing happens unless a CNWinAdvOptions child exists. The flags are bits of a value
        /// with the same name inside that child: Tiles 1, Cortana 2, consumer experience 4, tips 8,
        /// common program groups 16, partial start menu 32, Hibernate 64, telemetry 128, system
        /// restore 256, error reporting 512.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode advOptionsNode = parentNode.SelectSingleNode(XMLNodeName.CNWinAdvOptions);
            if (advOptionsNode != null)
            {
                // These lines are not in bit order: the first four use 64 to 512 and the next six
                // use 1 to 32. For example, Hibernate plus Tiles gives 64 + 1 = 65.
                Hibernate = RASSerialize.PropertyFlag(Hibernate, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 64u, true);
                TeleCollection = RASSerialize.PropertyFlag(TeleCollection, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 128u, true);
                SystemRestore = RASSerialize.PropertyFlag(SystemRestore, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 256u, true);
                AdditionalErrorReport = RASSerialize.PropertyFlag(AdditionalErrorReport, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 512u, true);
                Tiles = RASSerialize.PropertyFlag(Tiles, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 1u, true);
                Cortana = RASSerialize.PropertyFlag(Cortana, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 2u, true);
                MicrosoftConsumerExperience = RASSerialize.PropertyFlag(MicrosoftConsumerExperience, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 4u, true);
                WindowsTips = RASSerialize.PropertyFlag(WindowsTips, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 8u, true);
                CommonProgramGroups = RASSerialize.PropertyFlag(CommonProgramGroups, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 16u, true);
                PartialStartMenu = RASSerialize.PropertyFlag(PartialStartMenu, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, 32u, true);
                // The full layout is split on commas into a list. The partial layout is kept as
                // one string under CNPartialStartMenuLayout and is not split.
                StartLayoutContent = RASSerialize.CSVList(StartLayoutContent, bLoad, ref advOptionsNode, XMLNodeName.CNStartLayoutContent, ',');
                PartialStartLayoutContent = RASSerialize.Property(PartialStartLayoutContent, bLoad, ref advOptionsNode, XMLNodeName.CNPartialStartMenuLayout, true);

                // Runs only on load with RASSerialize.bDelNode set, after all ten bits have read
                // CNWinAdvOptions, so whatever it does to that value cannot change them.
                if (bLoad && RASSerialize.bDelNode)
                {
                    UInt32 n = 0;
                    RASSerialize.Property(n, bLoad, ref advOptionsNode, XMLNodeName.CNWinAdvOptions, true);
                }
            }
        }
    }
}
