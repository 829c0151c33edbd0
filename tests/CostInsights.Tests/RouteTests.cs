using System.Net;
using System.Text.Json;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using Xunit;

namespace CostInsights.Tests;

public class NoDatabaseRouteTests(NoDatabaseHost host) : IClassFixture<NoDatabaseHost>
{
    [Fact]
    public async Task TestConnection_answers_with_the_version_and_no_providers_when_the_database_is_unreachable()
    {
        var response = await host.CreateClient().GetAsync("api/Sessions/TestConnection");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        using var body = JsonDocument.Parse(await response.Content.ReadAsStringAsync());
        Assert.False(string.IsNullOrEmpty(body.RootElement.GetProperty("costInsightsVersion").GetString()));
        Assert.Equal(JsonValueKind.Null, body.RootElement.GetProperty("providerConnectionDetails").ValueKind);
    }

    [Theory]
    [InlineData("GET", "api/HostPools")]
    public async Task Authorised_routes_refuse_an_anonymous_caller(string method, string uri)
    {
        var response = await host.CreateClient().SendAsync(new HttpRequestMessage(new HttpMethod(method), uri));

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task Logon_is_refused_when_the_farm_key_cannot_be_read()
    {
        var token = FarmToken.Make(FarmToken.MakeKeyPair("farm"));

        var response = await host.CreateClient().PostAsync(FarmToken.LogonUri(token), null);

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Contains("token-validation-error", await response.Content.ReadAsStringAsync());
    }
}

public class RouteTests : IClassFixture<CostInsightsHost>
{
    private readonly CostInsightsHost host;

    public RouteTests(CostInsightsHost host)
    {
        this.host = host;
        host.Fill(context =>
        {
            if (context.Farms.Any())
                return;
            context.Farms.Add(FarmToken.Farm(host.FarmKey));
            context.HostPools.AddRange(
                new HostPool { Id = "hp1", Name = "Pool 1", AutoScaleEnabled = true, RemoveHosts = false },
                new HostPool { Id = "hp2", Name = "Pool 2", AutoScaleEnabled = false });
            context.CostInsightsCache.AddRange(
                new CostInsightsCache { Id = 1, HostPoolId = "hp1", DateAt = new DateTime(2026, 1, 1), Cost = 10, ComputeCost = 6, StorageCost = 3, NetworkCost = 1, TotalNumberOfUsers = 2, TotalNumberOfSessions = 3, VirtualMachineType = "Standard_D2s_v3" },
                new CostInsightsCache { Id = 2, HostPoolId = "hp1", DateAt = new DateTime(2026, 1, 2), Cost = 20, ComputeCost = 20, TotalNumberOfUsers = 5, TotalNumberOfSessions = 1, VirtualMachineType = "Standard_D4s_v3" },
                new CostInsightsCache { Id = 3, HostPoolId = "hp2", DateAt = new DateTime(2026, 1, 1), Cost = 5, StorageCost = 5, VirtualMachineType = "Standard_B2ms" },
                new CostInsightsCache { Id = 4, HostPoolId = "hp2", DateAt = new DateTime(2025, 12, 31), Cost = 100, StorageCost = 100, VirtualMachineType = "Standard_B2ms" });
        });
    }

    [Fact]
    public async Task Sessions_logon_sets_a_cookie_that_refresh_keeps_and_logoff_ends()
    {
        var client = host.CreateClient();

        var logon = await client.PostAsync(FarmToken.LogonUri(FarmToken.Make(host.FarmKey)), null);
        Assert.Equal(HttpStatusCode.OK, logon.StatusCode);
        Assert.Contains(".AspNetCore.Cookies", logon.Headers.GetValues("Set-Cookie").Single());
        using (var body = JsonDocument.Parse(await logon.Content.ReadAsStringAsync()))
            Assert.True(body.RootElement.GetProperty("isCacheDataPresent").GetBoolean());

        Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("api/Sessions/refresh-token", null)).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("api/HostPools")).StatusCode);

        Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("api/Sessions/Logoff", null)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/HostPools")).StatusCode);
    }

    [Fact]
    public async Task HostPools_lists_the_pools_and_sums_their_daily_costs_converted_to_the_asked_currency()
    {
        var client = await host.LogonAsync();

        using (var pools = JsonDocument.Parse(await client.GetStringAsync("api/HostPools")))
            Assert.Equal(["hp1", "hp2"], pools.RootElement.EnumerateArray().Select(p => p.GetProperty("id").GetString()).Order());

        long from = new DateTimeOffset(2026, 1, 1, 0, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
        long to = new DateTimeOffset(2026, 1, 2, 0, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
        using var costs = JsonDocument.Parse(await client.GetStringAsync($"api/HostPools/Costs?from={from}&to={to}&currencyCode=EUR"));
        var byPool = costs.RootElement.EnumerateArray().ToDictionary(c => c.GetProperty("id").GetString());

        // EUR/USD = 1.70 / 2.00 = 0.85; the day before 'from' is left out.
        var hp1 = byPool["hp1"];
        Assert.Equal("EUR", hp1.GetProperty("currencyCode").GetString());
        Assert.Equal(25.5m, hp1.GetProperty("hostPoolCost").GetDecimal());
        Assert.Equal(22.1m, hp1.GetProperty("computeCost").GetDecimal());
        Assert.Equal(5u, hp1.GetProperty("maxNoOfActiveUsers").GetUInt32());
        Assert.Equal(3u, hp1.GetProperty("maxNoOfSessionHosts").GetUInt32());
        Assert.Equal(5.1m, hp1.GetProperty("totalCostPerUser").GetDecimal());
        Assert.Equal("Standard_D4s_v3, Standard_D2s_v3", hp1.GetProperty("virtualMachineType").GetString());
        Assert.Equal(["2026-01-02:17.0", "2026-01-01:8.5"], hp1.GetProperty("hostPoolCostsPerDay").EnumerateArray().Select(p => $"{p.GetProperty("date").GetString()}:{p.GetProperty("cost").GetDecimal():0.0}"));
        Assert.Equal([3.4m, 4.25m], hp1.GetProperty("usersCostsPerDay").EnumerateArray().Select(p => p.GetProperty("cost").GetDecimal()));
        Assert.Equal(4.25m, byPool["hp2"].GetProperty("hostPoolCost").GetDecimal());
        Assert.Equal(0m, byPool["hp2"].GetProperty("totalCostPerUser").GetDecimal());
    }

    [Fact]
    public async Task Currency_exchange_rate_is_the_ratio_of_one_retail_price_in_both_currencies()
    {
        var client = await host.LogonAsync();

        using var rate = JsonDocument.Parse(await client.GetStringAsync("api/Currency/ExchangeRate?currencyCode=EUR"));

        Assert.Equal("USD", rate.RootElement.GetProperty("from").GetString());
        Assert.Equal("EUR", rate.RootElement.GetProperty("to").GetString());
        Assert.Equal(0.85m, rate.RootElement.GetProperty("exchangeRate").GetDecimal());

        // A rate well below one keeps its digits: 0.61 / 2.00.
        using var small = JsonDocument.Parse(await client.GetStringAsync("api/Currency/ExchangeRate?currencyCode=KWD"));
        Assert.Equal(0.305m, small.RootElement.GetProperty("exchangeRate").GetDecimal());
    }
}
