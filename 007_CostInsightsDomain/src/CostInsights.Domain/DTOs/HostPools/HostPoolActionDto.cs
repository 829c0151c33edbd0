/*
 * Records one host pool action on a machine, with its source and time, as data only.
 */
using CostInsights.Domain.Aggregates.Enums;
using System;

namespace CostInsights.Domain.DTOs.HostPools
{
    public class HostPoolActionDto
    {
        public uint Id { get; set; }
        public string MachineId { get; set; }
        public string HostPoolId { get; set; }
        public HostPoolActionType Action { get; set; }
        public uint Source { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
