/*
 * Init-only record of a gallery image's resource group, location, gallery, image name, ID and
 * version name.
 */
namespace VDIBackend.Azure.Models;

/// <summary>
/// Gallery image information.
/// </summary>
public class ImageInfo
{
    public string ResourceGroup { get; init; }

    public string Location { get; init; }

    public string GalleryName { get; init; }

    public string ImageName { get; init; }

    public string ID { get; init; }

    public string VersionName { get; init; }
}
