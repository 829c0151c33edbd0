/*
 * Accepts only instances whose ID equals the given one and adds their parsed form to the
 * collection. Any other ID throws GuestException. It reports full once the collection holds at
 * least one item, and that count includes items that were already there before collecting began.
 */
using System;
using System.Collections.Generic;
using Amazon.EC2.Model;
using VDIBackend.Exceptions;

namespace VDIBackend.AWSEC2.GuestCollectors;

internal class SpecificGuestCollector<T>(ICollection<T> collectedGuests, Func<Instance, T> parseGuest, string guestID) : IGuestCollector
{
    private readonly ICollection<T> m_CollectedGuests = collectedGuests;
    private readonly string m_GuestID = guestID;

    private Func<Instance, T> ParseGuest { get; init; } = parseGuest;

    void IGuestCollector.Collect(Instance instance)
    {
        string id = instance.InstanceId;
        if (id != m_GuestID)
        {
            throw new GuestException($"Collection expects guest \"{m_GuestID}\" not \"{id}\"");
        }

        T guest = ParseGuest(instance);
        m_CollectedGuests.Add(guest);
    }

    bool IGuestCollector.IsFull()
    {
        return m_CollectedGuests.Count >= 1;
    }
}
