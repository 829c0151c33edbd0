/*
 * Maps guest IDs to current states; waiters treat an ID missing from the result as finished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VDIBackend.Constants;

namespace VDIBackend.Queries;

internal interface IGuestStateQuery
{
    internal Task<IReadOnlyDictionary<string, GuestState>> SelectMultiple(IReadOnlyCollection<string> ids);
}
