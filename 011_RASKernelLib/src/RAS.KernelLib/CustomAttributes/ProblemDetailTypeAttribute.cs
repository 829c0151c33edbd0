/*
 * Marks a ProblemDetails subclass with the type string under which the JSON converter selects it
 * when reading; a null or empty string throws at construction.
 */
using System;

namespace RAS.KernelLib.CustomAttributes;



[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public sealed class ProblemDetailTypeAttribute : Attribute
{
    public string ProblemType { get; private set; }

    public ProblemDetailTypeAttribute(string problemType)
    {
        if (string.IsNullOrEmpty(problemType))
        {
            throw new ArgumentNullException(nameof(problemType));
        }

        ProblemType = problemType;
    }
}
