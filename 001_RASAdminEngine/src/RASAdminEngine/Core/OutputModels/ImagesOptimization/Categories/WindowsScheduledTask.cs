/*
 * Describes one scheduled task selected for image optimization, stored in XML as a single path
 * with a type and a custom flag. On load the path is split into Task and Location. Only the stored
 * path is written back on save, not Task or Location.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System;
    using System.Xml;

    /// <summary>
    /// Class ImageOptimizationWindowsScheduledTask
    /// </summary>
    public class ImageOptimizationWindowsScheduledTask : RASBaseGenericObj
    {
        internal String m_Path { get; set; }
        /// <summary>
        /// Gets the task.
        /// </summary>
        /// <value>The task.</value>
        public String Task { get; internal set; }
        /// <summary>
        /// Gets the location.
        /// </summary>
        /// <value>The location.</value>
        public String Location { get; internal set; }
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public OptimizationFileType Type { get; internal set; }
        Boolean Custom { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Windows Scheduled Task";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Custom = RASSerialize.Property(Custom, bLoad, ref parentNode, XMLNodeName.CNCustom, true);
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, XMLNodeName.CNType, true);
            m_Path = RASSerialize.Property(m_Path, bLoad, ref parentNode, XMLNodeName.CNPath, true);
            // Task and Location are derived from m_Path only on load, so a later change to m_Path
            // shows up only after PopulateTaskAndLocation runs.
            if (bLoad)
                PopulateTaskAndLocation();
        }

        internal void PopulateTaskAndLocation()
        {
            if (Type == OptimizationFileType.Task)
            {
                SplitPath();
            }
            else
            {
                // For types other than Task, the task shows as "*" and the location is the whole
                // path.
                Task = "*";
                Location = m_Path;
            }
        }

        void SplitPath()
        {
            // Task is the text after the last backslash, and Location is everything before it,
            // including the trailing backslash. For example, "\A\B\Job" gives Task "Job" and
            // Location "\A\B\". A path with no backslash gives Location "".
            string[] parsedStr = m_Path.Split(new char[] { '\\' });
            Task = parsedStr[parsedStr.Length - 1];
            Location = m_Path.Substring(0, m_Path.Length - Task.Length);
        }
    }
}
