namespace RASAdminEngine.Core.OutputModels.ProviderSystemInfo 
{
    /// <summary>
    /// Based on <see cref="Provider.Agents.VDIState.VDIVMState"/>
    /// Any change please update <see cref="KnowEnums.KnowEnum.VDIHostState"/>
    /// </summary>
    public enum VDIHostState : uint
    {
        /// <summary>
        /// Unknown is uint.MaxValue, 0xFFFFFFFF. Because 0 is On, an unset value reads as On rather
        /// than Unknown.
        /// </summary>
        Unknown = 0xFFFFFFFF,
        On = 0x00000000,
        OnAgentConnected = 0x00000001,
        Off = 0x00000002,
        Paused = 0x00000003,
        RASTemplate = 0x00000004,
        MaintenanceMode = 0x00000005,
        Cloning = 0x00000006,
        Personalizing = 0x00000007,
        FailedToCreate = 0x00000008
    }
}
