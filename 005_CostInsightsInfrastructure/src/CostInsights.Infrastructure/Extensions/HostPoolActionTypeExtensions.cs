using CostInsights.Domain.Aggregates.Enums;

namespace CostInsights.Infrastructure.Extensions;

/// <summary>
/// Provides extension methods for the HostPoolActionType enum.
/// </summary>
public static class HostPoolActionTypeExtensions
{
	/// <summary>
	/// Determines whether the specified HostPoolActionType represents a powered on state.
	/// </summary>
	/// <param name="action">The HostPoolActionType to check.</param>
	/// <returns>True if the action represents a powered on state; otherwise, false.</returns>
	public static bool IsPoweredOn(this HostPoolActionType action){
		// Only the two boot actions count as powered on; every other value returns false.
		return action == HostPoolActionType.BootOnEnablement ||
			action == HostPoolActionType.BootOnSessionArrival;
	}

    /// <summary>
    /// Determines whether the specified HostPoolActionType represents a powered off state.
    /// </summary>
    /// <param name="action">The HostPoolActionType to check.</param>
    /// <returns>True if the HostPoolActionType represents a powered off state; otherwise, false.</returns>
    public static bool IsPoweredOff(this HostPoolActionType action){
        // Only the two shutdown actions count; an action can be neither powered on nor powered
        // off.
        return action == HostPoolActionType.ShutdownOnEmptyPool ||
			action == HostPoolActionType.ShutdownOnEmptyDrain;
    }
};
