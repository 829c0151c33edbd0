/*
 * Lifecycle states of a guest; Unknown is the zero default.
 */
namespace VDIBackend.Constants;

public enum GuestState
{
    Unknown,
    Deleted,
    Starting,
    Started,
    Stopping,
    Stopped,
    Suspending,
    Suspended,
}
