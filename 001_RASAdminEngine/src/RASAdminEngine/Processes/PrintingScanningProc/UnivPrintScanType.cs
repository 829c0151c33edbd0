/*
 * Flags for printing and scanning; Print | Scan_Wia gives 5.
 */
using System;

namespace RASAdminEngine.Processes.PrintingScanningProc
{
  [Flags]
  public enum UnivPrintScanType : uint
  {
    Print = 1,
    Scan_Twain = 2,
    Scan_Wia = 4,
  }
}
