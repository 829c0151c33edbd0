/*
 * Entity for one disk optimization record: provider, guest, disk ID, original and current disk
 * type, a cost-optimized flag and a timestamp. Column attributes map Id, ProviderId, GuestId and
 * DiskId to differently named columns; the remaining properties use their own names.
 */
using System;
using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.Attributes;
using System.ComponentModel.DataAnnotations.Schema;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate
{
	public class DiskOptimization
	{
		[Column("DiskOpt_ID")]
		public uint Id { get; set; }

		[Column("ProviderID")]
		public uint ProviderId { get; set; }
		[Column("GuestID")]
		public string GuestId { get; set; }
		/// <summary>
		/// Both disk type properties read as Unknown (0) until they are set.
		/// </summary>
		public AzureDiskType DiskOrigType { get; set; }
		public AzureDiskType DiskType { get; set; }
		[AzureResourceId]
		[Column("DiskID")]
		public string DiskId { get; set; }
		public bool IsCostOpt { get; set; }
		public DateTime Timestamp { get; set; }
	}
}
