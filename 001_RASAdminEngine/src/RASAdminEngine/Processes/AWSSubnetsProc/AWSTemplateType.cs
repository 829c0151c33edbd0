/*
 * Template type codes 101 and 102, matching the RDS and VDI template codes.
 */
namespace RASAdminEngine.Processes.AWSSubnetsProc
{
  public enum AWSTemplateType : uint
  {
    RDSTemplate = 101, // 0x00000065
    VDITemplate = 102, // 0x00000066
  }
}
