using System;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// An attribute used to define a validation rule for a property value.
    /// </summary>
	[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public abstract class ParameterValidationAttribute : Attribute
    {
        /// <summary>
        /// Being internal and abstract, this can only be overridden inside this assembly, so
        /// concrete validation attributes can only be defined here.
        /// </summary>
        internal abstract void Validate(object value);

        /// <summary>
        /// This method is called to retrieve the attribute description to be used in client code
        /// generation.
        /// </summary>
        /// <returns>HTML string containing attribute documentation.</returns>
        public virtual string GetAttributeDescription()
        {
            // The default adds no text to generated client documentation; subclasses override it
            // to describe their rule.
            return String.Empty;
        }

        /// <summary>
        /// This method is called to dynamically add validation rules to a schema for a parameter
        /// during serialization.
        /// 
        /// This is a helper to convert the .NET ValidateRangeAttribute for example into a JSON Schema.
        /// </summary>
        /// <param name="schema">The schema to append validation rules to.</param>
        public virtual void AddValidationToSchema(ref object schema)
        {
            // Do nothing
        }
    }
}
