/*
 * Public view of a gallery image. Image and Publisher read and write the inherited m_Image and
 * m_Publisher, which the base Serialize fills. Version and AzureId are plain properties that the
 * base Serialize never sets, so they must be assigned separately.
 */
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDGalleryImage : AVDGalleryImageInternal
    {
        [FormatTableView(1, 30)]
        public string Image { get { return m_Image; } set { m_Image = value; } }
        [FormatTableView(2, 12)]
        public string Version { get; set; }
        [FormatTableView(3, 12)]
        public string Publisher { get { return m_Publisher; } set { m_Publisher = value; } }
        [FormatTableView(0, 12)]
        public string AzureId { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "AVD Gallery Image";
        }
    }
}
