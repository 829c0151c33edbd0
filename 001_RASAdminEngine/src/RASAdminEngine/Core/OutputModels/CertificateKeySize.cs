/*
 * Key size codes that are not in size order: 4096 is 2 and 3072 is 3, while unknown is 0xff.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum CertificateKeySize : uint
    {
        KeySize1024 = 0,
        KeySize2048 = 1,
        KeySize4096 = 2,
        KeySize3072 = 3,
        KeySize521 = 4,
        KeySizeUnknown = 0xff,
    }
}
