/*
 * Exports the current settings to a caller-given file path and returns the result of
 * CommonProcessHelper.ExportSettings as the command output. The model requires a non-empty
 * FilePath. The helper is built from the current session in the constructor, and BeginProcess only
 * logs a verbose message before delegating.
 */
using System;
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASCmdsProc
{
    public class InvokeExportSettProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        [HiddenInREST]
        public string FilePath { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            // Throws InvalidOperation for a null or empty path, alongside the attribute check.
            if (String.IsNullOrEmpty(FilePath)) throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            return true;
        }
    }

    public class InvokeExportSettProc : BaseProcess<InvokeExportSettProcModel>
    {
        CommonProcessHelper CommonProcessHelper;

        public InvokeExportSettProc(Context context)
            : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            CurrentSession.Log("Exporting Settings...", LogLevel.Verbose);
            // No check of the path is made here; any error handling is left to ExportSettings.
            return CommonProcessHelper.ExportSettings(InputModel.FilePath);
        }
    }
}
