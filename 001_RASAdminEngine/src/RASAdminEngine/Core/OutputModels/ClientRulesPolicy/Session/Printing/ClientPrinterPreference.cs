/*
 * Printer preference codes 0-2; zero, the default, is ServerPrefAllPrinters.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Printing {
    public enum ClientPrinterPreference : uint {
        ServerPrefAllPrinters = 0,
        ClientPrefAllPrinters = 1,
        ClientPrefSpecificPrinters = 2
    }
}
