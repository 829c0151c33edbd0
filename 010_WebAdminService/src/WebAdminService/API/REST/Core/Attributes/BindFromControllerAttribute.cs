/*
 * Attributes that attach a fixed value, and optionally a target input-model property name, to a
 * controller class or action; the stored type, value and name are read back through the three
 * public properties.
 */
namespace WebAdminService.API.REST.Core.Attributes;

// This class defines an attribute that used to bind the parameter of the controller names

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class BindFromControllerAttribute<TParameterType> : BindFromControllerAttribute
{
    /// <summary>
    /// Records Value's runtime type, not TParameterType, so a derived instance stores its own type;
    /// a null Value throws here.
    /// </summary>
    public BindFromControllerAttribute(TParameterType Value, string InputModelPropertyName = "") : base(Value!.GetType(),Value,InputModelPropertyName) { }
}

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class BindFromControllerAttribute : Attribute
{
    public Type ValueType { get; set; }
    public object? Value { get; set; }
    public string? InputModelPropertyName { get; set; }
    public BindFromControllerAttribute(object Value, string InputModelPropertyName = "") : this(Value.GetType(),Value,InputModelPropertyName)
    {
    }
    public BindFromControllerAttribute(Type ValueType, object Value, string InputModelPropertyName = "")
    {
        this.ValueType = ValueType;
        this.Value = Value;
        this.InputModelPropertyName = InputModelPropertyName;
    }
}
