/*
 * Declares an empty model class with no members or data.
 */
namespace VDIBackend.Azure.Models
{
    public class GuestExtraInfo
    {
    }
}
