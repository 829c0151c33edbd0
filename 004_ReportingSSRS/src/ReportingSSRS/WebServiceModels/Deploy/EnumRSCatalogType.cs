/*
 * Unknown is 0, the default for an unset value; the later members count up from 1.
 */
namespace ReportingSSRS.WebServiceModels.Deploy
{
    public enum EnumRSCatalogType
    {
        Unknown = 0,
        Folder,
        Report,
        Resource,
        LinkedReport,
        DataSource,
    }
}
