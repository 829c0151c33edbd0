/*
 * Collapses VDIHostOSState values into four numeric codes (0 Unknown, 1 On, 2 Off, 3 Paused) and
 * then into VMState. Each overload that takes the other argument type casts and forwards, so every
 * path goes through the switch in ConvertToVDIHostState.
 */
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Core
{
    internal static class VDIHostOSStateToVMPowerStateConverter
    {
        /// <summary>
        /// Transitional states are reported as the state being left: PoweringOn returns Off and
        /// PoweringOff returns On.
        /// </summary>
        public static uint ConvertToVDIHostState(VDIHostOSState hostOsState)
        {
            switch (hostOsState)
            {
                case VDIHostOSState.PoweringOn:
                case VDIHostOSState.PoweredOff:
                    return 2; // Off;

                case VDIHostOSState.PoweredOn:
                case VDIHostOSState.PoweringOff:
                    return 1; // On;

                case VDIHostOSState.Suspending:
                case VDIHostOSState.Suspended:
                    return 3; // Paused;

                case VDIHostOSState.Unknown:
                case VDIHostOSState.Migrating:
                case VDIHostOSState.Saving:
                case VDIHostOSState.ShuttingDown:
                case VDIHostOSState.Stopping:
                // Also receives any number that is not a defined VDIHostOSState after the casts in
                // the uint overloads.
                default:

                    return 0; // Unknown;
            }
        }

        public static uint ConvertToVDIHostState(uint desktopOsState)
        {
        	return ConvertToVDIHostState((VDIHostOSState)desktopOsState);
        }


        /// <summary>
        /// Example: Suspended gives code 3, which becomes VMState.Paused; a uint that matches no
        /// enum value gives code 0 and VMState.Unknown.
        /// </summary>
        public static VMState ConvertToVMState(uint desktopOsState)
        {
            switch (ConvertToVDIHostState((VDIHostOSState)desktopOsState))
            {
                case 2: // Off:
                    return VMState.Off;

                case 1: // On:
                    return VMState.On;

                case 3: // Paused:
                    return VMState.Paused;

                case 0: // Unknown:
                default:
                    return VMState.Unknown;
            }
        }

        public static VMState ConvertToVMState(VDIHostOSState desktopOsState)
        {
            return (ConvertToVMState((uint)desktopOsState));
        }
    }
}
