namespace RASAdminEngine.Core
{
    /// <summary>
    /// Provides specifications on how to search for the general discovery objects within Directory Services.
    /// </summary>
    public enum ADLocationType : uint
    {
        /// <summary>
        /// only objects from the current domain
        /// </summary>
        CurrentDomain = 0x0001,

        /// <summary>
        /// all objects in the all locations organisational unit in all domains
        /// </summary>
        AllDomains = 0x0002,

        /// <summary>
        ///  all objects in the all locations organisational unit for the current domain
        /// </summary>
        AllLocations = 0x0003,

        /// <summary>
        /// all objects in the child locations organisational unit for the current domain
        /// </summary>
        ChildLocations = 0x0004
    }
}
