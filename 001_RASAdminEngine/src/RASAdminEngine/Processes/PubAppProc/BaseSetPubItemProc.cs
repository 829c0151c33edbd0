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
    public abstract class BaseSetPubItemProcModel : BasePubItemUpdateProcModel
    {
        #region Constructor

        /// <summary> 
        /// Constructor of the model class
        /// </summary> 
        public BaseSetPubItemProcModel()
        {
            bLock = true;
        }

        #endregion
    }

    /// <summary>
    /// Base process class for set applications. 
    /// </summary>
    /// <typeparam name="TInputModel">InputModel type,
    ///  which should derive from <see cref="BaseSetPubItemProcModel"/></typeparam>
    public abstract class BaseSetPubItemProc<TInputModel> : BasePubItemUpdateProc<TInputModel>
        where TInputModel : BaseSetPubItemProcModel
    {
        #region Constructor

        /// <summary>
        /// Passes true to the base, as the other Set processes do; the Get processes pass false.
        /// </summary>
        public BaseSetPubItemProc(Context context) : base(context, true) { }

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
            // The item is changed in memory first and then written by SetPubObj. Swapping these
            // two calls would save the unmodified item.
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }
}
