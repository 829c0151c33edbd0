namespace WebAdminService.API.REST.Core.Filters
{
    /// <summary>
    /// Parameter-set names the controllers pass to <see cref="RASOperationAttribute"/>.
    /// </summary>
    public static class RASDefaultParameterName
    {
        public const string Default = "Default";
        public const string AllParameterSets = "__AllParameterSets";
    }

    /// <summary>
    /// Names of the process models' parameters that actions bind from the query.
    /// </summary>
    public static class ProcParameterName
    {
        public const string SiteId = "SiteId";
    }
}

namespace Common
{
    /// <summary>
    /// The parameter set of the default settings' criteria.
    /// </summary>
    public static class RASParameterSetDefaults
    {
        public const string Default = "Default";
    }
}
