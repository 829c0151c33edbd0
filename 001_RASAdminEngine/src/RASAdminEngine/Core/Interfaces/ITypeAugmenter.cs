/*
 * Takes an object and an APIVersion and returns an object.
 */
namespace RASAdminEngine.Core.Interfaces
{
    public interface ITypeAugmenter
    {
        object Augment(object instance, APIVersion apiVersion);
    }
}
