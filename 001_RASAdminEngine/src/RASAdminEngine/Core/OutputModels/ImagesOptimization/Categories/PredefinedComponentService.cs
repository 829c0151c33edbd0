namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;

    /// <summary>
    /// Class PredefinedComponentService
    /// </summary>
    public class PredefinedComponentService : PredefinedDetails
    {
        /// <summary>
        /// This internal Type hides the public Type from Predefined for code in this assembly.
        /// Predefined.Serialize fills the base property, not this one.
        /// </summary>
        internal OptimizationFileType Type { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedComponentService"/> class.
        /// </summary>
        public PredefinedComponentService()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedComponentService"/> class.
        /// </summary>
        /// <param name="predefinedDetails">The predefined details.</param>
        public PredefinedComponentService(PredefinedDetails predefinedDetails) : base(predefinedDetails)
        {
        }
    }
}
