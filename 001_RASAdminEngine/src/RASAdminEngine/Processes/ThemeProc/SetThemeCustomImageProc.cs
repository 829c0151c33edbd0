/*
 * Set-ThemeCustomImage command: both the custom-image Id and NewName are mandatory, and the rename
 * is carried out by ThemeProcessHelper on the current session.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class SetThemeCustomImageProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }
        /// <summary>
        /// ValidateLength applies the length check to the new name before the process runs.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength]
        public string NewName { get; set; }
    }

    [SignalRCommand("Set", "ThemeCustomImage", typeof(SetThemeCustomImageProc), typeof(SetThemeCustomImageProcModel), APIVersion.v5)]
    public class SetThemeCustomImageProc : BaseProcess<SetThemeCustomImageProcModel>
    {
        private readonly ThemeProcessHelper ThemeProcessHelper;

        public SetThemeCustomImageProc(Context context)
            : base(context)
        {
            ThemeProcessHelper = new ThemeProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Id and NewName are passed to the helper unchanged. The process returns null, so
            // success yields no output object.
            ThemeProcessHelper.RenameThemeCustomImageName(InputModel.Id, InputModel.NewName);
            return null;
        }
    }
}
