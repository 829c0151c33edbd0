/*
 * Fetches backend-specific extra details for one guest and available guest options.
 */
using System.Threading.Tasks;

namespace VDIBackend.Queries;

public interface IGuestExtraInfoQuery<TGuestExtraInfo, TGuestOptions>
{
    Task<TGuestExtraInfo> SelectSpecific(string id);
    Task<TGuestOptions> SelectOptions();
}
