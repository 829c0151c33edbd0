/*
 * Lists the numeric codes for the two Deepnet variants and the three authentication modes.
 */
namespace RASAdminEngine.Core.OutputModels {
    public enum DeepnetType : uint {
        DualShield = 0,
        Deepnet = 1
    }

    public enum AuthenticationType : uint {
        UsernamePassword = 0,
        SmartCard = 1,
        UsernamePasswordOrSmartCard = 2
    }


}

namespace RASAdminEngine.Core {

}
