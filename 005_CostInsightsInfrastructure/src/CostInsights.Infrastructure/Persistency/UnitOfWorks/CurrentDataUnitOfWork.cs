/*
 * Returns the current activity records for a host pool. Where a daily activity record for the
 * given date has the same Id, the method replaces that record's maximum users and hosts with the
 * daily totals.
 */
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Infrastructure.Interfaces;

namespace CostInsights.Infrastructure.Persistency.UnitOfWorks
{
    public class CurrentDataUnitOfWork : ICurrentDataUnitOfWork
    {
        private IRDSessionRepository _rdSessionRepository;

        #region Constructors
        public CurrentDataUnitOfWork(IRDSessionRepository rdSessionRepository)
        {
            _rdSessionRepository = rdSessionRepository;
        }
        #endregion

        #region Public Methods
        public async Task<IEnumerable<HostPoolCurrentActivityDto>> GetCurrentDataAsync(string hostPoolId, DateTime dateAt)
        {
            var hpca = await _rdSessionRepository.GetCurrentDataAsync(hostPoolId);

            // Some values like MaximumNumOfUsers & MaximumNumOfHosts can't be computed all the time, because hosts can be manually deleted.
            var dailyActivities = await _rdSessionRepository.GetHostPoolDailyActivityAsync(hostPoolId, dateAt);
            foreach (var dailyActivityDto in dailyActivities)
            {
                // Records are matched by Id. A daily entry with no matching current record is
                // ignored, and a current record with no daily entry keeps the maxima the
                // repository returned.
                if (hpca.FirstOrDefault(c => c.Id.Equals(dailyActivityDto.Id)) is HostPoolCurrentActivityDto hostPoolCurrentActivity)
                {
                    hostPoolCurrentActivity.MaximumNumOfUsers = dailyActivityDto.TotalNumOfUsers;
                    hostPoolCurrentActivity.MaximumNumOfHosts = dailyActivityDto.TotalNumOfHosts;
                }
            }

            return hpca;
        }

        #endregion
    }
}
