/*
 * Holds state shared by input models of publishing get and update commands, and the base update
 * process built on the get/update process. Derived processes set PubType, as the local application
 * commands do in PreProcess.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Publishing.PubLocalApp;

namespace RASAdminEngine.Processes.PublishingProc
{
    /// <summary>
    /// Input model for Base processes of Publishing Items' get/update 
    /// </summary>
    public abstract class BasePubItemGetUpdateProcModel : BaseInputModel<PubItem>
    {
        /// <summary>
        /// Site Id
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true, HiddenInREST = false)]
        public uint SiteId { get; set; } = 0;

        internal string m_Name;
        internal uint m_Id;
        internal PubItem m_InputObject;
        internal PubFolder PubParent { get; set; } = null;
        internal RASPubObject PubType { get; set; }

        /// <summary>
        /// Fixed sentinel value kept on every model instance.
        /// </summary>
        internal readonly uint PubAnyFolder = 0xFFFFFFFF;
        internal bool bLock { get; set; } = false;
    }

    /// <summary>
    /// Abstract class for Base processes of Publishing Items' get/update 
    /// </summary>
    public abstract class BasePubItemUpdateProc<TInputModel> : BasePubItemGetUpdateProc<TInputModel> where TInputModel: BasePubItemGetUpdateProcModel
    {
        /// <summary>
        /// bForUpdate defaults to true and is passed unchanged to the get/update base.
        /// </summary>
        public BasePubItemUpdateProc(Context context, bool bForUpdate = true)
            : base(context, bForUpdate)
        {

        }

        #region Overridden Methods

        /// <summary>
        /// Runs the base BeginProcess for its effects but discards its result, so this step always
        /// returns null.
        /// </summary>
        protected override object BeginProcess()
        {
            base.BeginProcess();
            return null;
        }

        #endregion
    }
}
