using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// Base model for Set publish item extension classes
    /// </summary>
    public class SetPubItemExtensionProcModel : BasePubItemUpdateProcModel
    {
        #region Constructor

        /// <summary> 
        /// Constructor of the model class
        /// </summary> 
        public SetPubItemExtensionProcModel()
        {
            bLock = true;
        }
        #endregion

        /// <summary>
        /// Gets or sets the extension.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string Extension { get; set; }


        public override string DefaultParameterSetName()
        {
            return "Id";
        }
        
    }

    /// <summary>
    /// Base process class for publish item extension classes.
    /// </summary>
    public abstract class BaseSetPubItemExtensionProc<T> : BasePubItemUpdateProc<T>
        where T : SetPubItemExtensionProcModel
    {
        #region Constructor

        /// <summary>
        /// Passes true to the base, as the other update processes in this folder do.
        /// </summary>
        protected BaseSetPubItemExtensionProc(Context context) : base(context, true) { }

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
            if (model == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                                                ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            // File extensions are handled only for RDS applications. Any other published type is
            // rejected before the input is applied or anything is saved.
            if (model.Type != RASPubObject.RDSApp)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                                                ResourceName.IDS_INVALID_PUB_APPLICATION_TYPE_EXTENSIONS);
            }
            // The input is applied before SetPubObj writes the item; in the reverse order, the
            // change would not be saved.
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }
}
