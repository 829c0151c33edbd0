using AutoMapper;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Infrastructure.Mapping.Resolvers;

namespace CostInsights.Domain.Mapping
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            //HistoricDB
            CreateMap<Host, HostDto>();
            CreateMap<Farm, FarmDto>();
            CreateMap<HostPool, HostPoolDto>();
            CreateMap<RDSession, RDSessionDto>();
            CreateMap<HostPoolAction, HostPoolActionDto>();
            // The whole conversion is handed to ProviderResolver, so no member-by-member mapping
            // applies to Provider.
            CreateMap<Provider, ProviderDto>().ConvertUsing<ProviderResolver>();
            CreateMap<DiskOptimization, DiskOptimizationDto>();
            CreateMap<Domain.Aggregates.HistoricDBAggregate.CostInsightsCache, CostInsights.Domain.DTOs.CostInsightsCacheDto>();

            // reverse mapping because DTO does not contain properties that have 
            // "init"-only setters. Will need to manually map those properties.
            CreateMap<CostInsightsCacheDto, Domain.Aggregates.HistoricDBAggregate.CostInsightsCache>()
                .ForMember(m => m.Id, opt => opt.Ignore());

            CreateMap<HostPoolDailyActivity, HostPoolDailyActivityDto>();
            CreateMap<HostPoolCurrentActivity, HostPoolCurrentActivityDto>();

            // Groups hosts by pool ID into a map of pool ID to host IDs. For example,
            // (A,h1),(A,h2),(B,h3) gives {A:[h1,h2], B:[h3]}. An empty list gives an empty
            // dictionary, and a null HostPoolID makes ToDictionary throw.
            CreateMap<List<HostPoolHosts>, Dictionary<string, List<string>>>().ConvertUsing(hostpoolhosts =>
                hostpoolhosts.GroupBy(hostpoolHost => hostpoolHost.HostPoolID) // group by HostPoolID
                            .ToDictionary(group => group.Key, // create dictionary with key being HostPoolID
                                          group => group.Select(hostpoolHost => hostpoolHost.Id) // create list of Ids for each group
                                                        .ToList())
                            );
        }
    }
}
