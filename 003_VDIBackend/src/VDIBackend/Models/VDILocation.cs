/*
 * Location identifier and display name, set only at initialization.
 */
namespace VDIBackend.Models;

public class VDILocation
{
    public string ID  { get; init; }
    public string Name { get; init; }
}
