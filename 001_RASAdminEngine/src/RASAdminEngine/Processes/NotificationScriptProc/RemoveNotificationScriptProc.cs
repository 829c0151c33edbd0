/*
 * Removes notification scripts. RemoveNotificationScriptProcModel selects the script in one of
 * three sets: Name with an optional SiteId, a mandatory Id (the default), or a NotificationScript
 * taken from the pipeline. RemoveNotificationScriptProc clears the model's m_Uninstall flag and
 * then defers to the inherited list-object removal logic for the NotificationScript kind. It is
 * registered only for v5.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.NotificationScriptProc
{
    public class RemoveNotificationScriptProcModel : ListObjInputModel<NotificationScript>
    {
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Name)]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public string Name {get => m_Name; set => m_Name = value; }

        /// <summary>
        /// At position 1 even though Name has no position, so a lone bare argument binds here
        /// rather than to Name.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name, Position = 1)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId {get => m_SiteId; set => m_SiteId = value;}

        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Id)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id {get => m_Id; set => m_Id = value; }

        /// <summary>
        /// The typed getter casts the shared m_InputObject field. A stored object of another type
        /// makes the getter throw InvalidCastException.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = ParameterSet.InputObject)]
        [ValidateNotNull]
        [RASOptions(ObjectSelector = true)]
        public new NotificationScript InputObject { get => (NotificationScript)m_InputObject; set => m_InputObject = value; }

        /// <see cref="BaseInputModel.DefaultParameterSetName"/>
        public override string DefaultParameterSetName()
        {
            // A call that binds no selector falls into the Id set and then fails for the missing
            // Id.
            return ParameterSet.Id;
        }
    }

    [SignalRCommand(SignalRCommandAttribute.COMMAND_REMOVE, SignalRCommandAttribute.COMMAND_NOTIFICATIONSCRIPT, typeof(RemoveNotificationScriptProc), typeof(RemoveNotificationScriptProcModel), APIVersion.v5)]
    public class RemoveNotificationScriptProc : RemoveListObjProc<RemoveNotificationScriptProcModel, NotificationScript>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public RemoveNotificationScriptProc(Context context) : base(context, RASObject.NotificationScript)
        {
        }

        /// <see cref="RemoveListObjProc.BeginProcess"/>
        protected override object BeginProcess()
        {            
            // Forces the inherited uninstall flag off on every run, whatever the model held. It is
            // set before the base runs so the flag is already false when the removal logic starts.
            InputModel.m_Uninstall = false;

            return base.BeginProcess();
        }

    }
}
