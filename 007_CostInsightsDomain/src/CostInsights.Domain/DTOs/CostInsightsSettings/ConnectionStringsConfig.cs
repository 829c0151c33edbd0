/*
 * Historical database connection setting, defaulting to a local SQL Server Express RASReporting
 * database until replaced.
 */
namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
    public class ConnectionStringsConfig
    {
        public string HistoricalDatabase { get; set; } = "Server=(localhost)\\SQLEXPRESS;Database=RASReporting;User Id=[username];Password=[password];Trusted_Connection=True;TrustServerCertificate=true;";
    }
}
