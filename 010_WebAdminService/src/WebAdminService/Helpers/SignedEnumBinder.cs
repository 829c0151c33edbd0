using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using RASAdminEngine.Core.Parsing;

namespace WebAdminService.Helpers
{
    /// <summary>
    /// Binds an enum from the query as the engine's JSON reads one: its names ("A|B") or its value, negative for the high bit.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class SignedEnumBinderAttribute : ModelBinderAttribute
    {
        public SignedEnumBinderAttribute() : base(typeof(SignedEnumBinder))
        {
            BindingSource = BindingSource.Query;
        }
    }

    public class SignedEnumBinder : IModelBinder
    {
        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            var value = bindingContext.ValueProvider.GetValue(bindingContext.ModelName).FirstValue;
            if (!string.IsNullOrEmpty(value))
            {
                var isNumber = long.TryParse(value, out var number);
                bindingContext.Result = ModelBindingResult.Success(new SignedEnumConverter().ReadJson(
                    isNumber ? SignedEnumConverter.ValueType.Integer : SignedEnumConverter.ValueType.String,
                    bindingContext.ModelType, isNumber ? number : value));
            }
            return Task.CompletedTask;
        }
    }
}
