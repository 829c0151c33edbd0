/*
 * Colour depth codes that are mostly single bits, but COLOURDEPTH_24BIT is 0x18, the 3-byte and
 * 15-bit bits together.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum SessionColorDepth : uint
    {
        COLOURDEPTH_4BIT = 0x01,
        COLOURDEPTH_8BIT = 0x02,
        COLOURDEPTH_16BIT = 0x04,
        COLOURDEPTH_3BYTE = 0x08,
        COLOURDEPTH_15BIT = 0x10,
        COLOURDEPTH_24BIT = 0x18,
        COLOURDEPTH_32BIT = 0x20,
    };
}
