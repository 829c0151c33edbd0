/*
 * Joins the connection and operation interfaces into one client type, adding no members; the
 * settings type is contravariant.
 */
namespace VDIBackend;

public interface IVDIClient<in TVDIConnectionSettings, TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo> :
    IVDIConnection<TVDIConnectionSettings>,
    IVDIOperation<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo>
{
}
