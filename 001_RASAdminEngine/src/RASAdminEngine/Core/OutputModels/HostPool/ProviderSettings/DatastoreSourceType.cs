/*
 * Datastore source: Template 0, Selection 1.
 */
namespace RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings {
    public enum DatastoreSourceType : uint {
        Template = 0,
        Selection = 1
    }
}
