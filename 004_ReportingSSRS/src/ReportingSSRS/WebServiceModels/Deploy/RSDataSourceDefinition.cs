/*
 * Settings for defining a data source at DataSourcePath: the connection string, how credentials
 * are retrieved, an optional user name and password held as plain strings, and overwrite and
 * enabled flags.
 */
namespace ReportingSSRS.WebServiceModels.Deploy
{
    public class RSDataSourceDefinition
    {
        public string DataSourceName { get; set; }
        public string DataSourcePath { get; set; }
        public bool Overwrite { get; set; }
        public string ConnectString { get; set; }
        public EnumRSCredentialRetrieval CredentialRetrieval { get; set; }
        public bool WindowsCredentials { get; set; }
        public bool ImpersonateUser { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Enabled { get; set; }
    }
}
