/*
 * Names type T by creating a new T; the argument passed in is replaced.
 */
namespace WebAdminService.API.REST.Core.Helpers
{
    public static class TypeHelper
    {
        public static string TypeName<T>(T objA)
        {
            objA = Activator.CreateInstance<T>();
            return objA.GetType().Name;
        }
    }
}
