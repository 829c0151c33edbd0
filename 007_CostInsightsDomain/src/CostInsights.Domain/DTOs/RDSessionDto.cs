/*
 * One remote desktop session on a machine in a host pool; UserId is kept out of LogObject output.
 */
using CostInsights.Domain.Attributes;
using System;

namespace CostInsights.Domain.DTOs
{
    public class RDSessionDto
    {
        public uint Id { get; set; }
        public uint RDPSessionId { get; set; }
        public string SessionName { get; set; }
        public DateTime Started { get; set; }
        public DateTime Ended { get; set; }
        public uint ProtocolId { get; set; }
        public uint SessionTypeId { get; set; }
        [DoNotLog]
        public byte[] UserId { get; set; }
        public string MachineId { get; set; }
        public string HostPoolId { get; set; }
        /// <summary>
        /// A session counts as active while its end time still equals its start time.
        /// </summary>
        public bool IsCurrentlyActive { get => Started == Ended; }
    }
}
