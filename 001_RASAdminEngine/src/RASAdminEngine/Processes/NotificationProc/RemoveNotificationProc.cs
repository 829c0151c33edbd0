/*
 * Removes notifications. RemoveNotificationProcModel picks the target either by a mandatory Id,
 * which is the default set, or by a Notification object that can arrive through the pipeline. The
 * model clears the inherited m_Uninstall flag in its constructor. The removal itself is the
 * inherited list-object logic, run for the Notification object kind, and the same process is
 * registered under three command names across v4 and v5.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.NotificationProc
{
    public class RemoveNotificationProcModel : ListObjInputModel<Notification>
    {
        public RemoveNotificationProcModel() 
        {
            // m_Uninstall starts false for every instance, before any parameter binding.
            m_Uninstall = false;
        }

        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set=> m_Id = value; }

        /// <summary>
        /// Hides the base InputObject with a typed version. The getter casts the shared
        /// m_InputObject field to Notification, so a value of another type stored there makes the
        /// getter throw InvalidCastException.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public new Notification InputObject { get => (Notification)m_InputObject; set=> m_InputObject = value; }

        /// <see cref="BaseInputModel.DefaultParameterSetName"/>
        public override string DefaultParameterSetName()
        {
            // Id is the fallback set, so a call that binds neither Id nor InputObject is treated
            // as the Id form, which requires Id.
            return ParameterSet.Id;
        }
    }

    [SignalRCommand(SignalRCommandAttribute.COMMAND_REMOVE, SignalRCommandAttribute.COMMAND_NOTIFICATIONEVENT, typeof(RemoveNotificationProc), typeof(RemoveNotificationProcModel), APIVersion.v4)]
    [SignalRCommand(SignalRCommandAttribute.COMMAND_REMOVE, SignalRCommandAttribute.COMMAND_NOTIFICATIONRESOURCE, typeof(RemoveNotificationProc), typeof(RemoveNotificationProcModel), APIVersion.v4)]
    [SignalRCommand(SignalRCommandAttribute.COMMAND_REMOVE, SignalRCommandAttribute.COMMAND_NOTIFICATION, typeof(RemoveNotificationProc), typeof(RemoveNotificationProcModel), APIVersion.v5)]
    public class RemoveNotificationProc : RemoveListObjProc<RemoveNotificationProcModel, Notification>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public RemoveNotificationProc(Context context) : base(context, RASObject.Notification)
        {
        }
    }
}
