namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Xml;

    /// <summary>
    /// Class WindowsComponent
    /// </summary>
    public class WindowsComponent : RASBaseGenericObj
    {
        /// <summary>
        /// Gets or sets the name of the component.
        /// </summary>
        /// <value>The name of the component.</value>
        public String ComponentName { get; internal set; }
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public String DisplayName { get; internal set; }
        /// <summary>
        /// Gets the aliases.
        /// </summary>
        /// <value>The aliases.</value>
        public String Aliases { get; internal set; }
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public DetailsType Type { get; internal set; } = DetailsType.Custom;

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsComponent"/> class.
        /// </summary>
        public WindowsComponent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsComponent"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="componentName">Name of the component.</param>
        public WindowsComponent(DetailsType type, String componentName)
        {
            // Used for entries built from a bare name. DisplayName and Aliases stay null.
            Type = type;
            ComponentName = componentName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsComponent"/> class.
        /// </summary>
        /// <param name="componentName">Name of the component.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="aliases">The aliases.</param>
        public WindowsComponent(String componentName, String displayName, String aliases)
        {
            // Type keeps its default, DetailsType.Custom.
            ComponentName = componentName;
            DisplayName = displayName;
            Aliases = aliases;
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization Windows Component";
        }

        /// <summary>
        /// Type is not serialized, so every loaded component keeps the default Custom. Only the
        /// two-argument constructor sets another type. ComponentName is stored under CNName.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Aliases = RASSerialize.Property(Aliases, bLoad, ref parentNode, XMLNodeName.CNAliases, true);
            DisplayName = RASSerialize.Property(DisplayName, bLoad, ref parentNode, XMLNodeName.CNDisplayName, true);
            ComponentName = RASSerialize.Property(ComponentName, bLoad, ref parentNode, XMLNodeName.CNName, true);
        }
    }
}
