namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Xml;

    /// <summary>
    /// Class PredefinedDetails
    /// </summary>
    public class PredefinedDetails : Predefined
    {
        /// <summary>
        /// Gets or sets the aliases.
        /// </summary>
        /// <value>The aliases.</value>
        public String Aliases { get; set; }
        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public String DisplayName { get; set; }
        /// <summary>
        /// Gets or sets the RDS.
        /// </summary>
        /// <value>The RDS.</value>
        internal RDSVDIAvailability RDS { get; set; }
        /// <summary>
        /// Gets or sets the VDI.
        /// </summary>
        /// <value>The VDI.</value>
        internal RDSVDIAvailability VDI { get; set; }
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        internal String Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedDetails"/> class.
        /// </summary>
        public PredefinedDetails()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedDetails"/> class.
        /// </summary>
        /// <param name="predefinedDetails">The predefined details.</param>
        public PredefinedDetails(PredefinedDetails predefinedDetails) : base(predefinedDetails)
        {
            // Together with the base constructor, this copies all seven fields of the source:
            // Name, Type, Aliases, DisplayName, RDS, VDI and Description.
            Aliases = predefinedDetails.Aliases;
            DisplayName = predefinedDetails.DisplayName;
            RDS = predefinedDetails.RDS;
            VDI = predefinedDetails.VDI;
            Description = predefinedDetails.Description;
        }

        /// <summary>
        /// Name and Type come first through the base class, then aliases, display name and the RDS
        /// and VDI availability. Aliases and DisplayName pass false as the last argument where the
        /// others pass true.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            Aliases = RASSerialize.Property(Aliases, bLoad, ref parentNode, XMLNodeName.CNAliases, false);
            DisplayName = RASSerialize.Property(DisplayName, bLoad, ref parentNode, XMLNodeName.CNDisplayName, false);
            RDS = RASSerialize.Property(RDS, bLoad, ref parentNode, XMLNodeName.CNRDSH, true);
            VDI = RASSerialize.Property(VDI, bLoad, ref parentNode, XMLNodeName.CNVDI, true);
            // The description sits in a CNDescription child and is read from its CNEN node. If
            // that child is missing, Description keeps its current value.
            XmlNode descNode = parentNode.SelectSingleNode(XMLNodeName.CNDescription);
            if (descNode != null)
                Description = RASSerialize.Property(Description, bLoad, ref descNode, XMLNodeName.CNEN, true);
        }
    }
}
