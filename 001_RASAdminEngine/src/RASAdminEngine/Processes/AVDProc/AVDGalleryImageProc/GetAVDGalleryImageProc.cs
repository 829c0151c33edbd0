/*
 * Implements the "Get AVDGalleryImage" command for API v5: callers give a provider id, gallery
 * name, resource group and location, and receive that gallery's image list. Parameter binding
 * fills the input model. The process's constructor creates a gallery helper from the current
 * session. BeginProcess passes the four values unchanged to that helper and returns its result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Process.AVDProcessHelpers;
using RASAdminEngine.Processes.VirtualGenericProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDGalleryImageProc
{
    public class GetAVDGalleryImageProcModel : AVDVMImageGeneriObjProcInputModel<AVDGalleryImage>
    {
        /// <summary>
        /// ProviderId is unsigned, so a negative value fails parameter binding before the process
        /// runs.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public uint ProviderId { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string ResourceGroup { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string Location { get; set; }

        /// <summary>
        /// Passes LatestVersion as the image request type to the generic image input model base.
        /// </summary>
        public GetAVDGalleryImageProcModel()
            : base(VMImageRequestType.LatestVersion)
        {
        }
    }

    /// <summary>
    /// This process returns a list of available AVD gallery images under provider Id, AVD gallery name, resource group and location.
    /// </summary>
    [SignalRCommand("Get", "AVDGalleryImage", typeof(GetAVDGalleryImageProc), typeof(GetAVDGalleryImageProcModel), APIVersion.v5)]
    public class GetAVDGalleryImageProc : BaseProcess<GetAVDGalleryImageProcModel>
    {
        protected AVDGalleryProcessHelper AVDGalleryProcessHelper { get; set; }

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">RAS server context</param>
        public GetAVDGalleryImageProc(IContext context) : base(context)
        {
            // This runs after the base constructor, so CurrentSession must already be set by then.
            AVDGalleryProcessHelper = new AVDGalleryProcessHelper(CurrentSession);
        }

        #endregion Constructors

        protected override object BeginProcess()
        {
            // The helper's result is returned as the command output as-is; all four inputs are
            // mandatory, so none are null-checked here.
            return AVDGalleryProcessHelper.GetAVDGalleryImageList(InputModel.ProviderId, InputModel.Name, InputModel.ResourceGroup, InputModel.Location);
        }
    }
}
