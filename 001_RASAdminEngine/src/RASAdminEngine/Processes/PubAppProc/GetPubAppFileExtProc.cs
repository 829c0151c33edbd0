/*
 * Handles the Get-PubAppFileExt command, which returns the file extensions of published RDS
 * applications. PreProcess limits the lookup to RDS apps, the base process runs the lookup, and
 * SubProcess records the matched app's extension list in a field that BeginProcess returns.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// Proc Model for Get-PubAppFileExt
    /// </summary>
    public class GetPubAppFileExtProcModel : BasePubItemUpdateProcModel { }

    /// <summary>
    /// Get-PubAppFileExt process class
    /// </summary>
    [SignalRCommand("Get", "PubAppFileExt", typeof(GetPubAppFileExtProc), typeof(GetPubAppFileExtProcModel),
        APIVersion.v5)]
    public class GetPubAppFileExtProc : BasePubItemGetUpdateProc<GetPubAppFileExtProcModel>
    {
        /// <summary>
        /// The result handed back by BeginProcess; SubProcess replaces it with the app's own list.
        /// </summary>
        private List<PubFileExtSettings> fileExtensions;

        #region Constructor / Destructor

        /// <summary> 
        /// Constructor of the process class
        /// </summary> 
        /// <param name="context">
        /// The context of the process.
        /// </param>
        public GetPubAppFileExtProc(Context context) : base(context, false)
        {
            // Starting with an empty list means the command returns an empty result, not null,
            // when no app is processed.
            fileExtensions = new List<PubFileExtSettings>();
        }

        #endregion

        protected override void PreProcess() { InputModel.PubType = RASPubObject.RDSApp; }

        protected override object BeginProcess()
        {
            base.BeginProcess();
            // The field is read only after the base lookup finishes, so it holds whatever
            // SubProcess stored.
            return fileExtensions;
        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            var rdsApp = (PubRDSApp)model;
            if (rdsApp != null)
            {
                // The app's list itself is stored, so when several apps are processed the last one
                // wins.
                fileExtensions = rdsApp.FileExtensions;
            }
        }
    }
}
