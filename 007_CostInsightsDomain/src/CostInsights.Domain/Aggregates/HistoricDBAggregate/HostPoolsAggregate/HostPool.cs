/*
 * Entity for the HostPools table. Every property except the two nullable dates maps to an
 * HPool_-prefixed column; those two dates use their property names. The nullable flags and dates
 * can hold a missing value.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using CostInsights.Domain.Aggregates.Enums;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate
{
	[Table("HostPools")]
	public class HostPool
	{
		[Column("UniqueHPool_ID")]
		public string Id { get; set; }
		[Column("HPool_Name")]
		public string Name { get; set; }
		/// <summary>
		/// Stored as the HostPoolType number, e.g. 65 reads as AVD; a number other than 10, 16 or
		/// 65 matches no named member.
		/// </summary>
		[Column("HPool_Type")]
		public HostPoolType Type { get; set; }
		[Column("HPool_MaxSess")]
		public uint MaxSess { get; set; }
		[Column("HPool_RASID")]
		public uint RASId { get; set; }
		public DateTime? HPoolDeleted { get; set; }
		public DateTime? HPoolCreated { get; set; }
		[Column("HPool_Autoscale")]
		public bool? AutoScaleEnabled { get; set; }
		[Column("HPool_RemoveHosts")]
		public bool? RemoveHosts { get; set; }
		[Column("HPool_ProviderID")]
		public string ProviderId { get; set; }
	}
}
