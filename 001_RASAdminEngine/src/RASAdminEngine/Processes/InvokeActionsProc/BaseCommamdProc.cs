/*
 * Shared base for the invoke-action commands. The model keeps the target's raw type number in
 * m_ObjTypeId and exposes it as an ActionObjType through m_ObjType. Derived models map their
 * public parameters onto these internal fields. Before the base pre-processing runs, the base
 * process adjusts the raw type id for two cases and fills in a default site id, so that
 * BeginProcess in the derived classes reads prepared values.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.InvokeActionsProc
{
    public class BaseInvokeActionsProcModel : BaseInputModel
    {
        /// <summary>
        /// Holds the raw type number that is passed to the helpers; m_ObjType reads and writes
        /// through this field.
        /// </summary>
        internal uint m_ObjTypeId;
        internal uint m_Id { get; set; }
        internal string m_HostId { get; set; }
        internal uint m_SiteId { get; set; }
        internal uint m_ProviderId { get; set; }
        internal CommandAction m_Action { get; set; }
        internal ActionObjType m_ObjType
        {
            get => GetCommandObjType();
            set => SetCommandObjType(value);
        }
        internal string m_AzureId { get; set; }
        internal uint m_HostPoolId { get; set; }

        internal ActionObjType GetCommandObjType()
        {
            return GetActionTypeFromUint(m_ObjTypeId);
        }

        /// <summary>
        /// Maps 90 to AVDHost and 66 to AVDTemplate. Every other number is cast directly to the
        /// enum.
        /// </summary>
        internal static ActionObjType GetActionTypeFromUint(uint objType)
        {
            if (objType == 90)
                return ActionObjType.AVDHost;
            else if (objType == 66)
                return ActionObjType.AVDTemplate;
            else
                return (ActionObjType)objType;
        }

        internal void SetCommandObjType(ActionObjType value)
        {
            m_ObjTypeId = (uint)value;
        }

        public BaseInvokeActionsProcModel(CommandAction action)
        {
            m_Action = action;
        }
    }

    public abstract class BaseInvokeCommandProc<TInvokeProcModel> : BaseProcess<TInvokeProcModel> where TInvokeProcModel : BaseInvokeActionsProcModel
    {
        protected InvokeCommandProcessHelper commandProcessHelper;

        public BaseInvokeCommandProc(IContext context) : base(context)
        {
            commandProcessHelper = new InvokeCommandProcessHelper(CurrentSession);
        }

        protected override void PreProcess()
        {
            // For a Repair on an AVD host, or a RetryLastAction on an AVD template, the raw id is
            // rewritten to 90 or 66. GetActionTypeFromUint maps those numbers back to the same
            // enum value, so m_ObjType reads the same while the helpers receive the rewritten
            // number.
            if (InputModel.m_Action == CommandAction.Repair &&
                InputModel.m_ObjType == ActionObjType.AVDHost)
                InputModel.m_ObjTypeId = 90;
            if (InputModel.m_Action == CommandAction.RetryLastAction && InputModel.m_ObjType == ActionObjType.AVDTemplate)
                InputModel.m_ObjTypeId = 66;

            // A site id of 0 means the current session's site.
            InputModel.m_SiteId = InputModel.m_SiteId > 0 ? InputModel.m_SiteId : CurrentSession.GetCurrentSiteId();
            base.PreProcess();
        }
    }

}
