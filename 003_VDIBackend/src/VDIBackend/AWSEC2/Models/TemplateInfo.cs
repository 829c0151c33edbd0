/*
 * Names a template by its TemplateName, which is the record's only property.
 */
namespace VDIBackend.AWSEC2.Models
{
    public class TemplateInfo
    {
        public string TemplateName { get; init; }
    }
}
