/*
 * Exports the current settings to a .dat2 file by passing the path and a timeout in milliseconds
 * to the shared CommonProcessHelper, and returns the helper's result.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class InvokeExportSettProcModel : BaseInputModel
    {
        private string _filePath;

        [Parameter(Mandatory = true, Position = 0)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        [Core.Attributes.FilePath(".dat2")]
        public string FilePath 
        { 
            get => _filePath; 
            // A null value is ignored and leaves the earlier path in place. Otherwise environment
            // variables are expanded, so "%TEMP%\s.dat2" becomes a full path under the temp
            // folder.
            set 
            { 
                if(value != null)
                    _filePath = Environment.ExpandEnvironmentVariables(value);
            } 
        }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(300, 86400)]
        public uint TimeoutInSecs { get; set; } = 600;
    }

    [SignalRCommand("Invoke", "ExportSett", typeof(InvokeExportSettProc), typeof(InvokeExportSettProcModel), APIVersion.v5)]
    public class InvokeExportSettProc : BaseProcess<InvokeExportSettProcModel>
    {
        private readonly CommonProcessHelper CommonProcessHelper;

        public InvokeExportSettProc(Core.Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            CurrentSession.Log($"Exporting Settings...", LogLevel.Verbose);
            // Seconds become milliseconds here: the default 600 becomes 600000, and the maximum
            // 86400 becomes 86400000, which fits in a uint.
            return CommonProcessHelper.ExportSettings(InputModel.FilePath, InputModel.TimeoutInSecs*1000);
        }
    }
}
