/*
 * Agent types for diagnostics, each with a fixed sparse numeric code rather than an ordinal
 * position.
 */
namespace RASAdminEngine.Core.OutputModels.AgentDiagnostic
{
    public enum RASAgentDiagnosticType : uint
    {
        RDS                         = 0x00000001,
        Provider                    = 0x00000002,
        Gateway                     = 0x00000003,
        Guest                       = 0x00000004,
        Broker                      = 0x00000007,
        HALBDevice                  = 0x00000019,
        EnrollmentServer            = 0x0000002E,
        AVDTemplate                 = 0x00000042,
        /// <summary>
        /// The AVD members sit at 0x40 to 0x43, except AVDTemplateVersion, which is 0x60.
        /// </summary>
        AVDTemplateVersion          = 0x00000060,
        AVDHost                     = 0x00000043,
        AVDHostPool                 = 0x00000041,
        AVDWorkspace                = 0x00000040,
    };
}
