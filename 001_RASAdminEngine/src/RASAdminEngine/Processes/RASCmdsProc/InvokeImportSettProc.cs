/*
 * Imports settings from a file into the current session through
 * CommonProcessHelper.ImportSettings. Validation rejects a null or empty FilePath, and
 * BeginProcess checks that the file exists before calling the helper. A missing file is therefore
 * reported as ObjectNotFound rather than as a helper failure. The command returns no output
 * object.
 */
using System;
using System.Management.Automation;
using System.IO;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASCmdsProc
{
    public class InvokeImportSettProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, Position = 0)]
        [RASAdminEngine.Core.Attributes.ValidateNotNullOrEmpty]
        public string FilePath { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            // A null or empty path fails with InvalidOperation; whether the file exists is checked
            // later, in BeginProcess.
            if (String.IsNullOrEmpty(FilePath)) throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            return true;
        }
    }

    public class InvokeImportSettProc : BaseProcess<InvokeImportSettProcModel>
    {
        CommonProcessHelper CommonProcessHelper;

        public InvokeImportSettProc(Context context)
            : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            CurrentSession.Log("Importing Settings...", LogLevel.Verbose);
            // File.Exists also returns false for a directory or a path the caller cannot access,
            // so those cases end in the same ObjectNotFound error.
            if (File.Exists(InputModel.FilePath)) CommonProcessHelper.ImportSettings(InputModel.FilePath);
            else
                throw new RASOperationException(InputModel.FilePath + " does not exist.", RASErrorCategory.ObjectNotFound);
            return null;
        }
    }
}
