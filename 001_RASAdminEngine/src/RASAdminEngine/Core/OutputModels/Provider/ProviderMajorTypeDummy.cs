/*
 * Holds the single code 0x0E, the same value as ProviderMajorTypeAll.DUMMY.
 */
namespace RASAdminEngine.Core.OutputModels.Provider
{
    public enum ProviderMajorTypeDummy : uint
    {
        Dummy = 0x0E,
    }
}
