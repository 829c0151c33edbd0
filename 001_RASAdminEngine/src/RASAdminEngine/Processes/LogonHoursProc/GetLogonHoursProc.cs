/*
 * Get command for logon hours rules. The model maps Name, SiteId and Id onto the base class's
 * backing fields, and the process takes its whole lookup from GetListObjProc bound to
 * RASObject.LogonHours. One parameter set selects by name and site, the other by id, and both are
 * optional.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.LogonHoursProc
{
    public class GetLogonHoursProcModel : ListObjInputModel<LogonHours>
    {
        [Parameter(Position = 0, ParameterSetName = RASConstants.Name, Mandatory = false)]
        [ValidateLength, RASOptions(ObjectSelector = true)]
        public string Name
        {
            // The m_ fields belong to ListObjInputModel, so the generic list-object process sees
            // whatever the caller bound here.
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        [Parameter(Position = 1, ParameterSetName = RASConstants.Name, Mandatory = false)]
        [ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return this.m_SiteId; }
            set { this.m_SiteId = value; }
        }

        [Parameter(Position = 0, ParameterSetName = RASConstants.Id, Mandatory = false)]
        [ValidateRange, RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        /// <summary>
        /// Name is the default set, so a call that binds no selector at all is treated as a name
        /// query with no name.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return RASConstants.Name;
        }
    }

    [SignalRCommand("Get", "LogonHours", typeof(GetLogonHoursProc), typeof(GetLogonHoursProcModel), APIVersion.v5)]
    public class GetLogonHoursProc : GetListObjProc<GetLogonHoursProcModel, LogonHours>
    {
        public GetLogonHoursProc(Core.Interfaces.IContext context) : base(context, RASObject.LogonHours)
        {
        }
    }
}
