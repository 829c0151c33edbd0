/*
 * Exports one stored certificate to a file on disk and returns the path it wrote. The certificate
 * is found by name within a site, or by numeric id taken from an input object or a plain id. Its
 * private key, public key and intermediate text are joined with newlines. The target's parent
 * directory is created when the path names one, and the file is created or truncated before
 * writing.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using System.IO;

namespace RASAdminEngine.Processes.CertificateProc
{
    [SignalRCommand ("Invoke", "ExportCertificate", typeof(InvokeRASExportCertificateProc), typeof(InvokeExportCertificateProcModel))]
    public class InvokeRASExportCertificateProc : BaseProcess<InvokeExportCertificateProcModel>
    {
        /// <summary>
        /// Built once per process from the current session and used for the single lookup in
        /// BeginProcess.
        /// </summary>
        CertificateProcessHelper CertificateProcessHelper;

        public InvokeRASExportCertificateProc(Context context) : base(context)
        {
            CertificateProcessHelper = new CertificateProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            Certificate certObj = null;
            // The parameter set picks the lookup; the "Id" and "InputObject" sets share one
            // branch.
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    certObj = CertificateProcessHelper.GetCertObjByName(
                        InputModel.Name,
                        InputModel.SiteId,
                        false);
                    break;
                case "Id":
                case "InputObject":
                    // A supplied InputObject takes precedence, so its Id is used even if a plain
                    // Id was also bound.
                    uint Id = InputModel.InputObject != null ? InputModel.InputObject.Id : InputModel.Id;

                    certObj = CertificateProcessHelper.GetCertObjByID(
                        Id,
                        false);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);

            }

            // Each part is trimmed so exactly one newline separates them, e.g. "A\n" + "B " + "C"
            // becomes "A\nB\nC".
            string fileContents = certObj.PrivateKey.Trim() + "\n"
                + certObj.PublicKey.Trim() + "\n"
                + certObj.Intermediate.Trim();

            string path = InputModel.FilePath;

            // For a bare name such as "cert.pem" this is empty, so no directory is created and the
            // file lands in the current directory.
            string directoryPath = Path.GetDirectoryName(path);
            if (!String.IsNullOrEmpty(directoryPath))
                Directory.CreateDirectory(directoryPath);

            // FileMode.Create truncates an existing file, so a re-export replaces the old
            // contents.
            using (FileStream fs = File.Open(path, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Write(fileContents);
                }
            }
            return path;
        }
    }
};
