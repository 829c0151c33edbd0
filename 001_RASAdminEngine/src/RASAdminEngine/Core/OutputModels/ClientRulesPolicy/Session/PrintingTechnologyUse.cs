/*
 * Printing technology codes; 3, both technologies, equals 1 | 2 although the enum has no [Flags].
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session {
    public enum PrintingTechnologyUse : uint {
        None = 0,
        RasUniversalPrintingTechnology = 1,
        MicrosoftBasicPrintingTechnology = 2,
        RasUniversalPrintingAndMsBasicTechnologies = 3
    }
}
