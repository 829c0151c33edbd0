/*
 * Works out how much a host pool's machines save, or could save, on one day through disk
 * optimization and autoscaling. GetRASSavings splits the component ids into VM and disk ids. It
 * builds per-machine active, inactive and idle durations from the day's host pool actions and RD
 * sessions, then loads disk optimizations and hosts. CalculateRASSavings then pairs each VM with
 * its host, disk, prices and activity, and adds to one shared HostPoolRASSavings through the two
 * Calculate*Costs methods. The static helpers do the id filtering and the interval arithmetic, and
 * the injected repositories are the only data sources.
 */
using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AzureAggregate = CostInsights.Domain.Aggregates.AzureAggregate;

namespace CostInsights.Infrastructure.Persistency.UnitOfWorks;

public class UnitOfWorkHelper
{
    /// <summary>
    /// Both filters are matched as substrings anywhere in a resource id, ignoring case.
    /// </summary>
    public const string FilterByDisk = "compute/disks/";
    public const string FilterByVM = "compute/virtualMachines/";

    IDiskOptimizationRepository diskOptimizationRepository;
    IHostPoolRepository hostPoolRepository;
    IHostPoolActionRepository hostPoolActionRepository;
    IRDSessionRepository rdSessionRepository;
    IHostRepository hostRepository;
    ILogger<UnitOfWorkHelper> logger;
    public UnitOfWorkHelper(IDiskOptimizationRepository diskOptimizationRepository,
                            IHostPoolRepository hostPoolRepository,
                            IHostPoolActionRepository hostPoolActionRepository,
                            IRDSessionRepository rdSessionRepository,
                            IHostRepository hostRepository,
                            ILogger<UnitOfWorkHelper> logger)
    {
        this.diskOptimizationRepository = diskOptimizationRepository;
        this.hostPoolRepository = hostPoolRepository;
        this.hostPoolActionRepository = hostPoolActionRepository;
        this.rdSessionRepository = rdSessionRepository;
        this.hostRepository = hostRepository;
        this.logger = logger;
    }

    public static List<string> FilterDisks(IEnumerable<string> azureResourceIds) => FilterResourceIds(azureResourceIds, FilterByDisk);
    public static List<string> FilterVMs(IEnumerable<string> azureResourceIds) => FilterResourceIds(azureResourceIds, FilterByVM);
    /// <summary>
    /// Keeps input order and returns a new list, which is empty when nothing matches; a null id in
    /// the input throws when Contains is called on it.
    /// </summary>
    public static List<string> FilterResourceIds(IEnumerable<string> azureResourceIds, string filter)
    {
        List<string> resourceIds = new();

        foreach (var id in azureResourceIds)
        {
            if (id.Contains(filter, StringComparison.OrdinalIgnoreCase))
            {
                resourceIds.Add(id);
            }
        }

        return resourceIds;
    }

    /// <summary>
    /// Adds one interval to the given DTO, which callers reuse to accumulate a whole day; actions
    /// that are neither powered on nor off add nothing. Example: a power-on from 08:00 to 10:00
    /// adds 2h to ActiveDuration, plus any part of those 2h not covered by a session to
    /// ActiveWithNoSessionsDuration.
    /// </summary>
    public static void CalculateMachineActivity(HostPoolActionType action, IEnumerable<RDSessionDto> sessions, DateTime startOfAction, DateTime endOfAction, MachineActivityDurationDto machineActivity)
    {
        if (action.IsPoweredOn())
        {
            machineActivity.ActiveDuration += endOfAction - startOfAction;
            machineActivity.ActiveWithNoSessionsDuration += GetActiveTimeWithNoSessions(sessions.ToList(), startOfAction, endOfAction);
        }
        else if (action.IsPoweredOff())
        {
            machineActivity.InactiveDuration += endOfAction - startOfAction;
        }
    }

    /// <summary>
    /// Gaps are measured in list order and never sorted here, so the result is the uncovered time
    /// only when sessions arrive ordered by Started. Example: window 08:00–12:00 with sessions
    /// 09:00–10:00 and 10:30–11:00 gives 1h + 0.5h + 1h = 2.5h.
    /// </summary>
    public static TimeSpan GetActiveTimeWithNoSessions(IList<RDSessionDto> rdSessions, DateTime poweredOn, DateTime poweredOff)
    {
        //Filter out sessions that are not within the timeframe
        rdSessions = rdSessions.Where(s => (s.Started == s.Ended && s.Started < poweredOff) ||
                                           (s.Started > poweredOn && s.Started < poweredOff) ||
                                           (s.Ended > poweredOn && s.Ended < poweredOff) ||
                                           (s.Started <= poweredOn && s.Ended >= poweredOff)).ToList();

        //if no sessions, return the whole timeframe
        if (rdSessions.Count == 0)
        {
            // Example: no sessions in a 08:00–12:00 window returns the full 4h.
            return poweredOff - poweredOn;
        }

        //add the time from the poweredOn to the first session
        TimeSpan noSessionTimespan = TimeSpan.Zero;
        var currentSession = rdSessions[0];
        // Leading gap: a first session starting at 09:00 in a window opened at 08:00 adds 1h; a
        // session that started before the window adds nothing.
        noSessionTimespan += currentSession.Started > poweredOn ? currentSession.Started - poweredOn : TimeSpan.Zero;

        //if the first is currently active, break out of the function
        if (currentSession.IsCurrentlyActive)
        {
            // An active first session counts the rest of the window as occupied, so nothing after
            // its start is added.
            return noSessionTimespan;
        }

        //iterate through the rd sessions and find time between sessions
        for (int i = 1; i < rdSessions.Count; i++)
        {
            var sessionToEvaluate = rdSessions[i];
            // Overlapping or touching sessions add no gap; only a strictly later start does.
            if (currentSession.Ended < sessionToEvaluate.Started)
            {
                noSessionTimespan += sessionToEvaluate.Started - currentSession.Ended;
            }

            // Once an active session is reached, the loop stops, and the trailing gap below is
            // skipped because currentSession is now active.
            if (sessionToEvaluate.IsCurrentlyActive)
            {
                currentSession = sessionToEvaluate;
                break;
            }

            // currentSession keeps the latest end seen so far, so a short session nested in a
            // longer one cannot open a false gap. Example: A 09:00–11:00, B 09:30–10:00, C
            // 10:30–12:00: B leaves A in place, C adds no gap, then C replaces A.
            if (currentSession.Ended < sessionToEvaluate.Ended)
            {
                currentSession = sessionToEvaluate;
            }
        }

        //add time from the end of the last session until the end
        if (!currentSession.IsCurrentlyActive && currentSession.Ended < poweredOff)
        {
            // Trailing gap: a last session ending at 15:00 in a window closing at 17:00 adds 2h.
            noSessionTimespan += poweredOff - currentSession.Ended;
        }

        return noSessionTimespan;
    }
    /// <summary>
    /// The steps run one after another: activity and hosts use only the VM ids, and the disk
    /// optimizations use only the disk ids from the same component list.
    /// </summary>
    public async Task<HostPoolRASSavings> GetRASSavings(IEnumerable<string> componentIds, HostPoolDto hostPool, IEnumerable<AzureAggregate.AzureManagedDiskData> diskPrices, IEnumerable<AzureAggregate.VMPrice> vmTypes, DateTime dateAt)
    {
        var vmResourceIds = FilterVMs(componentIds);

        IList<MachineActivityDurationDto> machinesActivity = await GetHostPoolActivityDurationAsync(vmResourceIds, dateAt);

        var optimizedDisks = await diskOptimizationRepository.GetDiskOptimizationsAsync(FilterDisks(componentIds), dateAt);

        var hosts = await hostRepository.GetHostsByAzureIds(vmResourceIds);

        return CalculateRASSavings(vmResourceIds, machinesActivity, optimizedDisks, diskPrices, vmTypes, hosts, hostPool, dateAt);
    }

    /// <summary>
    /// Each VM id is processed on its own, so a duplicated id is counted twice. Missing matches are
    /// only logged, and the null is passed on so that the cost method that needs it skips that VM.
    /// optimizedDisks is enumerated without a null check, so it must not be null.
    /// </summary>
    public HostPoolRASSavings CalculateRASSavings(IEnumerable<string> vmResourceIds, IEnumerable<MachineActivityDurationDto> machinesActivity,
                                              IEnumerable<DiskOptimizationDto> optimizedDisks, IEnumerable<AzureAggregate.AzureManagedDiskData> diskPrices, IEnumerable<AzureAggregate.VMPrice> vmTypes, IEnumerable<HostDto> hosts,
                                              HostPoolDto hostPool, DateTime dateAt)
    {
        logger.LogTrace("Calculating RAS Savings.");

        HostPoolRASSavings rasSavings = new();

        foreach (var azureId in vmResourceIds)
        {
            // Host and activity are matched by case-sensitive equality, unlike the disk price and
            // VM price lookups, which ignore case.
            var host = hosts?.FirstOrDefault(h => h.AzureId.Equals(azureId));

            if (host is null)
            {
                logger.LogWarning("No host found for AzureId: {azureId}!", azureId.LogAzureId());
            }

            var diskOptimization = optimizedDisks.FirstOrDefault(d => d.GuestId == host?.Id);

            if (diskOptimization is null)
            {
                logger.LogWarning("No disk found for VM Id {vmId}!", host?.Id);
            }

            // The disk price is found through the optimization's DiskId; when there is no
            // optimization, Equals with null is false, diskPrice stays null and the disk
            // calculation skips this VM.
            var diskPrice = diskPrices?.FirstOrDefault(d => d.ResourceId.Equals(diskOptimization?.DiskId, StringComparison.OrdinalIgnoreCase));
            var machineActivity = machinesActivity?.FirstOrDefault(m => m.Id == azureId);
            var vmTypePrice = vmTypes?.FirstOrDefault(v => v.VMData.ResourceId.Equals(azureId, StringComparison.OrdinalIgnoreCase));

            // Both calculations add to the same rasSavings; the ref allows them to replace a null
            // object, which does not happen here because it was created above.
            CalculateDiskOptimizationCosts(ref rasSavings, machineActivity, diskOptimization, diskPrice);

            CalculateAutoscaleCosts(hostPool, ref rasSavings, machineActivity, vmTypePrice, dateAt);
        }

        return rasSavings;
    }

    /// <summary>
    /// Both branches compute inactive hours × (unoptimized − optimized hourly disk price). A
    /// cost-optimized disk adds the amount to CurrentSavings; a disk that is not optimized, or a
    /// missing optimization, adds it to PotentialSavings. Example: 10 inactive hours at 0.05 versus
    /// 0.02 per hour gives 0.30.
    /// </summary>
    public void CalculateDiskOptimizationCosts(ref HostPoolRASSavings rasSavings, MachineActivityDurationDto machineActivity, DiskOptimizationDto diskOptimization, AzureAggregate.AzureManagedDiskData diskPrice)
    {
        if (rasSavings is null)
        {
            logger.LogWarning("Creating new HostPoolRASSavings object as none was provided.");
            rasSavings = new HostPoolRASSavings();
        }

        // A missing activity or price leaves the totals untouched rather than adding a zero or
        // partial amount.
        if (machineActivity is null || diskPrice is null)
        {
            logger.LogTrace("Machine Activity: {machineActivity}", machineActivity?.LogObject());
            logger.LogTrace("Disk Price: {diskPrice}", diskPrice?.LogObject());
            logger.LogWarning("Missing Machine Activity or Disk Price! Skipping Disk Optimization Cost calculation!");
            return;
        }

        logger.LogTrace("{methodName} params:", "CalculateDiskOptimizationCosts");
        logger.LogTrace("Ras Savings: {rasSavings}", rasSavings.LogObject());
        logger.LogTrace("Machine Activity: {machineActivity}", machineActivity.LogObject());
        logger.LogTrace("Disk Optimization: {diskOptimization}", diskOptimization?.LogObject());
        logger.LogTrace("Disk Price: {diskPrice}", diskPrice.LogObject());

        if (diskOptimization is not null && diskOptimization.IsCostOpt)
        {
            decimal costSavings = ((decimal)machineActivity.InactiveDuration.TotalHours) * diskPrice.GetUnoptimizedDiskPricePerHour();
            costSavings -= ((decimal)machineActivity.InactiveDuration.TotalHours) * diskPrice.GetOptimizedDiskPricePerHour();

            rasSavings.CurrentSavings += costSavings;
        }
        else
        {
            decimal additionalSavings = ((decimal)machineActivity.InactiveDuration.TotalHours) * (diskPrice.GetUnoptimizedDiskPricePerHour() - diskPrice.GetOptimizedDiskPricePerHour());

            rasSavings.PotentialSavings += additionalSavings;
        }
    }

    /// <summary>
    /// With autoscale on and RemoveHosts explicitly false, inactive hours × the hourly price for
    /// dateAt go to CurrentSavings. With autoscale explicitly off, idle powered-on hours × that
    /// price go to PotentialSavings. Example: 6 hours at 0.5 per hour adds 3. A null
    /// AutoScaleEnabled, or autoscale on with RemoveHosts true or null, adds nothing.
    /// </summary>
    public void CalculateAutoscaleCosts(HostPoolDto hostPool, ref HostPoolRASSavings rasSavings, MachineActivityDurationDto machineActivity, AzureAggregate.VMPrice vmTypePrice, DateTime dateAt)
    {
        if (rasSavings is null)
        {
            logger.LogWarning("Creating new HostPoolRASSavings object as none was provided.");
            rasSavings = new HostPoolRASSavings();
        }

        if (hostPool is null || machineActivity is null || vmTypePrice is null)
        {
            logger.LogTrace("Hostpool: {hostPool}", hostPool?.LogObject());
            logger.LogTrace("Machine Activity: {machineActivity}", machineActivity?.LogObject());
            logger.LogTrace("VM Type Price: {vmTypePrice}", vmTypePrice?.LogObject());
            logger.LogWarning("Missing data! Skipping Autoscale Cost calculation!");
            return;
        }

        logger.LogTrace("{methodName} params:", "CalculateAutoscaleCosts");
        logger.LogTrace("Hostpool: {hostPool}", hostPool.LogObject());
        logger.LogTrace("Ras Savings: {rasSavings}", rasSavings.LogObject());
        logger.LogTrace("Machine Activity: {machineActivity}", machineActivity.LogObject());
        logger.LogTrace("VM Type Price: {vmTypePrice}", vmTypePrice.LogObject());
        logger.LogTrace("Date At: {dateAt}", dateAt.ToShortDateString());

        if (hostPool.AutoScaleEnabled.HasValue &&
            hostPool.AutoScaleEnabled.Value &&
            hostPool.RemoveHosts.HasValue &&
            !hostPool.RemoveHosts.Value)
        {
            decimal currentInactiveSavings = ((decimal)machineActivity.InactiveDuration.TotalHours) * vmTypePrice.GetHourlyPrice(dateAt);
            rasSavings.CurrentSavings += currentInactiveSavings;
        }

        else if (hostPool.AutoScaleEnabled.HasValue &&
                 !hostPool.AutoScaleEnabled.Value)
        {
            decimal potentialInactiveSavings = ((decimal)machineActivity.ActiveWithNoSessionsDuration.TotalHours) * vmTypePrice.GetHourlyPrice(dateAt);
            rasSavings.PotentialSavings += potentialInactiveSavings;
        }
    }

    public async Task<Dictionary<string, List<string>>> GetHostPoolHostsAsync(string providerID, DateTime dateAt) => await hostPoolRepository.GetHostPoolHosts(providerID, dateAt);

    /// <summary>
    /// Fetches actions and sessions for all machines in one call each, then returns exactly one DTO
    /// per machine id, in input order. A machine without actions keeps its durations as
    /// constructed. The backward walk assumes each machine's actions are in ascending timestamp
    /// order, with index Count-1 the latest.
    /// </summary>
    public async Task<IList<MachineActivityDurationDto>> GetHostPoolActivityDurationAsync(IEnumerable<string> machineIds, DateTime dateAt)
    {
        logger.LogTrace("Calculating Hostpool activity durations for date {dateAt}", dateAt.ToShortDateString());

        List<MachineActivityDurationDto> machinesActivities = new();

        var hostpoolActionsForDay = await hostPoolActionRepository.GetHostPoolActionsForDay(machineIds, dateAt);

        var rdSessionsForDay = await rdSessionRepository.GetRDSessionsForDayAsync(machineIds, dateAt);

        var startAndEndOfDay = dateAt.StartAndEndOfDay();

        logger.LogTrace("Start and End of day: {startAndEndOfDay}", startAndEndOfDay.LogObject());

        foreach (var machine in machineIds)
        {
            MachineActivityDurationDto machineActivity = new() { Id = machine, DateAt = dateAt };

            var actionsForMachine = hostpoolActionsForDay.Where(a => a.MachineId.Equals(machine, StringComparison.OrdinalIgnoreCase)).ToList();

            if (actionsForMachine is null || actionsForMachine.Count == 0)
            {
                logger.LogWarning("No machine actions found for machine {machineId} for the {dateAt}", machine.LogAzureId(), dateAt.ToShortDateString());
            }

            // This is a deferred query, so every later use (Any, ToList, CalculateMachineActivity)
            // re-runs the filter over rdSessionsForDay.
            var machineRDSessions = rdSessionsForDay.Where(rds => rds.MachineId.Equals(machine, StringComparison.OrdinalIgnoreCase));

            if (machineRDSessions is null || !machineRDSessions.Any())
            {
                logger.LogWarning("No RD sessions found for machine {machineId} for the {dateAt}", machine.LogAzureId(), dateAt.ToShortDateString());
            }

            // Holds the action processed in the previous iteration, which is the next one in time,
            // so each pair covers action.Timestamp to lastAction.Timestamp.
            HostPoolActionDto? lastAction = null;

            //Start from the last Action of the day
            for (int i = actionsForMachine.Count - 1; i >= 0; i--)
            {
                var action = actionsForMachine[i];

                //If the last action of the day, calculate the time from the last action to the end of the day
                //Or less than the start of the day
                if (i == actionsForMachine.Count - 1)
                {
                    if (action.Timestamp.Date < startAndEndOfDay.From.Date)
                    {
                        CalculateMachineActivity(action.Action, machineRDSessions, startAndEndOfDay.From.DateTime, startAndEndOfDay.To.DateTime, machineActivity);
                    }
                    else
                    {
                        CalculateMachineActivity(action.Action, machineRDSessions, action.Timestamp, startAndEndOfDay.To.DateTime, machineActivity);
                    }
                }

                //If the first action of the day, calculate the time from the start of the day to the timestamp
                if (i == 0)
                {
                    if (lastAction is not null && action.Timestamp.Date == startAndEndOfDay.From.Date)
                    {
                        CalculateMachineActivity(action.Action, machineRDSessions, startAndEndOfDay.From.DateTime, action.Timestamp, machineActivity);
                    }
                    else if (action.Timestamp.Date == dateAt.Date)
                    {
                        // The single-action case adds the interval directly instead of calling
                        // CalculateMachineActivity, and it applies the same powered-on and
                        // powered-off rules.
                        if (action.Action.IsPoweredOff())
                        {
                            machineActivity.InactiveDuration += action.Timestamp - startAndEndOfDay.From.DateTime;
                        }
                        else if (action.Action.IsPoweredOn())
                        {
                            machineActivity.ActiveDuration += action.Timestamp - startAndEndOfDay.From.DateTime;
                            machineActivity.ActiveWithNoSessionsDuration += GetActiveTimeWithNoSessions(machineRDSessions.ToList(), startAndEndOfDay.From.DateTime, action.Timestamp);
                        }
                    }
                }

                //Calculate using the last action and the current action
                if (lastAction is not null)
                {
                    if (action.Timestamp.Date < startAndEndOfDay.From.Date)
                    {
                        CalculateMachineActivity(action.Action, machineRDSessions, startAndEndOfDay.From.DateTime, lastAction.Timestamp, machineActivity);
                    }
                    else
                    {
                        CalculateMachineActivity(action.Action, machineRDSessions, action.Timestamp, lastAction.Timestamp, machineActivity);
                    }
                }

                lastAction = action;
            }

            machinesActivities.Add(machineActivity);
        }

        logger.LogTrace("Retrieved {count} machine activity durations for date {dateAt}", machinesActivities.Count, dateAt.ToShortDateString());

        return machinesActivities;
    }
}
