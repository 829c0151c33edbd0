using VDIBackend.Constants;
using VDIBackend.Models;

namespace VDIBackend.AWSEC2.Queries;

/// <summary>
/// Defines AWS extensions for GuestFilter methods.
/// </summary>
internal static class GuestFilterExtensions
{
    /// <summary>
    /// Determines whether the specified <c>GuestFilter</c> includes the specified instance.
    /// </summary>
    /// <param name="filter">The filter settings.</param>
    /// <param name="instance">The specified instance.</param>
    /// <param name="templateTagName">The name of the tag used to identify template instances.</param>
    /// <returns>True if the instance passes the filter, else false.</returns>
    internal static bool IsFiltered(this GuestFilter filter, Amazon.EC2.Model.Instance instance, string templateTagName)
    {
        // A zero flag set means that dimension is not filtered. Every non-zero dimension must
        // pass.
        if (filter.ModeFlags != 0)
        {
            var modeFlags = ConvertToModeFlags(instance.Tags, templateTagName);
            // The tag check always yields exactly one flag, never 0, so HasFlag cannot pass by
            // default.
            if (!filter.ModeFlags.HasFlag(modeFlags))
            {
                return false;
            }
        }
        if (filter.StateFlags != 0)
        {
            var stateFlags = instance.State.ConvertToFlags();
            if (!filter.StateFlags.HasFlag(stateFlags))
            {
                return false;
            }
        }
        if (filter.OSFlags != 0)
        {
            var osFlags = ConvertToOSFlags(instance.Platform);
            // Non-Windows gives None, and HasFlag(None) is always true. Such instances therefore
            // pass only if the filter has a flag other than Windows. For example, a Windows-only
            // filter drops a Linux instance.
            if (osFlags == GuestOSFlags.None ? (filter.OSFlags & ~GuestOSFlags.Windows) == 0 : !filter.OSFlags.HasFlag(osFlags))
            {
                return false;
            }
        }
        return true;
    }

    private static GuestModeFlags ConvertToModeFlags(List<Amazon.EC2.Model.Tag>? tags, string templateTagName)
    {
        // Any tag with this key marks a template, whatever its value.
        if (tags == null || tags.FindIndex(x => x.Key == templateTagName) < 0)
        {
            return GuestModeFlags.Instances;
        }
        else
        {
            return GuestModeFlags.Templates;
        }
    }

    private static GuestOSFlags ConvertToOSFlags(Amazon.EC2.PlatformValues platform)
    {
        if (platform == Amazon.EC2.PlatformValues.Windows)
        {
            return GuestOSFlags.Windows;
        }
        else
        {
            return GuestOSFlags.None;
        }
    }
}
