namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;

    /// <summary>
    /// Class PredefinedService
    /// </summary>
    public class PredefinedService : PredefinedComponentService
    {
        /// <summary>
        /// Gets or sets the service.
        /// </summary>
        /// <value>The service.</value>
        public String Service { get => Name; set => Name = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedService"/> class.
        /// </summary>
        public PredefinedService()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedService"/> class.
        /// </summary>
        /// <param name="predefinedDetails">The predefined details.</param>
        public PredefinedService(PredefinedDetails predefinedDetails) : base(predefinedDetails)
        {
        }

        /// <summary>
        /// Service maps onto the inherited Name, so PredefinedDetails.Serialize stores it under
        /// CNName. This string is only the table description.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Predefined Service";
        }
    }
}
