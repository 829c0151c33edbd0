/*
 * Sends EC2 lifecycle requests for a batch of instance IDs through the injected client, making one
 * API call per operation. Every call uses the cancellation token supplied at construction.
 * Responses are discarded, so a caller learns only whether the call threw. Reaching the resulting
 * state must be awaited separately.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Amazon.EC2;
using Amazon.EC2.Model;
using VDIBackend.GuestControls;

namespace VDIBackend.AWSEC2.GuestControls;

internal class GuestControlMultiple(IAmazonEC2 ec2Facade, CancellationToken cancellationToken) : IGuestControl<IReadOnlyCollection<string>>
{
    private readonly IAmazonEC2 m_EC2Facade = ec2Facade;
    private readonly CancellationToken m_CancellationToken = cancellationToken;

    async Task IGuestControl<IReadOnlyCollection<string>>.Delete(IReadOnlyCollection<string> ids)
    {
        // The IDs are copied into a new list for the request. Terminating removes the instances
        // rather than stopping them.
        TerminateInstancesRequest request = new()
        {
            InstanceIds = [.. ids],
        };
        _ = await m_EC2Facade.TerminateInstancesAsync(request, m_CancellationToken);
    }

    async Task IGuestControl<IReadOnlyCollection<string>>.Reset(IReadOnlyCollection<string> ids)
    {
        RebootInstancesRequest request = new()
        {
            InstanceIds = [.. ids],
        };
        _ = await m_EC2Facade.RebootInstancesAsync(request, m_CancellationToken);
    }

    async Task IGuestControl<IReadOnlyCollection<string>>.Start(IReadOnlyCollection<string> ids)
    {
        StartInstancesRequest request = new()
        {
            InstanceIds = [.. ids],
        };
        _ = await m_EC2Facade.StartInstancesAsync(request, m_CancellationToken);
    }

    async Task IGuestControl<IReadOnlyCollection<string>>.Stop(IReadOnlyCollection<string> ids)
    {
        StopInstancesRequest request = new()
        {
            InstanceIds = [.. ids],
        };
        _ = await m_EC2Facade.StopInstancesAsync(request, m_CancellationToken);
    }

    async Task IGuestControl<IReadOnlyCollection<string>>.Suspend(IReadOnlyCollection<string> ids)
    {
        // Hibernation is requested first, so instances that support it keep their memory state
        // across the stop.
        StopInstancesRequest request = new()
        {
            InstanceIds = [.. ids],
            Hibernate = true,
        };
        try
        {
            _ = await m_EC2Facade.StopInstancesAsync(request, m_CancellationToken);
        }
        catch (AmazonEC2Exception) // Fallback for non-supported hibernate
        {
            // Only AmazonEC2Exception triggers this retry, and it reuses the same request with
            // hibernation turned off, so the instances are stopped plainly. An error from this
            // second call propagates to the caller.
            request.Hibernate = false;
            _ = await m_EC2Facade.StopInstancesAsync(request, m_CancellationToken);
        }
    }
}
