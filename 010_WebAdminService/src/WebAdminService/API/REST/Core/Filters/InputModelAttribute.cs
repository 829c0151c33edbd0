using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace WebAdminService.API.REST.Core.Filters
{
    /// <summary>
    /// Binds an action's input model from the JSON body through the <see cref="InputModelBinder"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class InputModelAttribute : ModelBinderAttribute
    {
        public InputModelAttribute() : base(typeof(InputModelBinder))
        {
            // Declared as body-bound so API descriptions show a request body. InputModelBinder
            // reads the stream itself.
            BindingSource = BindingSource.Body;
        }
    }
}
