/*
 * Parses EC2 instances into a caller-supplied collection until that collection holds maxGuests
 * items. It also reports how many more instances the next query should request. The count includes
 * any items that were already in the collection when it was passed in. Collect throws
 * GuestException once the cap is reached, and IsFull reports the same condition.
 */
using System;
using System.Collections.Generic;
using Amazon.EC2.Model;
using VDIBackend.Exceptions;

namespace VDIBackend.AWSEC2.GuestCollectors;

internal class BoundedGuestCollector<T>(ICollection<T> guests, Func<Instance, T> parseGuest, int maxGuests) : IGuestCollector
{
    private readonly ICollection<T> m_Guests = guests;
    private readonly int m_MaxGuests = maxGuests;

    private Func<Instance, T> ParseGuest { get; init; } = parseGuest;

    void IGuestCollector.Collect(Instance instance)
    {
        if (HasMaxGuests())
        {
            throw new GuestException($"Cannot add more guests because the collection already has {m_Guests.Count}/{m_MaxGuests} guests");
        }

        T guest = ParseGuest(instance);
        m_Guests.Add(guest);
    }

    bool IGuestCollector.IsFull()
    {
        return HasMaxGuests();
    }

    internal int MaxResults()
    {
        // The remaining room is capped by the AWS query maximum and then raised to the AWS query
        // minimum. Example: with a cap of 10 and 8 guests collected, the room is 2, so this
        // returns 5. When the collection is already full, the call throws instead.
        int limit = Math.Max(Constants.Limits.c_MinGuestQuery, BoundedUpperLimit());
        return limit;
    }

    private bool HasMaxGuests() =>
        m_Guests.Count >= m_MaxGuests;

    private int BoundedUpperLimit()
    {
        if (HasMaxGuests())
        {
            throw new GuestException($"Collection has {m_Guests.Count} guests but not more than {m_MaxGuests} are expected");
        }

        int upper = m_MaxGuests - m_Guests.Count;
        int upperBound = Math.Min(Constants.Limits.c_MaxGuestQuery, upper);

        return upperBound;
    }
}
