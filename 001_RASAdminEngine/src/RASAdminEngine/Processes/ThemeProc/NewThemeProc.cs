/*
 * New-Theme command: NewListObjProc creates a RASObject.Theme, and the model's UpdateObject fills
 * in the name, login-page path and optional description. SiteId is bound to the inherited site
 * field of the list-object model.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class NewThemeProcModel : ListObjInputModel<Theme>
    {
        public NewThemeProcModel()
        {
            m_Install = false;
        }

        [Parameter(Mandatory = true, Position = 0)]
        [ValidateLength]
        public string Name { get => m_Name; set => m_Name = value; }
        [Parameter(Mandatory = false, Position = 1)]
        [ValidateRange]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }
        /// <summary>
        /// Returns false for a null model and true otherwise. The name is always copied, while the
        /// description is copied only when one was supplied.
        /// </summary>
        public override bool UpdateObject(Theme model)
        {
            if (model == null)
                return false;

            model.Name = this.Name;
            // The login-page URL path takes the theme name unchanged; for example, Name "Sales"
            // gives the path "Sales".
            model.UserPortal.Url.LoginPageURLPath = this.Name;
            if (!string.IsNullOrEmpty(Description))
                model.Description = this.Description;

            return true;
        }
    }

    [SignalRCommand("New", "Theme", typeof(NewThemeProc), typeof(NewThemeProcModel), APIVersion.v5)]
    public class NewThemeProc : NewListObjProc<NewThemeProcModel, Theme>
    {
        public NewThemeProc(Context context)
            : base(context, RASObject.Theme)
        {
        }
    }
}
