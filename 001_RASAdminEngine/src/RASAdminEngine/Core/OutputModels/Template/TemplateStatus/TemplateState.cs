/*
 * Template lifecycle states numbered by declaration order, with Unknown at 0 as the default of an
 * unset field. The values rise by one, so Broken is 20. Inserting a member anywhere shifts every
 * later value, which changes what any stored number means.
 */
namespace RASAdminEngine.Core.OutputModels.Template.TemplateStatus
{
  public enum TemplateState : uint
  {
    Unknown,
    CreatingVM,
    CreateVMFailed,
    PushingAgent,
    PushAgentFailed,
    Configuring,
    ConfigureFailed,
    Converting,
    ConvertFailed,
    Creating,
    Created,
    Deleting,
    DeleteFailed,
    Deleted,
    Failed,
    EnteringMaintenance,
    ExitingMaintenance,
    Maintenance,
    CloningInProgress,
    NeedsUpdate, // 0x00000013
    Broken, // 0x00000014
    CreatingVersion, // 0x00000015
    Distributing, // 0x00000016
    DistributingAfterMaintenance, // 0x00000017
  }
}
