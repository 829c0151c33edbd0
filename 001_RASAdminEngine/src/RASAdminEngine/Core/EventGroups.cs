using System;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Event Group
    /// </summary>
    [Flags]
    public enum EventGroups
    {
        /// <summary>
        /// Resource event group
        /// </summary>
        Resource = 2,
        /// <summary>
        /// Session event group
        /// </summary>
        Session = 4,
        /// <summary>
        /// Cache event group
        /// </summary>
        Cache = 8,
        /// <summary>
        /// State event group
        /// </summary>
        State = 16,
        /// <summary>
        /// All event group
        /// </summary>
        All = 30
    }
}
