/*
 * An image record with no properties; it declares only a parameterless constructor.
 */
namespace VDIBackend.AWSEC2.Models
{
    public class ImageInfo
    {
        public ImageInfo() { }
    }
}
