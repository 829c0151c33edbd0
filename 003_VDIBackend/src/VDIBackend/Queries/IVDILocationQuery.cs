/*
 * Lists locations whose kind matches any of the given location flags.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VDIBackend.Constants;
using VDIBackend.Models;

namespace VDIBackend.Queries;

public interface IVDILocationQuery
{
    Task<IReadOnlyCollection<VDILocation>> SelectAllFiltered(VDILocationFlags flags);
}
