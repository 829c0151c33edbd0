/*
 * Updates an existing certificate's name, description, usage and enabled flag and, where the
 * certificate type allows it, its key material. ValidateInputModel checks file parameters up
 * front: that they exist and that all three are not given together. UpdateObject enforces which
 * certificate types accept which files, then copies the optional scalar changes. BeginProcess
 * looks the certificate up, applies UpdateObject, converts a given PFX to a temporary PEM file
 * that takes the place of PublicKeyFile, and calls SetCertObj with the APLock. If anything fails,
 * UnlockObj is called, and the temporary PEM file is deleted in finally.
 */
using System;
using System.IO;
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.CertificateProc
{
    public class SetCertificateProcModel : BaseInputModel<Certificate>
    {
        [Parameter(ParameterSetName = ParameterSetId.NAME, Mandatory = true, Position = 0)]
        [ValidateCertStrings]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = nameof(NewName))]
        public string Name { get; set; }

        [Parameter(ParameterSetName = ParameterSetId.NAME, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = ParameterSetId.ID, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = ParameterSetId.INPUTOBJECT, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Certificate InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateCertStrings]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)] 
        [ValidateCertStrings]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public CertificateUsages? Usage { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Backing field for the path. The setter expands environment variables, so "%TEMP%\a.pem"
        /// becomes a path under the temp directory.
        /// </summary>
        String _publicKeyFile;

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(".crt", ".p12", ".pem")]
        public string PublicKeyFile
        {
            get => _publicKeyFile;
            set
            {
                // A null assignment is ignored, so the earlier value is kept rather than cleared.
                if (value != null)
                    _publicKeyFile = Environment.ExpandEnvironmentVariables(value);
            }
        }

        String _pfxFile;

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(".pfx")]
        public string PfxFile
        {
            get => _pfxFile;
            set
            {
                if (value != null)
                    _pfxFile = Environment.ExpandEnvironmentVariables(value);
            }
        }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString PfxPassword { get; set; }

        String _intermediateFile;

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(".crt", ".p12", ".pem")]
        public string IntermediateFile
        {
            get => _intermediateFile;
            set
            {
                if (value != null)
                    _intermediateFile = Environment.ExpandEnvironmentVariables(value);
            }
        }

        /// <summary>
        /// Public key and PFX files are accepted only for Request certificates, and intermediate
        /// files only for Imported ones. After those checks, NewName applies only if non-empty and
        /// Description if non-null, so an empty string clears the description. Usage and Enabled
        /// apply only when supplied.
        /// </summary>
        public override bool UpdateObject(Certificate model)
        {
            if (model == null) return false;

            // For a Request certificate this block is skipped, so PublicKeyFile or PfxFile may be
            // used.
            if (model.Type != CertificateType.Request)
            {
                if (!string.IsNullOrEmpty(PublicKeyFile))
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FILEPARAM_IS_ONLY_SUPPORTED_WITH_A_REQUEST, nameof(PublicKeyFile));
                if (!string.IsNullOrEmpty(PfxFile))
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FILEPARAM_IS_ONLY_SUPPORTED_WITH_A_REQUEST, nameof(PfxFile));
            }

            // Checked for every certificate type, independently of the block above.
            if (!string.IsNullOrEmpty(IntermediateFile) &&
                model.Type != CertificateType.Imported)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INTERMEDIATEFILE_ONLY_SUPPORTED_AN_IMPORT_CERTIFICATE);

            if (!string.IsNullOrEmpty(NewName)) model.Name = NewName;
            if (Description != null) model.Description = Description;
            // The GetValueOrDefault fallback is never reached here because the value was just
            // checked to be non-null.
            if (Usage != null) model.Usage = Usage.GetValueOrDefault(model.Usage);
            if (Enabled != null) model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
            return true;
        }

        /// <summary>
        /// Runs the file checks before the base validation.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // Rejects only when all three files are given at once; for example, PublicKeyFile plus
            // PfxFile alone passes this check.
            if (!string.IsNullOrEmpty(PublicKeyFile)
                && !string.IsNullOrEmpty(PfxFile)
                && !string.IsNullOrEmpty(IntermediateFile))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_CANNOT_SET_PUBLICKEY_INTERMEDIATE_AND_PFX_FILES_TOGETHER);

            // Existence is tested on the path after environment variable expansion.
            if (!string.IsNullOrEmpty(PublicKeyFile) && !File.Exists(PublicKeyFile))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FILE_TYPE_DOES_NOT_EXIST, nameof(PublicKeyFile), PublicKeyFile);

            if (!string.IsNullOrEmpty(PfxFile) && !File.Exists(PfxFile))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FILE_TYPE_DOES_NOT_EXIST, nameof(PfxFile), PfxFile);

            if (!string.IsNullOrEmpty(IntermediateFile) && !File.Exists(IntermediateFile))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FILE_TYPE_DOES_NOT_EXIST, nameof(IntermediateFile), IntermediateFile);

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Set", "Certificate", typeof(SetCertificateProc), typeof(SetCertificateProcModel), APIVersion.v5)]
    public class SetCertificateProc : BaseProcess<SetCertificateProcModel>
    {
        private readonly CertificateProcessHelper CertificateProcessHelper;
        public SetCertificateProc(Context context) : base(context)
        {
            CertificateProcessHelper = new CertificateProcessHelper(CurrentSession);
        }
        protected override object BeginProcess()
        {
            // Starts as null, so if the lookup itself throws, the catch blocks call UnlockObj with
            // null.
            Certificate certObj = null;
            // Stays null unless a PFX is converted. File.Exists(null) returns false, so finally
            // then deletes nothing.
            string newpublicKeyFile = null;
            try
            {
                switch (InputModel.ParameterSetName)
                {
                    case ParameterSetId.NAME:
                        certObj = CertificateProcessHelper.GetCertObjByName(InputModel.Name, InputModel.SiteId, true);
                        break;
                    case ParameterSetId.ID:
                    case ParameterSetId.INPUTOBJECT:
                    {
                        var id = InputModel?.InputObject?.Id ?? InputModel.Id;
                        certObj = CertificateProcessHelper.GetCertObjByID(id, true);
                        break;
                    }
                    default:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
                }

                // Runs before any file handling, so its certificate-type checks throw before a PFX
                // is converted.
                InputModel.UpdateObject(certObj);

                if (!string.IsNullOrEmpty(InputModel.PfxFile))
                {
                    // Passed by ref. Their values after the call are not used here.
                    var useExportable = true;
                    var usePersistKeySet = true;
                    newpublicKeyFile = CertificateProcessHelper.ConvertPfxToPem(
                        InputModel.PfxFile, 
                        InputModel.PfxPassword, 
                        ref useExportable,
                        ref usePersistKeySet);
                    // The converted PEM path replaces any PublicKeyFile the caller gave, so
                    // SetCertObj receives the converted file. A null result would be ignored by
                    // the setter.
                    InputModel.PublicKeyFile = newpublicKeyFile;
                }
                CertificateProcessHelper.SetCertObj(certObj, InputModel.PublicKeyFile, InputModel.IntermediateFile, InputModel.GetAPLock());
            }
            catch (RASException)
            {
                // RAS exceptions are rethrown unchanged after the unlock.
                CertificateProcessHelper.UnlockObj(certObj);
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped as InvalidResult, with the original kept as the
                // inner exception.
                CertificateProcessHelper.UnlockObj(certObj);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
            finally
            {
                // The temporary PEM file is removed whether the update succeeded or failed.
                if (File.Exists(newpublicKeyFile))
                    File.Delete(newpublicKeyFile);
            }
            // The Set command returns no object.
            return null;
        }
    }
}
