/*
 * Graphics acceleration codes 0-4, from None through the two adaptive modes.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public enum AccelerationMode : uint
    {
        None = 0,
        Basic = 1,
        RemoteFx = 2,
        RemoteFxAdaptive = 3,
        AVCAdaptive = 4,
    }
}
