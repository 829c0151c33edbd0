/*
 * Remove-ThemeCustomImage command: takes a mandatory custom-image Id and asks ThemeProcessHelper,
 * built on the current session, to delete that image.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class RemoveThemeCustomImageProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }
    }

    [SignalRCommand("Remove", "ThemeCustomImage", typeof(RemoveThemeCustomImageProc), typeof(RemoveThemeCustomImageProcModel), APIVersion.v5)]
    public class RemoveThemeCustomImageProc : BaseProcess<RemoveThemeCustomImageProcModel>
    {
        private readonly ThemeProcessHelper ThemeProcessHelper;

        public RemoveThemeCustomImageProc(Context context)
            : base(context)
        {
            // The helper is tied to the session that exists when the process is constructed.
            ThemeProcessHelper = new ThemeProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            ThemeProcessHelper.DeleteThemeCustomImage(InputModel.Id);
            // Returns null, so success produces no output object; the Id is passed to the helper
            // as given.
            return null;
        }
    }
}
