/*
 * Init-only Azure credentials whose getters are internal, so code outside this assembly can set
 * them but not read them.
 */
namespace VDIBackend.Azure.Models;

/// <summary>
/// Connection settings.
/// </summary>
public class VDIConnectionSettings
{
    public string TenantId { internal get; init; }

    public string SubscriptionId { internal get; init; }

    public string ApplicationId { internal get; init; }

    public string ApplicationSecret { internal get; init; }
}
