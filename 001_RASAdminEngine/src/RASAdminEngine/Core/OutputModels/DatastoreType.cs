/*
 * Datastore storage type, from Unknown (0) to vSAN (5).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum DatastoreType : uint
    {
        Unknown = 0,
        VMFS = 1,
        NAS = 2,
        PMem = 3,
        vVol = 4,
        vSAN = 5,
    };
}
