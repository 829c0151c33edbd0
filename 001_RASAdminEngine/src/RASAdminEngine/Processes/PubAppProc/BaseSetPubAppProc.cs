using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// Base model for publishing application set classes
    /// </summary>
    public abstract class BaseSetPubAppProcModel : BasePubConnItemSetProcModel
    {   
        /// <summary>
        /// Gets or sets the path of the application to publish.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets the working directory for the published application.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string StartIn { get; set; }

        /// <summary>
        /// Gets or sets the default command line arguments for the application on launch.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string Parameters { get; set; }

        /// <summary>
        /// Windows UWP or aka Windows Store package type
        ///</summary>
        [Parameter(Mandatory = false)]
        public string Package { get; set; }

        /// <summary>
        /// Package's App id
        ///</summary>
        [Parameter(Mandatory = false)]
        public string PackagedApp { get; set; }

        /// <summary>
        /// Gets or sets the WindowType of the application.
        /// </summary>
        [Parameter(Mandatory = false)]
        public WindowType? WinType { get; set; }

        /// <summary>
        /// Updates pub item.
        /// </summary>
        /// <param name="model">
        /// The Model.
        /// </param>
        /// <returns>true if successful. False otherwise</returns>
        /// <exception cref="RASOperationException"> item is null.</exception>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;
            var result = base.UpdateObject(model);
            if (result)
            {
                var pubApp = (PubApp)model;
                // These checks read the stored item, not the request. An app that is already
                // packaged cannot take Target or StartIn. They run before any assignment below, so
                // a rejected request changes none of these fields.
                if (!string.IsNullOrEmpty(pubApp.Package) || !string.IsNullOrEmpty(pubApp.PackagedApp))
                {
                    if (!string.IsNullOrEmpty(Target))
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument,
                                                                  ResourceName.IDS_UNABLE_MODIFY_PARAM_OF_PACKAGEDAPP, "Target");

                    if (!string.IsNullOrEmpty(StartIn))
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument,
                                                                  ResourceName.IDS_UNABLE_MODIFY_PARAM_OF_PACKAGEDAPP, "StartIn");
                }
                // Likewise, an app that already has a Target or StartIn cannot be turned into a
                // packaged app by setting Package or PackagedApp.
                if (!string.IsNullOrEmpty(pubApp.Target) || !string.IsNullOrEmpty(pubApp.StartIn))
                {
                    if (!string.IsNullOrEmpty(Package))
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument,
                                                                  ResourceName.IDS_UNABLE_MODIFY_PARAM_OF_PUBAPP, "Package");

                    if (!string.IsNullOrEmpty(PackagedApp))
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument,
                                                                  ResourceName.IDS_UNABLE_MODIFY_PARAM_OF_PUBAPP, "PackagedApp");
                }

                // Empty strings are handled differently per field. Target, Package and PackagedApp
                // ignore empty input. Parameters and StartIn accept "", which clears them. For
                // example, StartIn = "" empties the working directory, while Target = "" leaves
                // Target unchanged.
                if (WinType.HasValue) pubApp.WinType = (WindowType)WinType;
                if (!string.IsNullOrEmpty(Target)) pubApp.Target = Target;
                if (Parameters != null) pubApp.Parameters = Parameters;
                if (StartIn != null) pubApp.StartIn = StartIn;
                if (!string.IsNullOrEmpty(Package)) pubApp.Package = Package;
                if (!string.IsNullOrEmpty(PackagedApp)) pubApp.PackagedApp = PackagedApp;

                // The package is re-resolved after the assignments above, because Package or
                // PackagedApp may just have changed.
                if (!string.IsNullOrEmpty(pubApp.Package) || !string.IsNullOrEmpty(pubApp.PackagedApp))
                {
                    pubApp.UpdateAppPackage(ParentProcess.GetSession());
                }
            }
            return result;
        }
    }
}
