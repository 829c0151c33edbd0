/*
 * Display languages with fixed codes from 1 to 0x0B. Code 4 has no member, so French is 5, not 4.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum Language : uint
    {
        English = 0x00000001,
        German = 0x00000002,
        Japanese = 0x00000003,
        French = 0x00000005,
        Spanish = 0x00000006,
        Italian = 0x00000007,
        Portuguese = 0x00000008,
        ChineseSimplified = 0x00000009,
        ChineseTraditional = 0x0000000A,
        Korean = 0x0000000B,
    }
}
