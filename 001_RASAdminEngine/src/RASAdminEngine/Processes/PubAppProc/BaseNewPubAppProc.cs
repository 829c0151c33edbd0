using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// Base model for new publishing application classes
    /// </summary>
    public abstract class BaseNewPubAppProcModel : BasePubItemNewProcModel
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
        public WindowType WinType { get; set; } = WindowType.Normal;

        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter StartOnLogon { get; set; }

        /// <summary>
        /// Validates the input model.
        /// </summary>
        /// <returns>Returns the result of the base validation.</returns>
        public override bool ValidateInputModel()
        {
            // Exactly two shapes pass this check. A packaged app needs both Package and
            // PackagedApp, with no Target and no StartIn. A classic app needs Target, with neither
            // Package nor PackagedApp, and StartIn is optional. For example, Package alone, or
            // Target together with Package, both throw.
            if ((string.IsNullOrEmpty(Package) || string.IsNullOrEmpty(PackagedApp) ||
                 !string.IsNullOrEmpty(Target) || !string.IsNullOrEmpty(StartIn)) &&
                ((!string.IsNullOrEmpty(Package) || !string.IsNullOrEmpty(PackagedApp)) ||
                 string.IsNullOrEmpty(Target)))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_UNABLE_TO_CREATE_PUBAPP);
            return base.ValidateInputModel();
        }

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

            // The base update runs first. When it returns false, none of the application fields
            // below are written and false is passed back.
            var result = base.UpdateObject(model);

            if (result)
            {
                var pubApp = (PubApp)model;
                // An unspecified switch converts to false.
                pubApp.StartOnLogon = (bool)StartOnLogon;
                pubApp.WinType = WinType;
                pubApp.Target = Target;
                pubApp.StartIn = StartIn;
                pubApp.Parameters = Parameters;

                pubApp.Package = Package;
                pubApp.PackagedApp = PackagedApp;
                // Package details are resolved through the session only for packaged apps. A
                // Target-based app skips this call.
                if (!string.IsNullOrEmpty(pubApp.Package) || !string.IsNullOrEmpty(pubApp.PackagedApp))
                {
                    pubApp.UpdateAppPackage(ParentProcess.GetSession());
                }

                // When no icon is supplied, one is extracted from Target at index 0. Both icon IDs
                // are written only when CreateIcon succeeds; otherwise the item keeps its current
                // IconId and HDIconId.
                if (string.IsNullOrEmpty(Icon))
                {
                    uint iconId = 0;
                    uint hdIconId = 0;

                    var pubProcessHelper = new PubProcessHelper(ParentProcess.GetSession());

                    if (pubProcessHelper.CreateIcon(Target, 0, ref iconId, ref hdIconId, false))
                    {
                        model.IconId = iconId;
                        model.HDIconId = hdIconId;
                    }
                }
            }

            return result;
        }

    }
}
