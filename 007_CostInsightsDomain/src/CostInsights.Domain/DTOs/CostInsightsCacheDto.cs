/*
 * Accumulates one host pool's daily costs from Azure cost query rows and adds savings and activity
 * figures to them. CalculateCosts runs once per query row: it adds the row's USD cost to the
 * compute, storage or network bucket and recomputes the total. Populate then copies savings and
 * daily user and host counts, skipping each one whose source is null.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.DTOs.HostPools;
using RAS.KernelLib.Exceptions;
using System;

namespace CostInsights.Domain.DTOs
{
    /// <summary>
    /// Cached per-day cost record for a host pool; the three-argument constructor sets pool, date
    /// and VM type before any costs are added.
    /// </summary>
    public class CostInsightsCacheDto
    {
        public uint Id { get; set; }
        public string HostPoolId { get; set; }
        public decimal Cost { get; set; }
        public decimal ComputeCost { get; set; }
        public decimal StorageCost { get; set; }
        public decimal NetworkCost { get; set; }
        public decimal RASCurrentSavings { get; set; }
        public decimal RASPotentialSavings { get; set; }
        public decimal InfrastructureCost { get; set; }
        public uint TotalNumberOfUsers { get; set; }
        public uint TotalNumberOfSessions { get; set; }
        public string VirtualMachineType { get; set; }
        public DateTime DateAt { get; set; }

        public CostInsightsCacheDto()
        {
        }

        public CostInsightsCacheDto(string hostPoolId, DateTime dateAt, string virtualMachineType)
        {
            HostPoolId = hostPoolId;
            DateAt = dateAt;
            VirtualMachineType = virtualMachineType;
        }

        public void CalculateCosts(AzureCostsQueryResult result)
        {
            switch (result.MeterCategory)
            {
                // Bandwidth and Virtual Network rows both count as network cost; an unlisted
                // category throws NotFoundException and leaves earlier sums untouched.
                case "Bandwidth":
                case "Virtual Network":
                    NetworkCost += result.CostUSD;
                    break;
                case "Storage":
                    StorageCost += result.CostUSD;
                    break;
                case "Virtual Machines":
                    ComputeCost += result.CostUSD;
                    break;
                default:
                    throw new NotFoundException($"Unknown MeterCategory: {result.MeterCategory}");
            }

            // Cost is recomputed from the three buckets after every row, so InfrastructureCost is
            // never included; compute 4.50, storage 1.20 and network 0.30 give 6.00.
            Cost = ComputeCost + StorageCost + NetworkCost;
        }

        public void PopulateSavings(HostPoolRASSavings rasSavings)
        {
            if (rasSavings is null)
                return;

            RASCurrentSavings = rasSavings.CurrentSavings;
            RASPotentialSavings = rasSavings.PotentialSavings;
        }

        public void PopulateDailyActivity(HostPoolDailyActivityDto hpDailyActivity)
        {
            if (hpDailyActivity is null)
                return;

            TotalNumberOfUsers = hpDailyActivity.TotalNumOfUsers;
            // The daily host count is stored as the session total.
            TotalNumberOfSessions = hpDailyActivity.TotalNumOfHosts;
        }

        public void Populate(HostPoolRASSavings rasSavings, HostPoolDailyActivityDto hpDailyActivity)
        {
            PopulateSavings(rasSavings);
            PopulateDailyActivity(hpDailyActivity);
        }
    }
}
