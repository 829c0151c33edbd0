using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Provider;
using System.Collections.Generic;
using System.IO;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class InvokeImportProviderRemotePCStaticProcModel : BaseSetProviderRemotePCStaticProcModel
    {
        #region Private data members

        private string _filePath;

        #endregion
        #region Public members

        /// <summary>
        /// Path to file with remote PCs
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [FilePath(".csv")]
        public string FilePath
        {
            get => _filePath;
            set
            {
                // A null assignment is ignored and the previous path is kept; a value such as
                // %USERPROFILE%\pcs.csv is stored with the variable replaced by its value.
                if (value != null)
                    _filePath = System.Environment.ExpandEnvironmentVariables(value);
            }
        }

        #endregion
        #region Private methods
        private bool CheckIfRemotePCListContains(List<RemotePCStatic> remotePCs, string remotePCName)
        {
            foreach (var remotePC in remotePCs)
            {
                // Current-culture, case-insensitive comparison, so PC01 and pc01 count as the same
                // PC; names added earlier in the same import are also matched, since the list
                // grows as lines are read.
                if (remotePC.Name.Equals(remotePCName, System.StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        #endregion

        #region Override methods 

        public override bool UpdateObject(Core.OutputModels.Provider.Provider model)
        {
            // A null model returns false before the file is touched.
            if (model == null) return false;

            RemotePCStaticProvider remotePCStaticProvider = GetProviderObject(model);
            string fileContent = File.ReadAllText(FilePath);
            // Splitting on \n alone leaves a trailing \r on lines from CRLF files; the Trim below
            // removes it before the comma split.
            string[] remotePCsLine = fileContent.Split('\n');

            foreach (string remotePcLine in remotePCsLine)
            {
                if (string.IsNullOrWhiteSpace(remotePcLine))
                {
                    continue;
                }
                else
                {
                    string[] remotePcLineArr = remotePcLine.Trim().Split(',');
                    // Fields beyond the second are ignored, and each field keeps any spaces that
                    // follow a comma, because only the whole line is trimmed.
                    string rPCName = remotePcLineArr[0];
                    string MACAddress = remotePcLineArr[1];

                    //Check if the remote PC already exists in the remote pc list
                    if (CheckIfRemotePCListContains(remotePCStaticProvider.RemotePCs, rPCName))
                        ParentProcess.GetSession().Log($"Remote PC with Name {rPCName} already exists.", Core.LogLevel.Warning);
                    else
                        remotePCStaticProvider.RemotePCs.Add(new RemotePCStatic(rPCName, MACAddress, "0.0.0.0"));
                }
            }
            // Returns true even when every line was blank or a duplicate and nothing was added.
            return true;
        }

        /// <summary>
        /// Checks that the supplied file exists.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // A null or empty path skips the existence check and falls through to the base
            // validation.
            if (!string.IsNullOrEmpty(FilePath) && !File.Exists(FilePath))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, Core.ResourceName.IDS_FILE_DOES_NOT_EXIST, FilePath);

            return base.ValidateInputModel();
        }
        #endregion
    }
}
