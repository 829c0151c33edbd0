/*
 * Removes a logon hours rule chosen by name and site, by id, or by an object passed down the
 * pipeline. The model exposes these as three separate parameter sets over the inherited fields.
 * The process clears the uninstall flag and then hands the removal to RemoveListObjProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.LogonHoursProc
{
    public class RemoveLogonHoursProcModel : ListObjInputModel<LogonHours>
    {
        [Parameter(ParameterSetName = RASConstants.Name, Mandatory = true, Position = 0)]
        [ValidateLength, RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        [Parameter(ParameterSetName = RASConstants.Name, Mandatory = false, Position = 1)]
        [ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return this.m_SiteId; }
            set { this.m_SiteId = value; }
        }

        [Parameter(ParameterSetName = RASConstants.Id, Mandatory = true, Position = 0)]
        [ValidateRange, RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        /// <summary>
        /// Only this set accepts pipeline input, so piping a rule selects it directly without a
        /// lookup by name or id.
        /// </summary>
        [Parameter(ParameterSetName = RASConstants.InputObject, Mandatory = true, ValueFromPipeline = true,
            Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new LogonHours InputObject
        {
            // The explicit cast throws InvalidCastException if m_InputObject holds an object of
            // another type.
            get { return (LogonHours)this.m_InputObject; }
            set { this.m_InputObject = value; }
        }

        /// <summary>
        /// Name is chosen when the bound arguments do not settle which set applies.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return RASConstants.Name;
        }
    }

    [SignalRCommand("Remove", "LogonHours", typeof(RemoveLogonHoursProc), typeof(RemoveLogonHoursProcModel), APIVersion.v5)]
    public class RemoveLogonHoursProc : RemoveListObjProc<RemoveLogonHoursProcModel, LogonHours>
    {
        public RemoveLogonHoursProc(Context context) : base(context, RASObject.LogonHours)
        { }

        protected override object BeginProcess()
        {
            // m_Uninstall is forced to false on every call, before the base removal runs.
            this.InputModel.m_Uninstall = false;
            return base.BeginProcess();
        }
    }
}
