/*
 * Icon size flags; Normal | HighDefinition gives 3.
 */
using System;

namespace RASAdminEngine.Core.Process
{
  [Flags]
  public enum IconSizes : uint
  {
    Normal = 1,
    HighDefinition = 2,
  }
}
