/*
 * Internal availability codes 0-2; only 1 is AvailableEnabled.
 */
namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories {
    enum RDSVDIAvailability : uint {
        AvailableDisabled = 0,
        AvailableEnabled = 1,
        NotAvailable = 2,
    }
}
