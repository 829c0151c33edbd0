/*
 * Lets the next collector accept or reject each instance first, then parses it and stores it under
 * its instance ID. Fullness comes from the next collector. A rejected instance is never stored.
 * Per the IDictionary contract, Add throws on a repeated ID.
 */
using System;
using System.Collections.Generic;
using Amazon.EC2.Model;

namespace VDIBackend.AWSEC2.GuestCollectors;

internal class GuestDictionaryCollector<T>(IDictionary<string, T> collectedGuests, Func<Instance, T> parseGuest, IGuestCollector nextCollector) : IGuestCollector
{
    private readonly IDictionary<string, T> m_CollectedGuests = collectedGuests;
    private readonly IGuestCollector m_NextCollector = nextCollector;

    private Func<Instance, T> ParseGuest { get; init; } = parseGuest;

    void IGuestCollector.Collect(Instance instance)
    {
        m_NextCollector.Collect(instance);
        T guest = ParseGuest(instance);
        m_CollectedGuests.Add(instance.InstanceId, guest);
    }

    bool IGuestCollector.IsFull()
    {
        return m_NextCollector.IsFull();
    }
}
