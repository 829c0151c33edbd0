/*
 * Flags selecting log components, one bit each from ProfileConfigTool = 1 up to
 * ProcessStartMonitor = 65536 (bit 16). Components combine by OR, so Profile | Network = 32 | 1024
 * = 1056. Setting all seventeen bits gives 131071, or 0x1FFFF.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  [Flags]
  public enum LogSpecificComponents : uint
  {
    ProfileConfigTool = 1,
    IEPlugin = 2,
    RuleEditor = 4,
    JavaRuleEditor = 8,
    FSLogixAgentService = 16, // 0x00000010
    Profile = 32, // 0x00000020
    JavaLauncher = 64, // 0x00000040
    OfficeContainer = 128, // 0x00000080
    RuleCompilation = 256, // 0x00000100
    FontVisibility = 512, // 0x00000200
    Network = 1024, // 0x00000400
    PrinterVisibility = 2048, // 0x00000800
    ADSComputerGroup = 4096, // 0x00001000
    DriverInterface = 8192, // 0x00002000
    WindowsSearchRoaming = 16384, // 0x00004000
    WindowsSearchPlugin = 32768, // 0x00008000
    ProcessStartMonitor = 65536, // 0x00010000
  }
}
