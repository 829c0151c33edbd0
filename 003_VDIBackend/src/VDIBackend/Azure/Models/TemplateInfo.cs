namespace VDIBackend.Azure.Models;

/// <summary>
/// Template information.
/// </summary>
public class TemplateInfo
{
    /// <summary>
    /// Set once at construction. The name cannot change afterwards.
    /// </summary>
    public string TemplateName { get; init; }
}
