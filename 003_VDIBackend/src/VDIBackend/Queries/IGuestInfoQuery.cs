/*
 * Reads guest descriptions in four ways: all guests up to a cap, a filtered subset, a batch of
 * IDs, or a single ID. The cap is unsigned, so a negative limit cannot be passed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VDIBackend.Constants;
using VDIBackend.Models;

namespace VDIBackend.Queries;

public interface IGuestInfoQuery
{
    Task<IReadOnlyCollection<GuestInfo>> SelectAll(uint maxGuests);
    Task<IReadOnlyCollection<GuestInfo>> SelectAllFiltered(GuestFilter filter, uint maxGuests);
    Task<IReadOnlyCollection<GuestInfo>> SelectMultiple(IReadOnlyCollection<string> ids);
    Task<GuestInfo> SelectSpecific(string id);
}
