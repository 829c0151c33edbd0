/*
 * Entity for the VDIHosts table describing one provider connection. Tenant, client, secret and
 * subscription values are byte arrays kept out of logs, and the AppId and AppKey columns map to
 * ClientId and ClientSecret.
 */
using System.ComponentModel.DataAnnotations.Schema;
using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.Attributes;
using CostInsights.Domain.DTOs.Enums;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate
{
	[Table("VDIHosts")]
	public class Provider
	{
		[Column("Host_ID")]
		public string Id { get; set; }

		public string Name { get; set; }

		[DoNotLog]
		public byte[] TenantId { get; set; }
		[DoNotLog]
		[Column("AppId")]
		public byte[] ClientId { get; set; }
		[DoNotLog]
		[Column("AppKey")]
		public byte[] ClientSecret { get; set; }
		[DoNotLog]
		public byte[] SubscriptionId { get; set; }

		/// <summary>
		/// Read through ProviderType, so 21 is Azure and 22 is AVD.
		/// </summary>
		[Column("HostType_fk")]
		public ProviderType Type { get; set; }

		public CredentialType CredentialType { get; set; }
	}
}
