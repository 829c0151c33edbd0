/*
 * Creates a logon hours rule. The model copies Name, Enabled, Description and Order onto the new
 * object. The process works out Order from the existing rules before handing off to
 * NewListObjProc, so a new rule is placed after those already present.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.LogonHoursProc
{
    public class NewLogonHoursProcModel : ListObjInputModel<LogonHours>
    {
        /// <summary>
        /// m_Install is false for every rule created through this model.
        /// </summary>
        public NewLogonHoursProcModel() : base() { this.m_Install = false; }

        [Parameter(Mandatory = true, Position = 0)]
        [ValidateLength]
        public string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return this.m_SiteId; }
            set { this.m_SiteId = value; }
        }
        /// <summary>
        /// Defaults to true, so a new rule is enabled unless the caller passes false.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// Internal and hidden in REST, so callers cannot supply it; BeginProcess sets it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange, RASOptions(HiddenInREST = true)]
        internal uint Order { get; set; }

        /// <summary>
        /// Overwrites all four fields without null checks, which suits a freshly created object.
        /// </summary>
        public override bool UpdateObject(LogonHours model)
        {
            if (model == null)
                return false;

            model.Name = this.Name;
            model.Enabled = Enabled;
            model.Description = this.Description;
            model.Order = this.Order;
            return true;
        }
    }

    [SignalRCommand("New", "LogonHours", typeof(NewLogonHoursProc), typeof(NewLogonHoursProcModel), APIVersion.v5)]
    public class NewLogonHoursProc : NewListObjProc<NewLogonHoursProcModel, LogonHours>
    {
        public NewLogonHoursProc(Context context) : base(context, RASObject.LogonHours)
        { }

        protected override object BeginProcess()
        {
            // Loads the current logon hours list, with 0 given as the site argument.
            var computerAssignmentRules = ListsProcessHelper.GetListOfListObj(RASObject.LogonHours, 0).Cast<LogonHours>();
            // The count of existing rules becomes the new rule's Order: with three rules present,
            // Order is 3. It is set before base.BeginProcess so the value is already on InputModel
            // when the base process runs.
            this.InputModel.Order = (uint)computerAssignmentRules.Count();
            return base.BeginProcess();
        }
    }
}
