/*
 * Edits an existing logon hours rule, chosen by name and site, by id, or by a piped object,
 * through the generic SetListObjProc. UpdateObject applies only the optional fields the caller
 * supplied, so the rule's other values stay as stored.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.LogonHoursProc
{
    public class SetLogonHoursProcModel : ListObjInputModel<LogonHours>
    {
        /// <summary>
        /// Name only selects the rule; a new name is given through NewName.
        /// </summary>
        [Parameter(ParameterSetName = RASConstants.Name, Mandatory = true, Position = 0)]
        [ValidateLength, RASOptions(ObjectSelector = true, AlternativeNameFor = nameof(NewName))]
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

        [Parameter(ParameterSetName = RASConstants.InputObject, Mandatory = true, ValueFromPipeline = true,
            Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new LogonHours InputObject
        {
            // The explicit cast throws if m_InputObject holds an object that is not LogonHours.
            get { return (LogonHours)this.m_InputObject; }
            set { this.m_InputObject = value; }
        }
        /// <summary>
        /// Nullable so that leaving it out can be told apart from passing false.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        public override bool UpdateObject(LogonHours model)
        {
            if (model == null)
                return false;
            // A null or empty NewName keeps the current name, so a rule cannot be given an empty
            // name.
            if (!string.IsNullOrEmpty(this.NewName))
                model.Name = this.NewName;
            // Description is tested against null only, so an empty string clears it, unlike
            // NewName.
            if (Description != null) model.Description = Description;
            // Null leaves the flag as stored; true or false overwrites it.
            if (Enabled != null) model.Enabled = (bool)Enabled;
            return true;
        }
    }
    [SignalRCommand("Set", "LogonHours", typeof(SetLogonHoursProc), typeof(SetLogonHoursProcModel), APIVersion.v5)]
    public class SetLogonHoursProc : SetListObjProc<SetLogonHoursProcModel, LogonHours>
    {
        public SetLogonHoursProc(Context context) : base(context, RASObject.LogonHours)
        { }
    }
}
