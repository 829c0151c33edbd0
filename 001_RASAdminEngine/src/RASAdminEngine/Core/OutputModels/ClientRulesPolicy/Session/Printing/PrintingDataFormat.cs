/*
 * Printing data formats; value 3 is unnamed and PrintPDF, with no initializer, takes 4 + 1 = 5.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Printing {
    public enum PrintingDataFormat : uint {
        ViewPDF_ExtApp = 0,
        EMF = 1,
        BMP = 2,
        PrintPDF_ExtApp = 4,
        PrintPDF,
    }
}
