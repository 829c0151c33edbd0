namespace RASAdminEngine.Core.OutputModels.ProviderSystemInfo {
    internal enum TemplateMethod : uint {
        None = 0,  // not attached to a Template
        /// <summary>
        /// Basic 1 and Versioning 2 are the only attached methods.
        /// </summary>
        Basic = 1,
        Versioning = 2,
    }
}
