/*
 * Get-Theme command and the lookup base shared by other theme readers. GetThemeProcModel selects
 * themes by Name with an optional SiteId, or by Id, and every selector is optional here. Its
 * default set is "Name". BaseGetThemeProc binds GetListObjProc to RASObject.Theme for any model
 * derived from GetThemeProcModel, and GetThemeProc uses that binding unchanged.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class GetThemeProcModel : ListObjInputModel<Theme>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }
        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    /// <summary>
    /// The generic parameter lets commands such as GetThemeImageProc reuse the Theme lookup with an
    /// extended model. The constraint guarantees the Name, SiteId and Id selectors exist.
    /// </summary>
    public class BaseGetThemeProc<T> : GetListObjProc<T, Theme>
        where T : GetThemeProcModel
    {
        public BaseGetThemeProc(IContext context)
            : base(context, RASObject.Theme)
        {
        }
    }

    /// <summary>
    /// Adds nothing to the base class; its result is whatever GetListObjProc returns for the
    /// selectors given.
    /// </summary>
    [SignalRCommand("Get", "Theme", typeof(GetThemeProc), typeof(GetThemeProcModel), APIVersion.v5)]
    public class GetThemeProc : BaseGetThemeProc<GetThemeProcModel>
    {
        public GetThemeProc(IContext context)
            :base(context)
        {
        }
    }
}
