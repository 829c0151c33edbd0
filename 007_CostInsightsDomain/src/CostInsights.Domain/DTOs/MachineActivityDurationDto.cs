/*
 * Splits one machine's day into inactive, active, and active-without-sessions time; each duration
 * starts at zero.
 */
using CostInsights.Domain.Attributes;
using System;

namespace CostInsights.Domain.DTOs
{
    public class MachineActivityDurationDto
    {
        [AzureResourceId]
        public string Id { get; set; }
        public DateTime DateAt { get; set; }
        public TimeSpan InactiveDuration { get; set; } = new TimeSpan(0);
        public TimeSpan ActiveDuration { get; set; } = new TimeSpan(0);
        public TimeSpan ActiveWithNoSessionsDuration { get; set; } = new TimeSpan(0);
    }
}
