/*
 * Tests the cost-insights service against a shared CostInsightsHost fixture. They cover refusal of
 * bad farm logon tokens, aggregation of costs per host pool, saving and resuming provider runtime
 * data, the daily retrieval time, and idle time inside a powered-on window. The constructor seeds
 * one farm from the host's key when the database holds none. Tests that need scoped services open
 * their own DI scope, and the aggregation test opens a second scope to show that a fresh
 * IUnitOfWork does not see the first scope's aggregation.
 */
using System.Net;
using System.Xml;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.DTOs.CostInsightsSettings;
using CostInsights.Domain.Enums;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency.UnitOfWorks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using RAS.KernelLib.Exceptions;
using Xunit;

namespace CostInsights.Tests;

public class RuleTests : IClassFixture<CostInsightsHost>
{
    private readonly CostInsightsHost host;

    public RuleTests(CostInsightsHost host)
    {
        this.host = host;
        // xUnit builds a new class instance for each test, so Fill runs every time; the Any check
        // keeps the farm from being added more than once.
        host.Fill(context =>
        {
            if (!context.Farms.Any())
                context.Farms.Add(FarmToken.Farm(host.FarmKey));
        });
    }

    public static TheoryData<string> RefusedTokens => ["expired", "altered after signing", "signed by another key", "expiry outside the signed part"];

    [Theory]
    [MemberData(nameof(RefusedTokens))]
    public async Task Logon_refuses_a_token_whose_signature_or_expiry_does_not_hold(string fault)
    {
        // Each fault name picks how the token is built. "expired" sets the expiry one minute in
        // the past. "altered after signing" rewrites the first Username element once signed.
        // "signed by another key" uses a fresh key pair. The discard arm serves "expiry outside
        // the signed part" by passing the "#claims" reference to FarmToken.Make.
        string token = fault switch
        {
            "expired" => FarmToken.Make(host.FarmKey, expiryTime: DateTimeOffset.UtcNow.AddMinutes(-1).ToUnixTimeSeconds()),
            "altered after signing" => FarmToken.Make(host.FarmKey, afterSigning: xml => xml.GetElementsByTagName("Username")[0].InnerText = "root"),
            "signed by another key" => FarmToken.Make(FarmToken.MakeKeyPair("intruder")),
            _ => FarmToken.Make(host.FarmKey, reference: "#claims"),
        };

        // The token travels in the logon URI, and the POST has no body.
        var response = await host.CreateClient().PostAsync(FarmToken.LogonUri(token), null);

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Contains("token-validation-error", await response.Content.ReadAsStringAsync());
        // Besides the 401 and the error name in the body, a refused logon must not send any
        // cookie.
        Assert.False(response.Headers.Contains("Set-Cookie"));
    }

    [Fact]
    public void Retrieved_costs_are_aggregated_per_host_pool_and_meter_category_and_kept_for_a_retry()
    {
        var provider = new ProviderDto("p1", "Provider", ProviderType.AVD, "tenant", "client", "secret", "subscription");
        // hp1 owns a VM and a disk and hp2 one VM, while /elsewhere in the cost rows belongs to no
        // pool.
        var resources = new Dictionary<string, List<string>> { ["hp1"] = ["/vm1", "/disk1"], ["hp2"] = ["/vm2"] };
        // The prices supply the VM size per resource, which becomes each pool's
        // VirtualMachineType.
        var vmPrices = new[] { new VMPrice(0.1m, "1 Hour", new VMData("/vm1", "Standard_D2s_v3", null, "westeurope")), new VMPrice(0.2m, "1 Hour", new VMData("/vm2", "Standard_B2ms", null, "westeurope")) };
        AzureCostsQueryResult Cost(string resourceId, string meterCategory, decimal costUSD) => new() { ResourceId = resourceId, MeterCategory = meterCategory, CostUSD = costUSD };
        var date = new DateTime(2026, 1, 3);

        using var scope = host.Services.CreateScope();
        var unitOfWork = scope.ServiceProvider.GetRequiredService<IUnitOfWork>();
        unitOfWork.RuntimeDataManager.InitializeProvidersData([provider]);
        unitOfWork.RuntimeDataManager.SetCurrentProviderId(provider.Id);

        // /VM1 differs from the listed /vm1 only in case and still lands in hp1 (its 3 is in the
        // asserted compute cost), so resource ids match regardless of case. The 9 from /elsewhere
        // shows up in no cache entry.
        var caches = unitOfWork.AggregateCosts(
            [Cost("/VM1", "Virtual Machines", 3m), Cost("/disk1", "Storage", 1.5m), Cost("/vm1", "Bandwidth", 0.5m), Cost("/vm2", "Virtual Machines", 2m), Cost("/elsewhere", "Storage", 9m)],
            resources, vmPrices, date);

        var hp1 = caches.Single(c => c.HostPoolId == "hp1");
        // For hp1, Virtual Machines gives 3 compute, Storage 1.5 and Bandwidth 0.5 network, so the
        // total is 3 + 1.5 + 0.5 = 5.
        Assert.Equal((3m, 1.5m, 0.5m, 5m), (hp1.ComputeCost, hp1.StorageCost, hp1.NetworkCost, hp1.Cost));
        Assert.Equal("Standard_D2s_v3", hp1.VirtualMachineType);
        // hp2 has only the 2 of its VM, and exactly one entry.
        Assert.Equal((2m, "Standard_B2ms"), caches.Where(c => c.HostPoolId == "hp2").Select(c => (c.Cost, c.VirtualMachineType)).Single());
        Assert.All(caches, c => Assert.Equal(date, c.DateAt));

        // A retry of the same provider takes the aggregation from its runtime data.
        Assert.True(unitOfWork.RuntimeDataManager.CheckCompletedTasks(CostsRuntimeTasks.AggregateCosts));
        // Assert.Same shows the runtime data keeps the very list instance that AggregateCosts
        // returned.
        Assert.Same(caches, unitOfWork.RuntimeDataManager.GetRuntimeData(CostsRuntimeTasks.AggregateCosts).CostInsightsCache);

        using var otherScope = host.Services.CreateScope();
        var other = otherScope.ServiceProvider.GetRequiredService<IUnitOfWork>();
        other.RuntimeDataManager.InitializeProvidersData([provider]);
        other.RuntimeDataManager.SetCurrentProviderId(provider.Id);
        // The second scope gets its own IUnitOfWork and runtime data. There, a single Licenses row
        // makes AggregateCosts throw NotFoundException.
        Assert.Throws<NotFoundException>(() => other.AggregateCosts([Cost("/vm1", "Licenses", 1m)], resources, vmPrices, date));
    }

    [Fact]
    public void A_failed_retrieval_is_saved_by_date_and_resumed_from_its_completed_tasks_while_completed_providers_are_skipped()
    {
        var failed = new ProviderDto("p1", "Failed", ProviderType.AVD, "t", "c", "s", "sub");
        var completed = new ProviderDto("p2", "Completed", ProviderType.AVD, "t", "c", "s", "sub");
        const string date = "2026-01-04";

        using (var scope = host.Services.CreateScope())
        {
            var manager = scope.ServiceProvider.GetRequiredService<IRuntimeDataManager>();
            manager.InitializeProvidersData([failed, completed]);
            // The first call for a provider with no completed work returns false.
            Assert.False(manager.ManageProvider(failed));
            Assert.True(manager.UpdateStatusAndData(CostsRuntimeTasks.ResourceIds, new Dictionary<string, List<string>> { ["hp1"] = ["/vm1"] }));
            // Storing a task with no data returns false, which leaves DiskPrices unrecorded, as
            // the later Null check confirms.
            Assert.False(manager.UpdateStatusAndData(CostsRuntimeTasks.DiskPrices));
            manager.UpdateCostRetrievalStatus(CostRetrievalStatus.Failed);
            manager.GetCurrentProviderData().IncrementRetryCount();
            manager.SetCurrentProviderId(completed.Id);
            manager.UpdateStatusAndData(CostsRuntimeTasks.ResourceIds, new Dictionary<string, List<string>> { ["hp2"] = ["/vm2"] });
            manager.UpdateCostRetrievalStatus(CostRetrievalStatus.CompletedSuccessfully);
            // Once the current provider is marked CompletedSuccessfully, its completed tasks read
            // None even though ResourceIds was stored for it.
            Assert.Equal(CostsRuntimeTasks.None, manager.GetCompletedTasks());

            scope.ServiceProvider.GetRequiredService<ICostsRuntimeDataLogger>().SaveDataToFile(date, manager.GetProvidersData());
        }

        using (var scope = host.Services.CreateScope())
        {
            var dataLogger = scope.ServiceProvider.GetRequiredService<ICostsRuntimeDataLogger>();
            Assert.Contains(date, dataLogger.LoadDataDatesToList());
            var manager = scope.ServiceProvider.GetRequiredService<IRuntimeDataManager>();
            // A new scope's manager is filled only from the file saved under the date key, so
            // everything asserted below came through the save and load.
            manager.LoadAllProvidersRuntimeData(dataLogger.LoadDataFromFile(date));

            Assert.False(manager.ManageProvider(failed));
            Assert.Equal(CostRetrievalStatus.Failed, manager.GetCurrentProviderData().CostRetrievalStatus);
            Assert.Equal(1, manager.GetCurrentProviderData().RetryCount);
            // Only ResourceIds survives as completed, together with its pool map; the failed
            // status and the retry count of 1 survive as well.
            Assert.Equal(CostsRuntimeTasks.ResourceIds, manager.GetCompletedTasks());
            Assert.Equal(["/vm1"], manager.GetRuntimeData(CostsRuntimeTasks.ResourceIds).ResourceIds["hp1"]);
            Assert.Null(manager.GetRuntimeData(CostsRuntimeTasks.DiskPrices));
            // The provider saved as completed returns true, meaning it is skipped.
            Assert.True(manager.ManageProvider(completed));

            // Deleting the file keeps later runs from finding this date.
            dataLogger.DeleteDataFile(date);
            Assert.DoesNotContain(date, dataLogger.LoadDataDatesToList());
        }
    }

    [Theory]
    [InlineData(3, 30, 5, 30)]
    [InlineData(24, 60, 5, 0)]
    [InlineData(6, 15, 6, 15)]
    public void The_daily_retrieval_runs_at_the_set_time_but_not_before_five(int hour, int minute, int expectedHour, int expectedMinute)
    {
        var retrievalTime = new RetrievalTimeConfig { Hour = hour, Minute = minute };

        Assert.Equal(new TimeSpan(expectedHour, expectedMinute, 0), retrievalTime.ValidateAzureTime(NullLogger.Instance));
    }

    [Fact]
    public void Idle_time_of_a_powered_on_window_is_only_what_no_session_covers_within_it()
    {
        var on = new DateTime(2026, 1, 5, 8, 0, 0);
        // Sessions are given as hour offsets from the window start, and the window runs for two
        // hours.
        RDSessionDto Session(int from, int to) => new() { Started = on.AddHours(from), Ended = on.AddHours(to) };

        Assert.Equal(TimeSpan.Zero, UnitOfWorkHelper.GetActiveTimeWithNoSessions([Session(-1, 3)], on, on.AddHours(2)));
        // A session that covers the window's first hour leaves one idle hour. The case before it
        // covers the whole window and gives zero.
        Assert.Equal(TimeSpan.FromHours(1), UnitOfWorkHelper.GetActiveTimeWithNoSessions([Session(-1, 1)], on, on.AddHours(2)));
        // A session still open (Started == Ended) that began after the window leaves the window idle.
        Assert.Equal(TimeSpan.FromHours(2), UnitOfWorkHelper.GetActiveTimeWithNoSessions([Session(7, 7)], on, on.AddHours(2)));
    }
}
