// Stands in for the query models of Azure.ResourceManager.CostManagement (not served here):
// only the members Cost Insights uses; serialized as the Cost Management query REST body.
namespace Azure.ResourceManager.CostManagement.Models;

/// <summary>
/// These are static classes of string constants here; in the Azure SDK they are extensible-enum
/// structs, and the models take those instead of strings.
/// </summary>
public static class ExportType
{
	public const string ActualCost = "ActualCost";
}

public static class TimeframeType
{
	public const string Custom = "Custom";
}

public static class FunctionType
{
	public const string Sum = "Sum";
}

public static class QueryColumnType
{
	public const string Dimension = "Dimension";
}

public static class QueryOperatorType
{
	public const string In = "In";
}

public class QueryDefinition(string type, string timeframe, QueryDataset dataset)
{
	public string Type { get; } = type;
	public string Timeframe { get; } = timeframe;
	public QueryTimePeriod TimePeriod { get; set; }
	public QueryDataset Dataset { get; } = dataset;
}

public class QueryTimePeriod(DateTimeOffset from, DateTimeOffset to)
{
	public DateTimeOffset From { get; } = from;
	public DateTimeOffset To { get; } = to;
}

public class QueryDataset
{
	public string Granularity { get; set; }
	public IDictionary<string, QueryAggregation> Aggregation { get; } = new Dictionary<string, QueryAggregation>();
	public IList<QueryGrouping> Grouping { get; } = new List<QueryGrouping>();
	public QueryFilter Filter { get; set; }
}

public class QueryAggregation(string name, string function)
{
	public string Name { get; } = name;
	public string Function { get; } = function;
}

public class QueryGrouping(string type, string name)
{
	public string Type { get; } = type;
	public string Name { get; } = name;
}

public class QueryFilter
{
	public QueryComparisonExpression Dimensions { get; set; }
}

public class QueryComparisonExpression(string name, string @operator, IEnumerable<string> values)
{
	public string Name { get; } = name;
	public string Operator { get; } = @operator;
	public IList<string> Values { get; } = values.ToList();
}

public class QueryResult
{
	public IList<QueryColumn> Columns { get; } = new List<QueryColumn>();
	public IList<IList<BinaryData>> Rows { get; } = new List<IList<BinaryData>>();
}

public class QueryColumn
{
	public string Name { get; set; }
	public string Type { get; set; }
}
