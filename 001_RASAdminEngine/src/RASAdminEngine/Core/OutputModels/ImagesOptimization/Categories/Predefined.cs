namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Xml;

    /// <summary>
    /// Class Predefined
    /// </summary>
    public class Predefined : RASBaseGenericObj
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        internal String Name { get; set; }
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public OptimizationFileType Type { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Predefined"/> class.
        /// </summary>
        public Predefined()
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="Predefined"/> class.
        /// </summary>
        /// <param name="predefined">The predefined.</param>
        public Predefined(Predefined predefined)
        {
            // Copies only the two fields declared here. Subclass copy constructors copy their own
            // fields after this one runs.
            Name = predefined.Name;
            Type = predefined.Type;
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Predefined";
        }

        /// <summary>
        /// Subclasses such as PredefinedDetails call this first and then handle their own nodes.
        /// Task, Component and Service all map onto Name, so they are stored under CNName.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, XMLNodeName.CNName, true);
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, XMLNodeName.CNType, false);
        }
    }
}
