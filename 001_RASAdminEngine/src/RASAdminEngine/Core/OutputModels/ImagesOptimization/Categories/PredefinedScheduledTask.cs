namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;

    /// <summary>
    /// Class PredefinedScheduledTask
    /// </summary>
    public class PredefinedScheduledTask : Predefined
    {
        /// <summary>
        /// Gets or sets the task.
        /// </summary>
        /// <value>The task.</value>
        public String Task { get => Name; set => Name = value; }
        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public String Location { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedScheduledTask"/> class.
        /// </summary>
        public PredefinedScheduledTask()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedScheduledTask"/> class.
        /// </summary>
        /// <param name="predefined">The predefined.</param>
        /// <param name="location">The location.</param>
        public PredefinedScheduledTask(Predefined predefined, String location) : base(predefined)
        {
            // Name and Type are copied from predefined, so Task equals predefined.Name. Location
            // is not touched by the inherited Serialize, so only this constructor or the setter
            // fills it.
            Location = location;
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Predefined Scheduled Task";
        }
    }
}
