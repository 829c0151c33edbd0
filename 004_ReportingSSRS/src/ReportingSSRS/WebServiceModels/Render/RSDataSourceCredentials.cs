/*
 * Credentials supplied for one named data source, as user name and password strings.
 */
namespace ReportingSSRS.WebServiceModels.Render
{
    public class RSDataSourceCredentials
    {
        public string DataSourceName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
