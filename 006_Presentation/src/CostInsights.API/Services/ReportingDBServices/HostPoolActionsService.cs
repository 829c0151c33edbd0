/*
 * Returns the host pool actions the repository has for the given machine ids on one day, copied
 * into a new list; the service adds no filtering of its own.
 */
using CostInsights.API.Interfaces;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Infrastructure.Interfaces;

namespace CostInsights.API.Services.ReportingDBServices
{
    public class HostPoolActionsService(IHostPoolActionRepository hostPoolActionRepository) : IHostPoolActionsService
    {
        private readonly IHostPoolActionRepository _hostPoolActionRepository = hostPoolActionRepository;

        public async Task<IList<HostPoolActionDto>> GetHostPoolActionsForDay(IList<string> machineIds, DateTime dateAt) =>
            (await _hostPoolActionRepository.GetHostPoolActionsForDay(machineIds, dateAt)).ToList();
    }
}
