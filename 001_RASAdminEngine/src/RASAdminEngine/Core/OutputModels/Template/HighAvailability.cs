/*
 * Availability options numbered from NoInfrastructure at 0 to VirtualMachineScaleSet at 3.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum HighAvailability : uint
  {
    NoInfrastructure,
    AvailabilitySet,
    AvailabilityZone,
    VirtualMachineScaleSet,
  }
}
