/*
 * Implements the "Get AVDGallery" command for API v5, which returns the galleries for one provider
 * id. The process's constructor creates a gallery helper from the current session. BeginProcess
 * passes the bound ProviderId to that helper and returns its list unchanged.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Process.AVDProcessHelpers;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDGalleryProc
{
    public class GetAVDGalleryProcModel : BaseInputModel<AVDGallery>
    {
        /// <summary>
        /// The value is mandatory and unsigned, so a missing or negative id stops the command at
        /// binding.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public uint ProviderId { get; set; }

        public GetAVDGalleryProcModel()
        {
        }
    }

    /// <summary>
    /// This process returns a list of available AVD galleries on the AVD server with input provider Id if applicable.
    /// </summary>
    [SignalRCommand("Get", "AVDGallery", typeof(GetAVDGalleryProc), typeof(GetAVDGalleryProcModel), APIVersion.v5)]
    public class GetAVDGalleryProc : BaseProcess<GetAVDGalleryProcModel>
    {
        protected AVDGalleryProcessHelper AVDGalleryProcessHelper { get; set; }

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context">RAS server context</param>
        public GetAVDGalleryProc(IContext context) : base(context)
        {
            // The helper keeps the session given here, and BeginProcess later reuses it.
            AVDGalleryProcessHelper = new AVDGalleryProcessHelper(CurrentSession);
        }

        #endregion Constructors

        protected override object BeginProcess()
        {
            // No filtering is done here; the caller gets exactly what the helper returns.
            return AVDGalleryProcessHelper.GetAVDGalleryList(InputModel.ProviderId);
        }
    }
}
