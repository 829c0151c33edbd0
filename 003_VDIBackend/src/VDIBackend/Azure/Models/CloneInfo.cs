/*
 * Holds the settings for cloning a guest VM: target resource group and region, subnet location,
 * source image, tag values and Trusted Launch security options.
 */
namespace VDIBackend.Azure.Models
{
    public class CloneInfo
    {
        public string ResourceGroup            { get; set; } = null!;
        public string Location                 { get; set; } = null!;
        /// <summary>
        /// Resource group of the virtual network, which can differ from ResourceGroup.
        /// </summary>
        public string NetworkResouceGroup      { get; set; } = null!;
        public string VirtualNetworkName       { get; set; } = null!;
        public string SubnetName               { get; set; } = null!;
        /// <summary>
        /// Parsed as a full ARM resource ID when a VM is cloned.
        /// </summary>
        public string ImageVersion             { get; set; } = null!;
        public string TemplateGuestID          { get; set; } = null!;
        public string Identification           { get; set; } = null!;
        public bool   SecureBoot               { get; set; }
        public bool   VTPM                     { get; set; }
        public bool   IntegrityMonitoring      { get; set; }
    }
}
