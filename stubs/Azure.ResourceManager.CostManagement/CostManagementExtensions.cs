// Stands in for Azure.ResourceManager.CostManagement (not served here): the Cost Management query,
// sent as its REST call through the ArmClient's own pipeline, credential and endpoint.
using System.Text.Json;
using System.Text.Json.Serialization;
using Azure.Core;
using Azure.ResourceManager.CostManagement.Models;

namespace Azure.ResourceManager.CostManagement;

public static class CostManagementExtensions
{
	public static Task<Response<QueryResult>> UsageQueryAsync(this ArmClient client, ResourceIdentifier scope, QueryDefinition queryDefinition, CancellationToken cancellationToken = default)
	{
		return client.GetCachedClient(c => new CostManagementQueryClient(c)).UsageQueryAsync(scope, queryDefinition, cancellationToken);
	}
}

internal class CostManagementQueryClient : ArmResource
{
	private const string DefaultApiVersion = "2025-03-01";

	private static readonly JsonSerializerOptions JsonOptions = new()
	{
		PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
		DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
	};

	public CostManagementQueryClient(ArmClient client) : base(client, ResourceIdentifier.Root)
	{
	}

	public async Task<Response<QueryResult>> UsageQueryAsync(ResourceIdentifier scope, QueryDefinition queryDefinition, CancellationToken cancellationToken)
	{
		if (!TryGetApiVersion(new ResourceType("Microsoft.CostManagement/query"), out string apiVersion))
			apiVersion = DefaultApiVersion;

		HttpMessage message = Pipeline.CreateMessage();
		message.Request.Method = RequestMethod.Post;
		message.Request.Uri.Reset(new Uri(Endpoint, $"{scope}/providers/Microsoft.CostManagement/query?api-version={apiVersion}"));
		message.Request.Headers.Add("Content-Type", "application/json");
		message.Request.Content = RequestContent.Create(JsonSerializer.SerializeToUtf8Bytes(queryDefinition, JsonOptions));
		await Pipeline.SendAsync(message, cancellationToken);

		if (message.Response.Status != 200)
			throw new RequestFailedException(message.Response);

		using JsonDocument document = JsonDocument.Parse(message.Response.Content);
		// A reply lacking properties, columns or rows throws KeyNotFoundException here, while the
		// Azure SDK leaves such parts empty.
		JsonElement properties = document.RootElement.GetProperty("properties");
		var result = new QueryResult();
		foreach (JsonElement column in properties.GetProperty("columns").EnumerateArray())
			result.Columns.Add(new QueryColumn { Name = column.GetProperty("name").GetString(), Type = column.GetProperty("type").GetString() });
		// The reply's nextLink is dropped here; the Azure SDK's QueryResult exposes it as
		// NextLink.
		foreach (JsonElement row in properties.GetProperty("rows").EnumerateArray())
			result.Rows.Add(row.EnumerateArray().Select(cell => BinaryData.FromString(cell.GetRawText())).ToList());

		return Response.FromValue(result, message.Response);
	}
}
