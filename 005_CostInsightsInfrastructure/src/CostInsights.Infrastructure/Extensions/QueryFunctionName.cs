namespace CostInsights.Infrastructure.Extensions
{
    /// <summary>
    /// Granularity names of a Cost Management query; None sums the whole time period.
    /// </summary>
    public static class QueryFunctionName
    {
        public const string None = "None";
    }
}
