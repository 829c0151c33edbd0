namespace RASAdminEngine.Core.Interfaces
{
    /// <summary>
    /// None is 255, outside the module codes. Allocator and WebAdmin share values with the entries
    /// above them.
    /// </summary>
    public enum NativeModuleCode : int
    {
        None = 255,

        PSInterface = 83,
        WebAdminService = 105,

        // the names the front ends use
        Allocator = PSInterface,
        WebAdmin = WebAdminService,
    };
}
