/*
 * Edits a site's name and its HTTP host attack protection setting. The site is picked by name, id
 * or piped object. UpdateObject copies the given values onto the loaded site for the shared
 * set-list-object process.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.SiteProc
{
    public class SetSiteProcModel : ListObjInputModel<Site>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewName")]
        public string Name { get => this.m_Name; set => this.m_Name = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => this.m_Id; set => this.m_Id = value; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new Site InputObject { get => (Site)m_InputObject; set => m_InputObject = value; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableHttpHostAttackProtection { get; set; }

        public override bool UpdateObject(Site model)
        {
            if (model == null)
                return false;

            // A null or empty NewName keeps the current name, so this path cannot rename a site to
            // empty.
            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;

            // An omitted value (null) keeps the existing setting; true or false overwrites it.
            model.EnableHttpHostAttackProtection = EnableHttpHostAttackProtection.GetValueOrDefault(model.EnableHttpHostAttackProtection);
            return true;
        }
    }

    [SignalRCommand("Set", "Site", typeof(SetSiteProc), typeof(SetSiteProcModel), APIVersion.v5)]
    public class SetSiteProc : SetListObjProc<SetSiteProcModel, Site>
    {
        public SetSiteProc(Context context)
            : base(context, RASObject.Site)
        {
        }
    }
}
