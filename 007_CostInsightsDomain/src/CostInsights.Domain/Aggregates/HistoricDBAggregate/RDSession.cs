/*
 * Entity for the RDSessions table: one remote session with its numeric IDs, name, start and end
 * times, protocol and session-type keys, a byte-array user key, and the machine and host pool it
 * ran on. Started and Ended are non-nullable, so a new instance holds DateTime.MinValue in both.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate
{
	[Table("RDSessions")]
	public class RDSession
	{
		[Column("Session_ID")]
		public uint Id { get; set; }
		[Column("RDPSession_ID")]
		public uint RDPSessionId { get; set; }
		public string SessionName { get; set; }
		public DateTime Started { get; set; }
		public DateTime Ended { get; set; }
		[Column("Protocol_fk")]
		public uint ProtocolId { get; set; }
		[Column("SessionType_fk")]
		public uint SessionTypeId { get; set; }
		[Column("User_fk")]
		public byte[] UserId { get; set; }
		[Column("Machine_fk")]
		public string MachineId { get; set; }
		[Column("HostPool_fk")]
		public string HostPoolId { get; set; }
	}
}
