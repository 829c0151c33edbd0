/*
 * Handling choice numbered 0 to 2; DoNothing is the default value.
 */
namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
  public enum MirrorLocalOSTToVHD : uint
  {
    DoNothing,
    Copy,
    Move,
  }
}
