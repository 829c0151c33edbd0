/*
 * Input model for commands that change an existing theme. It selects the theme either by Name,
 * optionally narrowed by SiteId, or by Id. Each property reads and writes the inherited backing
 * field of the list-object model, and the default parameter set is "Id".
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class BaseSetThemeProcModel : ListObjInputModel<Theme>
    {
        /// <summary>
        /// Name is one of the object selectors, and AlternativeNameFor ties it to the NewName
        /// parameter of derived commands. Name and Id both sit at position 0, but each belongs to
        /// its own parameter set.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewName")]
        public string Name { get => m_Name; set => m_Name = value; }
        [Parameter(Position = 1, ParameterSetName = "Name", Mandatory = false)]
        [ValidateRange]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }
        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }
}
