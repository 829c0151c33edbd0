namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    public enum PredefinedServerObjType : uint {
        RDSHost = 0x01 << 0,
        /// <summary>
        /// VDI combines bits 2, 3 and 4, so its value is 0x1C.
        /// </summary>
        VDI = 0x01 << 2 | 0x01 << 3 | 0x01 << 4,
        // the names the web service's predefined image optimization controllers bind
        RDSHostImageOptimizationPredefined = RDSHost, VM = VDI
    }
}
