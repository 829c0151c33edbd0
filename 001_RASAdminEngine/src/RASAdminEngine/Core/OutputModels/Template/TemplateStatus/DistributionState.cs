/*
 * Distribution states with single-bit values 1 to 256 and Unknown as 0. Because each value is a
 * distinct power of two, states can be ORed and tested bitwise. The type has no Flags attribute,
 * so ToString prints a combination such as 1 | 4 as 5.
 */
namespace RASAdminEngine.Core.OutputModels.Template.TemplateStatus
{
  public enum DistributionState : uint
  {
    Unknown = 0,
    Distributing = 1,
    DistributionFailed = 2,
    OK = 4,
    RemovingProvider = 8,
    NeedsMigration = 16, // 0x00000010
    DeliveredFromSource = 32, // 0x00000020
    ReceivedByTarget = 64, // 0x00000040
    Deleting = 128, // 0x00000080
    ToBeDeleted = 256, // 0x00000100
  }
}
