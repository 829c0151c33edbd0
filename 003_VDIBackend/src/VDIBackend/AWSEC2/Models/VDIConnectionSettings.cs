/*
 * Connection settings for EC2: credentials, the template tag name, the region and the service URL.
 * Outside code can set them, but only this assembly can read them. Region and ServiceURL default
 * to empty strings.
 */
namespace VDIBackend.AWSEC2.Models
{
    public class VDIConnectionSettings
    {
        public string AccessKeyId { internal get; init; }

        public string SecretAccessKey { internal get; init; }

        public string TemplateTagName { internal get; init; }

        public string Region { internal get; init; } = string.Empty;

        public string ServiceURL { internal get; init; } = string.Empty;
    }
}
