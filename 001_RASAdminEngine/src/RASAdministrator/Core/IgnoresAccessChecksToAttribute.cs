namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Lets the types that ProcessEngine emits for older API versions (TypeFactory.CopyType) copy the internal
    /// members of the engine's models, as .NET checks member access in a dynamic assembly against this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class IgnoresAccessChecksToAttribute : Attribute
    {
        public IgnoresAccessChecksToAttribute(string assemblyName) { AssemblyName = assemblyName; }

        public string AssemblyName { get; }
    }
}
