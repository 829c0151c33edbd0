/*
 * Exposes a get command for notification scripts. GetNotificationScriptProcModel selects by Name
 * and SiteId, both optional and positional in the default Name set, or by a mandatory Id in the Id
 * set. Each selector writes to the matching inherited field. GetNotificationScriptProc hands the
 * NotificationScript kind to the inherited list-object get logic and is registered only for v5.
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
    public class GetNotificationScriptProcModel : ListObjInputModel<NotificationScript>
    {
        /// <summary>
        /// Optional and at position 0 in the Name set, so the first bare argument is read as a
        /// name. The attributes reject null and empty strings.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name, Position = 0)]
        [ValidateLength]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name;set => m_Name = value;}

        /// <summary>
        /// Position 1, so a second bare argument after the name is read as the site id.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name, Position = 1)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set=> m_SiteId = value; }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Id, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set=> m_Id = value; }

        /// <see cref="BaseInputModel.DefaultParameterSetName"/>
        public override string DefaultParameterSetName()
        {
            // With no Id bound, calls fall into the Name set, where both selectors may be absent.
            return ParameterSet.Name;
        }
    }

    [SignalRCommand(SignalRCommandAttribute.COMMAND_GET, SignalRCommandAttribute.COMMAND_NOTIFICATIONSCRIPT, typeof(GetNotificationScriptProc), typeof(GetNotificationScriptProcModel), APIVersion.v5)]
    public class GetNotificationScriptProc : GetListObjProc<GetNotificationScriptProcModel, NotificationScript>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="context"></param>
        public GetNotificationScriptProc(IContext context) : base(context, RASObject.NotificationScript)
        {
        }
    }
}
