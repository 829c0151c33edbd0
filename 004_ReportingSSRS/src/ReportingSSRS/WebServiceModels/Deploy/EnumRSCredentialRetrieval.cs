/*
 * Members count from zero, PROMPT 0 through NONE 3, so an unset value reads as PROMPT.
 */
namespace ReportingSSRS.WebServiceModels.Deploy
{
    public enum EnumRSCredentialRetrieval : int
    {
        PROMPT,
        STORE,
        INTEGRATED,
        NONE
    }
}
