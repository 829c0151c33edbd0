/*
 * Removal input model that defaults to the Id parameter set, plus a base remove process whose
 * per-item hook deletes each fetched item after checking that its type matches the one requested.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.PublishingProc
{
    public class PubItemRemoveProcModel : BasePubItemUpdateProcModel
    {
        public override string DefaultParameterSetName()
        {
            return ParameterSet.Id;
        }
    }

    public abstract class BasePubItemRemoveProc : BasePubItemUpdateProc<PubItemRemoveProcModel>
    {
        /// <summary>
        /// Passes false as the second base constructor argument.
        /// </summary>
        protected BasePubItemRemoveProc(Core.Context context) : base(context, false) { }

        protected override void SubProcess(Core.OutputModels.PubItem model, bool APLock)
        {
            // A null item is treated as an internal parameter failure, not as "not found".
            if (model == null)
                throw new RASOperationException(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Any matches every type; a mismatch throws ObjectNotFound naming the requested type,
            // and that item is not deleted.
            if (InputModel.PubType == Core.RASPubObject.Any ||
                (model.Type == InputModel.PubType))
            {
                PubProcessHelper.DelPubObj(model);
            }
            else
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_ObjectNotFound,
                    ResourceName.IDS_FAILED_TO_RETRIEVE_PUBLISHED_ITEM,
                    new object[] { InputModel.PubType.ToString() });
            }
        }
    }
}
