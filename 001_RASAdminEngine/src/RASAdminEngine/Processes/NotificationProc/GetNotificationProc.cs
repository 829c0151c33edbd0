/*
 * Exposes a get command for notification objects. GetNotificationProcModel holds the selectors:
 * SiteId in the Name parameter set, which is the default, and a mandatory Id in the Id set.
 * GetNotificationProc passes the Notification object kind to the list-object get logic it inherits
 * and adds no steps of its own. One process and model pair answers three command names, two under
 * v4 and one under v5.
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
    public class GetNotificationProcModel : ListObjInputModel<Notification>
    {
        /// <summary>
        /// Reads and writes the inherited m_SiteId field instead of a backing field of its own, so
        /// base-class code that uses that field sees this value.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = false)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set=> m_SiteId = value; }

        /// <summary>
        /// Mandatory only in the Id set, and it binds from the first positional argument, so a bare
        /// number selects one notification by id.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set=> m_Id = value; }

        /// <see cref="BaseInputModel.DefaultParameterSetName"/>
        public override string DefaultParameterSetName()
        {
            // When no set can be picked from the bound parameters, the Name set applies, so a call
            // without Id goes through the SiteId path.
            return ParameterSet.Name;
        }
    }

    /// <summary>
    /// The v4 event and resource commands and the v5 notification command are three names for the
    /// same get process and model.
    /// </summary>
    [SignalRCommand(SignalRCommandAttribute.COMMAND_GET, SignalRCommandAttribute.COMMAND_NOTIFICATIONEVENT, typeof(GetNotificationProc), typeof(GetNotificationProcModel), APIVersion.v4)]
    [SignalRCommand(SignalRCommandAttribute.COMMAND_GET, SignalRCommandAttribute.COMMAND_NOTIFICATIONRESOURCE, typeof(GetNotificationProc), typeof(GetNotificationProcModel), APIVersion.v4)]
    [SignalRCommand(SignalRCommandAttribute.COMMAND_GET, SignalRCommandAttribute.COMMAND_NOTIFICATION, typeof(GetNotificationProc), typeof(GetNotificationProcModel), APIVersion.v5)]
    public class GetNotificationProc : GetListObjProc<GetNotificationProcModel, Notification>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public GetNotificationProc(IContext context) : base(context, RASObject.Notification)
        {
        }
    }
}
