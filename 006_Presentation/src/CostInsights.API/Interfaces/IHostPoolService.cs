/*
 * Queries host pools: all of them, a dictionary of string lists for a provider ID and date, and
 * the autoscale pools among the given IDs.
 */
using CostInsights.Domain.DTOs.HostPools;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CostInsights.API.Interfaces
{
    public interface IHostPoolService
    {
        Task<List<HostPoolDto>> GetHostPoolsAsync();
        Task<Dictionary<string, List<string>>> GetHostPoolHostsAsync(string providerID, DateTime dateAt);
        Task<IEnumerable<HostPoolDto>> GetAutoScaleHostPools(IEnumerable<string> hostPoolId);
    }
}
