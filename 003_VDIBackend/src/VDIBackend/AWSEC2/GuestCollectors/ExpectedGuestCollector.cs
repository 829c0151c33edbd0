/*
 * Crosses off a fixed set of expected instance IDs as the matching instances are collected, and
 * reports full once none remain. Any instance whose ID is not in the set throws GuestException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Amazon.EC2.Model;
using VDIBackend.Exceptions;

namespace VDIBackend.AWSEC2.GuestCollectors;

internal class ExpectedGuestCollector : IGuestCollector
{
    private readonly ISet<string> m_ExpectedGuests;

    internal ExpectedGuestCollector(IReadOnlyCollection<string> expectedGuests)
    {
        m_ExpectedGuests = new HashSet<string>(expectedGuests);
        // A HashSet drops repeated entries, so a smaller count means the input repeated at least
        // one ID.
        if (m_ExpectedGuests.Count != expectedGuests.Count)
        {
            throw new GuestException("Collection has duplicate expected guests: {" + string.Join(", ", expectedGuests) + "}");
        }
    }

    void IGuestCollector.Collect(Instance instance)
    {
        string id = instance.InstanceId;
        if (!m_ExpectedGuests.Contains(id))
        {
            throw new GuestException($"Collection does not expect guest \"{id}\"");
        }
        // Once an ID is removed, a second instance with that same ID is rejected as unexpected.
        _ = m_ExpectedGuests.Remove(id);
    }

    bool IGuestCollector.IsFull()
    {
        return m_ExpectedGuests.Count == 0;
    }
}
