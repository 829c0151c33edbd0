/*
 * A predefined-image variant that adds nothing beyond the base image fields except its table
 * description.
 */
namespace RASAdminEngine.Core.OutputModels.AVD.AVDVMImages
{
    public class AVDPredefinedImage : AVDVMImageGenericObj
    {
        public AVDPredefinedImage() : base()
        {
        }

        internal override string GetObjectTableDesc()
        {
            return "AVD Predefined Image";
        }
    }
}
