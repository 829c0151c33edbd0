/*
 * Guest operating system kinds, with Unknown as the zero default.
 */
namespace VDIBackend.Constants;

public enum GuestOS
{
    Unknown,
    Windows,
}
