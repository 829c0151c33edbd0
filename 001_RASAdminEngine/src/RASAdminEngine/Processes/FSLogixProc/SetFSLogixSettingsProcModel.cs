/*
 * Input model that changes FSLogix installation settings: install type, online URL, network drive
 * path, an uploaded installer zip and the Replicate flag. UpdateObject merges only the given
 * values into the settings object. When a path is given, it uploads the zip through the session
 * and records its name and MD5 hash. It then checks the resulting install type against the value
 * that type needs, and logs a warning instead of failing when that value is missing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.UserProfile;
using System.Management.Automation;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.IO;
using System;

namespace RASAdminEngine.Processes.FSLogixProc
{
    public class SetFSLogixSettingsProcModel : BaseInputModel<FSLogixFeaturesSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;

        [Parameter(Mandatory = false)]
        public InstallType? InstallType { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateURL]
        public string InstallOnlineURL { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateUNCPath]
        public string NetworkDrivePath { get; set; }

        [Parameter(Mandatory = false)]
        [FilePath(".zip")]
        public string InstallerFilePath { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Replicate { get; set; }

        /// <summary>
        /// Hashes the whole file with MD5 and formats the result as uppercase hex without
        /// separators. For example, bytes 0x0A 0xFF become "0A-FF" from BitConverter and then
        /// "0AFF". A 16-byte hash gives 32 characters.
        /// </summary>
        private static string CalculateMD5(string filename)
        {
            using ( var md5 = MD5.Create() )
            {
                using ( var stream = File.OpenRead(filename) )
                {
                    var hash = md5.ComputeHash(stream);
                    return BitConverter.ToString(hash).Replace("-", "").ToUpperInvariant();
                }
            }
        }

        public override bool UpdateObject(FSLogixFeaturesSettings model)
        {
            if (model == null)
                return false;

            // Nullable inputs left unset keep the stored value. For the strings below, an empty
            // value cannot clear a stored one.
            model.InstallType = InstallType ?? model.InstallType;
            
            if ( ! String.IsNullOrEmpty(InstallOnlineURL) )
                model.InstallOnlineURL = InstallOnlineURL;

            if ( ! String.IsNullOrEmpty(NetworkDrivePath) )
                model.NetworkDrivePath = NetworkDrivePath;

            var session = ParentProcess.GetSession();
            
            if ( ! String.IsNullOrEmpty(InstallerFilePath) )
            {
                // The full path is stored first; a failed upload throws before the name is
                // shortened below.
                model.InstallerFileName = InstallerFilePath;
            
                var fileName = Path.GetFileName(InstallerFilePath);
                var dirName = Path.GetDirectoryName(InstallerFilePath);
                var destPath = @"%telriVoAppData%\FSLogix\";
                var destFile = "";
                // The session fills destFile through ref, and it appears in the error message if
                // the upload fails.
                var res = session.UploadFiles(fileName, dirName, destPath, ref destFile);
                
                if ( ! session.IsSuccess(res) )
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_UPLOAD_FILE, InstallerFilePath, destFile);
                
                // After a successful upload, only the bare file name is kept, replacing the full
                // local path set above. The hash is computed from the local copy.
                model.InstallerFileName = fileName;
                model.InstallerFileHash = CalculateMD5(InstallerFilePath);
            }
            
            model.Replicate = Replicate ?? model.Replicate;
            
            // Checks the merged model, not just this call's input, so a URL stored by an earlier
            // call satisfies Online. Warnings never stop the change from being returned as
            // applied.
            switch (model.InstallType)
            {
                case Core.OutputModels.UserProfile.InstallType.Online:
                    if (String.IsNullOrEmpty(model.InstallOnlineURL))
                        session.Log("InstallType value: Online; OnlineVersionType value: Custom - FSLogix Custom URL is not specified.", LogLevel.Warning);
                    break;
                case Core.OutputModels.UserProfile.InstallType.NetworkDrive:
                    if (String.IsNullOrEmpty(model.NetworkDrivePath))
                        session.Log("InstallType value: NetworkDrive - FSLogix NetworkDrivePath is not specified.", LogLevel.Warning);
                    break;
                case Core.OutputModels.UserProfile.InstallType.UploadInstall:
                    if (String.IsNullOrEmpty(model.InstallerFileName) || String.IsNullOrEmpty(model.InstallerFileHash))
                        session.Log("InstallType value: UploadInstall - FSLogix Zip is not uploaded.", LogLevel.Warning);
                    break;
            }

            return true;
        }
    }
}
