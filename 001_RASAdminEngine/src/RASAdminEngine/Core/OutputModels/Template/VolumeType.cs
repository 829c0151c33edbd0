/*
 * Volume type names spelled in lowercase, numbered 0 to 4 in declaration order.
 */
namespace RASAdminEngine.Core.OutputModels.Template
{
  public enum VolumeType : uint
  {
    gp2,
    gp3,
    io1,
    io2,
    standard,
  }
}
