using System;
using System.Reflection.Emit;

namespace RASAdminEngine.Core.CodeEmission
{
    /// <summary>
    /// Emits the types an older API version sees (aliased names) and creates their instances.
    /// </summary>
    public interface ITypeFactory
    {
        Type CopyType(Type originalType, Interfaces.APIVersion apiVersion);

        object CreateInstance(Type type, params object[] args);
    }

    /// <summary>
    /// Builds one property of an emitted type.
    /// </summary>
    internal interface IParameterBuilder
    {
        void BuildParameter(Label jumpNext);
    }

    /// <summary>
    /// Marks a member that is not copied into emitted types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NoEmissionAttribute : Attribute
    {
    }
}
