/*
 * Data holder for the state of an asynchronous operation: a status, a Guid id, a start time, an
 * end time that may be null, and untyped extra properties.
 */
using System.Buffers;
using System.Runtime.InteropServices;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace CostInsights.Infrastructure.ApiClients.AsyncOperations.DTOs
{
    public class OperationGetDto
    {
        public OperationStatus Status { get; set; }

        public Guid OpId { get; set; }

        public DateTime StartTime { get; set; }
        
        public DateTime? EndTime { get; set; }

        public object? Properties { get; set; }

        public OperationGetDto()
        {
        }
    }
}
