/*
 * Whether a guest is a runnable instance or a template.
 */
namespace VDIBackend.Constants;

public enum GuestMode
{
    Instance,
    Template,
}
