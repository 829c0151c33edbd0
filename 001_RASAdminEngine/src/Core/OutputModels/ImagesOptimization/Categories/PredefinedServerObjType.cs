namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum PredefinedServerObjType : uint {
        RDSHost = 0x01 << 0,
        VDI = 0x01 << 2 | 0x01 << 3 | 0x01 << 4
    }
}
