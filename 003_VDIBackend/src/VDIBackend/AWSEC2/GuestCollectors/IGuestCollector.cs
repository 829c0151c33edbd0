/*
 * Contract for chainable sinks that receive EC2 instances and report fullness.
 */
using Amazon.EC2.Model;

namespace VDIBackend.AWSEC2.GuestCollectors;

internal interface IGuestCollector
{
    internal void Collect(Instance guest);
    internal bool IsFull();
}
