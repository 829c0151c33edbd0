/*
 * Duplicates a published item, chosen by id or passed in on the pipeline, and can place the copy
 * under a chosen parent and after a chosen sibling. The process resolves the source item. When
 * neither placement value is given, it uses the source's own parent, then returns whatever the
 * helper's duplicate call yields.
 */
using Parameter = System.Management.Automation.ParameterAttribute;

using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.PublishingProc
{
    public class CopyPubItemProcModel : Core.Process.BaseInputModel
    {
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Core.OutputModels.PubItem InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Id;
        }
        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint ParentId { get; set; } = uint.MaxValue;
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint PreviousId { get; set; } = uint.MaxValue;
    }

    [SignalRCommand("Copy", "PubItem", typeof(CopyPubItemProc), typeof(CopyPubItemProcModel), APIVersion.v5)]
    public sealed class CopyPubItemProc : Core.Process.BaseProcess<CopyPubItemProcModel>
    {
        private readonly Core.Process.PubProcessHelper PubProcessHelper;

        public CopyPubItemProc(Core.Context context) : base(context)
        {
            PubProcessHelper = new Core.Process.PubProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            Core.OutputModels.PubItem variableToDuplicate;
            switch (InputModel.ParameterSetName)
            {
                case ParameterSet.Id:
                    // Looked up unlocked, with type Any, in the session's current site.
                    variableToDuplicate = PubProcessHelper.GetPubObjByID(InputModel.Id, Core.RASPubObject.Any, CurrentSession.GetCurrentSiteId(), false, false);
                    break;
                case ParameterSet.InputObject:
                    // The pipeline object is used as given and is not fetched again.
                    variableToDuplicate = InputModel.InputObject;
                    break;
                default:
                    throw new Core.Exceptions.RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidArgument, Core.ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            if (variableToDuplicate != null)
            {
                uint id = variableToDuplicate.Id;
                // Only when both markers are unset is the parent defaulted; for example, a source
                // in folder 12 with no options gives ParentId 12 and PreviousId uint.MaxValue. If
                // only PreviousId is given, ParentId stays uint.MaxValue.
                if (InputModel.PreviousId == uint.MaxValue && InputModel.ParentId == uint.MaxValue)
                {
                    InputModel.ParentId = variableToDuplicate.ParentId;
                }
                return PubProcessHelper.DuplicatePubObj(id, InputModel.ParentId, InputModel.PreviousId);
            }
            else
            {
                // The message reports InputModel.Id, the id-set value, whichever parameter set was
                // used.
                throw new Core.Exceptions.RASOperationExceptionWithParams(Core.Exceptions.ErrorCode.AdminEngine_ObjectNotFound, Core.ResourceName.IDS_PUBLISHED_ITEM_FOR_ID, new object[] { InputModel.Id });
            }
        }
    }
}
