/*
 * Forwards only the instances that the predicate accepts to the next collector in the chain and
 * silently drops the rest. Whether the chain is full is decided entirely by the next collector.
 */
using System;
using Amazon.EC2.Model;

namespace VDIBackend.AWSEC2.GuestCollectors;

internal class FilteredGuestCollector(IGuestCollector nextCollector, Func<Instance, bool> isFiltered) : IGuestCollector
{
    private readonly IGuestCollector m_NextCollector = nextCollector;

    private Func<Instance, bool> IsFiltered { get; init; } = isFiltered;

    void IGuestCollector.Collect(Instance instance)
    {
        if (IsFiltered(instance))
        {
            m_NextCollector.Collect(instance);
        }
    }

    bool IGuestCollector.IsFull()
    {
        return m_NextCollector.IsFull();
    }
}
