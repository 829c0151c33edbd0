/*
 * Per-disk cost-optimization flag for a guest, with provider, disk type and time; DiskId is logged
 * with its subscription masked.
 */
using CostInsights.Domain.Attributes;
using System;

namespace CostInsights.Domain.DTOs
{
    public class DiskOptimizationDto
    {
        public uint Id { get; set; }
        public uint ProviderId { get; set; }
        public string GuestId { get; set; }
        public uint DiskType { get; set; }
        [AzureResourceId]
        public string DiskId { get; set; }
        public bool IsCostOpt { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
