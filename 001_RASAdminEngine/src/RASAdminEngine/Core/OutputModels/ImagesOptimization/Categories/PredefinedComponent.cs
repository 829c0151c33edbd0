namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;

    /// <summary>
    /// Class PredefinedComponent
    /// </summary>
    public class PredefinedComponent : PredefinedComponentService
    {
        /// <summary>
        /// Gets or sets the component.
        /// </summary>
        /// <value>The component.</value>
        public String Component { get => Name; set => Name = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedComponent"/> class.
        /// </summary>
        public PredefinedComponent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedComponent"/> class.
        /// </summary>
        /// <param name="predefinedDetails">The predefined details.</param>
        public PredefinedComponent(PredefinedDetails predefinedDetails) : base(predefinedDetails)
        {
        }

        /// <summary>
        /// Component reads and writes the inherited Name, so PredefinedDetails.Serialize stores it
        /// under CNName. This text is only this object's table description.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Predefined Component";
        }
    }
}
