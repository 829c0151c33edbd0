namespace RASAdminEngine.Core.OutputModels.Provider {
    public enum VmwareESXiVersion : uint {
        VmwareESXi = 0, //VmwareESXi 6_5 = 11 by default, but vcenter / all versions higher to it
        /// <summary>
        /// Values 11 to 14 match the low 16 bits of the ProviderSubType.VmwareESXi values.
        /// </summary>
        v6_5 = 11,
        v6_7 = 12,
        v7_0 = 13,
        v8_0 = 14,
    }
}
