/*
 * Internal flags for the parts of status information to include, one bit each from 1 to 8. ALL is
 * 0xFFFFFFFF, which sets every bit.
 */
using System;

namespace RASAdminEngine.Core.Process
{
  [Flags]
  internal enum StatusInfoFlags : uint
  {
    SessionInfo = 1,
    SessionApps = 2,
    PADetails = 4,
    GuestsNeedUpdate = 8,
    ALL = 4294967295, // 0xFFFFFFFF
  }
}
