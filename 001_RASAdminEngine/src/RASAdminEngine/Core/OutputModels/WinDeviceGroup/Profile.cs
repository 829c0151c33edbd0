/*
 * Flags for Domain, Private and Public; All is 0x7FFFFFFF, which sets every bit except the top
 * one.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.WinDeviceGroup
{
  [Flags]
  public enum Profile : uint
  {
    Domain = 1,
    Private = 2,
    Public = 4,
    All = 2147483647, // 0x7FFFFFFF
  }
}
