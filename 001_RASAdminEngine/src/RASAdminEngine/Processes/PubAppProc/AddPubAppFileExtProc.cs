/*
 * Handles the Add-PubAppFileExt command, which adds one file extension to a published RDS
 * application. The model carries the Extension parameter and the lock flag from
 * SetPubItemExtensionProcModel. SubProcess gets the stored item, rejects an extension that is
 * already listed, and appends the new one. It then hands off to the base SubProcess, which checks
 * the item type, applies the input model and saves the item.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Linq;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// ProcModel for Add-PubAppFileExt
    /// </summary>
    public class AddPubAppFileExtProcModel : SetPubItemExtensionProcModel { }


    /// <summary>
    /// Add-PubAppFileExt process class
    /// </summary>
    [SignalRCommand("Add", "PubAppFileExt", typeof(AddPubAppFileExtProc), typeof(AddPubAppFileExtProcModel),
        APIVersion.v5)]
    public class AddPubAppFileExtProc : BaseSetPubItemExtensionProc<AddPubAppFileExtProcModel>
    {
        #region Constructor/Destructor

        /// <summary> 
        /// Constructor of the process class
        /// </summary> 
        /// <param name="context">
        /// The context of the process.
        /// </param>
        public AddPubAppFileExtProc(Context context) : base(context) { }

        #endregion

        /// <summary>
        /// Sub Process
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <param name="APLock">Condition of PubApp lock</param>
        protected override void SubProcess(PubItem model, bool APLock)
        {
            // A null item means the lookup found nothing usable, so the call stops before any cast
            // or change.
            if (model == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                                                ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            var pubRDSApp = (PubRDSApp)model;
            // The duplicate check ignores case under the current culture, so adding ".TXT" fails
            // when ".txt" is already listed. The error names the extension given as input.
            if (pubRDSApp.FileExtensions.Where(x => x.Extension.Equals(InputModel.Extension, System.StringComparison.CurrentCultureIgnoreCase)).Any())
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ResourceExists,
                                                          ResourceName.IDS_EXTENSION_ALREADY_IN_LIST, InputModel.Extension);
            }


            // The new entry is built from the extension text alone; every other setting keeps the
            // PubFileExtSettings defaults.
            var newExt = new PubFileExtSettings(InputModel.Extension);
            pubRDSApp.FileExtensions.Add(newExt);

            // This runs after the append so the saved item includes the new extension. The base
            // call rejects anything other than an RDS app, applies the model and persists the item
            // under APLock.
            base.SubProcess(model, APLock);
        }
    }
}
