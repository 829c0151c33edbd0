/*
 * Asynchronously returns the host pool actions for the given machine IDs on a single date.
 */
using CostInsights.Domain.DTOs.HostPools;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CostInsights.API.Interfaces
{
    public interface IHostPoolActionsService
    {
        Task<IList<HostPoolActionDto>> GetHostPoolActionsForDay(IList<string> machineIds, DateTime dateAt);        
    }
}
