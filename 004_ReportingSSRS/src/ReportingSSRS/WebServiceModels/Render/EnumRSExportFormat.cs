/*
 * Values follow declared order, from XML at 0 to IMAGE at 7; reordering changes each number.
 */
namespace ReportingSSRS.WebServiceModels.Render
{
    public enum EnumRSExportFormat
    {
        XML,
        CSV,
        PDF,
        HTML,
        MHTML,
        EXCELOPENXML,
        WORDOPENXML,
        IMAGE,
    }
}
