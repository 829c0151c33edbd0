/*
 * Translates EC2 instance states into the backend's GuestState values and GuestStateFlags through
 * two fixed lookup tables keyed by InstanceStateName. Pending maps to Starting, Running to
 * Started, ShuttingDown and Stopping both to Stopping, Stopped to Stopped, and Terminated to
 * Deleted. A state name missing from a table is not treated as an error: it yields Unknown or
 * None.
 */
using Amazon.EC2;
using Amazon.EC2.Model;
using VDIBackend.Constants;

namespace VDIBackend.AWSEC2.Queries
{
    internal static class InstanceStateExtensions
    {
        internal static GuestState Convert(this InstanceState state)
        {
            try
            {
                // The KeyNotFoundException thrown by the indexer is the only signal of a miss; it
                // is caught and turned into the Unknown fallback below.
                return m_GuestStates[state.Name];
            }
            catch (KeyNotFoundException)
            {
                // Not considered an error.
            }

            return GuestState.Unknown;
        }

        internal static GuestStateFlags ConvertToFlags(this InstanceState state)
        {
            try
            {
                // A miss here likewise falls through to GuestStateFlags.None.
                return m_GuestStateFlags[state.Name];
            }
            catch (KeyNotFoundException)
            {
                // Not considered an error.
            }

            return GuestStateFlags.None;
        }

        private static readonly IReadOnlyDictionary<InstanceStateName, GuestState> m_GuestStates = new Dictionary<InstanceStateName, GuestState>() {
            { InstanceStateName.Pending,       GuestState.Starting },
            { InstanceStateName.Running,       GuestState.Started  },
            { InstanceStateName.ShuttingDown,  GuestState.Stopping },
            { InstanceStateName.Stopping,      GuestState.Stopping },
            { InstanceStateName.Stopped,       GuestState.Stopped  },
            { InstanceStateName.Terminated,    GuestState.Deleted  }
        };

        private static readonly IReadOnlyDictionary<InstanceStateName, GuestStateFlags> m_GuestStateFlags = new Dictionary<InstanceStateName, GuestStateFlags>()
        {
            { InstanceStateName.Pending,       GuestStateFlags.Starting },
            { InstanceStateName.Running,       GuestStateFlags.Started },
            { InstanceStateName.ShuttingDown,  GuestStateFlags.Stopping },
            { InstanceStateName.Stopping,      GuestStateFlags.Stopping },
            { InstanceStateName.Stopped,       GuestStateFlags.Stopped },
            { InstanceStateName.Terminated,    GuestStateFlags.Deleted }
        };
    }
}
