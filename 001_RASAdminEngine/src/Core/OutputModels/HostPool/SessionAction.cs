namespace RASAdminEngine.Core.OutputModels.HostPool {
    public enum SessionAction : uint {
        Disconnect = 0,
        Logoff = 1
    }
}
