/*
 * Internal action codes Save, Load and Save_WithDef, numbered 0 to 2.
 */
namespace RASAdminEngine.Core.Process
{
  internal enum PS_Action : uint
  {
    Save,
    Load,
    Save_WithDef,
  }
}
