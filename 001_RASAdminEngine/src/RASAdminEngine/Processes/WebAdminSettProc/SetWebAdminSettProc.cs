/*
 * Applies changes to the web administration service settings. SetWebAdminSettingsProc checks the
 * caller and loads the current WebAdminSettings from the IWebAdminConfiguration service.
 * SetWebAdminSettProcModel.UpdateObject then overwrites only the fields the caller supplied, and
 * the whole object is written back. A supplied certificate file is first copied into the working
 * directory. The resulting certificate path and password are then test-loaded, so a bad pair
 * throws before anything is saved.
 */
using System;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;
using RASAdminEngine.Core.Process;
using System.IO;
using ErrorCode = RASAdminEngine.Core.Exceptions.ErrorCode;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;

namespace RASAdminEngine.Processes.WebAdminSettProc
{
    /// <summary>
    /// Each property is a partial update: null, or empty for strings, keeps the stored value as
    /// UpdateObject applies them. CertificatePassword is the exception: only null keeps the stored
    /// value, and an empty string is applied.
    /// </summary>
    public class SetWebAdminSettProcModel : BaseInputModel<WebAdminSettings>
    {
        /// <summary>
        /// Copies the file into the current working directory under its own base name with a .pfx
        /// extension. It adds (1), (2) and so on until a free name is found, then returns the new
        /// full path. Example: certs\web.cer, with web.pfx and web(1).pfx already present, becomes
        /// web(2).pfx in the working directory.
        /// </summary>
        private static string CopyFileInModuleDir(string sourceFile)
        {
            int suffix = 0;
            string simpleFileName = Path.GetFileNameWithoutExtension(sourceFile);
            var moduleDir = Directory.GetCurrentDirectory();
            string certFileDest = moduleDir + "\\" + simpleFileName + ".pfx";
            // Probing first keeps File.Copy, which is called without overwrite, from failing on a
            // name that is already taken.
            while (File.Exists(certFileDest))
            {
                certFileDest = moduleDir + "\\" + simpleFileName + "(" + ++suffix + ").pfx";
            }
            File.Copy(sourceFile, certFileDest);
            return certFileDest;
        }

        #region Cmdlet Parameters Definition
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string AllowedHosts { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateURL]
        public string HttpsUrl { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        [RASOptions(HiddenInREST = true)]
        [FilePath(".pfx")]
        public string CertificateFile { get; set; }

        /// <summary>
        /// Up to 255 characters; an empty string passes this check and is still encrypted and
        /// stored, because UpdateObject tests only for null.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ValidateLength(0, 255)]
        public string CertificatePassword { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? EnableWebConsole { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string WebConsoleBasePath { get; set; }

        /// <summary>
        /// Unlike the other numeric settings here, the polling interval has an explicit lower bound
        /// of 1.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public uint? WebConsolePollingInterval { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? EnableREST { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateServer]
        public string RASLicensingServer { get; set; }

        /// <summary>
        /// Any non-null array, even an empty one, replaces the whole secondary server list.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] RASSecondaryServers { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? SessionExpire { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? SessionDisconnectDelay { get; set; }

        [Parameter(Mandatory = false)]
        public WebAdminLogLevel? DefaultLogLevel { get; set; }

       [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? GlobalWindow { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? GlobalAutoReplenishment { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? GlobalPermitLimit { get; set; }

        [Parameter(Mandatory = false)]
        public QueueProcessingOrder? GlobalQueueProcessingOrder { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? GlobalQueueLimit { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? LoginWindow { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? LoginAutoReplenishment { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? LoginPermitLimit { get; set; }

        [Parameter(Mandatory = false)]
        public QueueProcessingOrder? LoginQueueProcessingOrder { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? LoginQueueLimit { get; set; }



        #endregion

        #region IModelObject implementation
        /// <summary>
        /// Returns false for a null model and true otherwise; a rejected certificate throws
        /// instead. The certificate path and password are assigned before ValidateCertificate, so
        /// the check sees new values combined with stored ones.
        /// </summary>
        public override bool UpdateObject(WebAdminSettings model)
        {
            if (model == null)
                return false;

            if (!String.IsNullOrEmpty(AllowedHosts)) model.AllowedHosts = AllowedHosts;

            //Endpoint
            if (!String.IsNullOrEmpty(HttpsUrl)) model.Kestrel.EndPoints.HttpsDefaultCert.Url = HttpsUrl;
            // The stored path is the copy's path returned by CopyFileInModuleDir, not the path the
            // caller gave.
            if (!String.IsNullOrEmpty(CertificateFile)) model.Kestrel.EndPoints.HttpsDefaultCert.Certificate.Path = CopyFileInModuleDir(CertificateFile);
            // The password is stored only through EncryptPassword; the validation below reads it
            // back from EncryptedPassword.
            if (CertificatePassword != null) model.Kestrel.EndPoints.HttpsDefaultCert.Certificate.EncryptPassword(CertificatePassword);
            // Runs on every update, even with no certificate input, and checks the pair now in the
            // model: a new password alone is tested against the stored certificate path.
            ValidateCertificate(model.Kestrel.EndPoints.HttpsDefaultCert.Certificate.Path, model.Kestrel.EndPoints.HttpsDefaultCert.Certificate.EncryptedPassword);

            //WebAdminService
            //  WebConsole
            model.WebAdminService.WebConsole.Enable = EnableWebConsole ?? model.WebAdminService.WebConsole.Enable;
            // The restart warning is logged only when the new BasePath differs ignoring case; the
            // value is assigned either way.
            if (!String.IsNullOrEmpty(WebConsoleBasePath))
            {
                if (!model.WebAdminService.WebConsole.BasePath.Equals(WebConsoleBasePath, StringComparison.CurrentCultureIgnoreCase))
                {
                    Log("The RAS Web Administration Server Service needs to be manually restarted for the BasePath change to be effective.", LogLevel.Warning);
                }
                model.WebAdminService.WebConsole.BasePath = WebConsoleBasePath;
            }
            // The ?? fallback keeps the stored value when the parameter is null, here and for the
            // other nullable scalars below.
            model.WebAdminService.WebConsole.PollingInterval = WebConsolePollingInterval ?? model.WebAdminService.WebConsole.PollingInterval;
            //  REST
            model.WebAdminService.REST.Enable = EnableREST ?? model.WebAdminService.REST.Enable;

            //  RASServer
            if (!String.IsNullOrEmpty(RASLicensingServer)) model.WebAdminService.RASServer.LicenseServer = RASLicensingServer;
            if (RASSecondaryServers != null) model.WebAdminService.RASServer.SecondaryServers = RASSecondaryServers.ToList();

            //  Session
            model.WebAdminService.Session.Expire = SessionExpire ?? model.WebAdminService.Session.Expire;
            model.WebAdminService.Session.DisconnectDelay = SessionDisconnectDelay ?? model.WebAdminService.Session.DisconnectDelay;

            // Logging
            if (DefaultLogLevel != null) 
            {
                // The nullable enum's ToString gives the member name, which becomes the "Default"
                // entry of the WebAdmin log level map.
                model.Logging.WebAdmin.LogLevel["Default"] = DefaultLogLevel.ToString();
            }

            // Rate limits
            model.RateLimits.Global.Window = GlobalWindow ?? model.RateLimits.Global.Window;
            model.RateLimits.Global.AutoReplenishment = GlobalAutoReplenishment ?? model.RateLimits.Global.AutoReplenishment;
            // PermitLimit and QueueLimit are int in the settings but uint in the parameters. The
            // stored value is therefore cast to uint for the fallback, and the result is cast back
            // to int; a stored 10 with no parameter stays 10.
            model.RateLimits.Global.PermitLimit = (int)(GlobalPermitLimit ?? (uint)model.RateLimits.Global.PermitLimit);
            model.RateLimits.Global.QueueProcessingOrder = GlobalQueueProcessingOrder ?? model.RateLimits.Global.QueueProcessingOrder;
            model.RateLimits.Global.QueueLimit = (int)(GlobalQueueLimit ?? (uint)model.RateLimits.Global.QueueLimit);

            // The Login parameters map onto the Logon section and follow the same rules as the
            // Global ones.
            model.RateLimits.Logon.Window = LoginWindow ?? model.RateLimits.Logon.Window;
            model.RateLimits.Logon.AutoReplenishment = LoginAutoReplenishment ?? model.RateLimits.Logon.AutoReplenishment;
            model.RateLimits.Logon.PermitLimit = (int)(LoginPermitLimit ?? (uint)model.RateLimits.Logon.PermitLimit);
            model.RateLimits.Logon.QueueProcessingOrder = LoginQueueProcessingOrder ?? model.RateLimits.Logon.QueueProcessingOrder;
            model.RateLimits.Logon.QueueLimit = (int)(LoginQueueLimit ?? (uint)model.RateLimits.Logon.QueueLimit);

            return true;
        }
        /// <summary>
        /// The stored encrypted password is passed through DecryptCertificatePassword, and the
        /// result goes to the load test; a null or empty result skips the test.
        /// </summary>
        private void ValidateCertificate(string certificatePath, string encryptedPassword)
        {
            ValidateCertificateAndPassword(certificatePath, DecryptCertificatePassword(encryptedPassword));
        }
        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise Sett_Dec is called with a pointer
        /// slot. Only when it returns true with a non-zero pointer is the pointer read as a UTF-16
        /// string and then released with Sett_FreeMem; in every other case null is returned.
        /// </summary>
        private string DecryptCertificatePassword(string encPass)
        {
            if (String.IsNullOrEmpty(encPass))
                return encPass;

            IntPtr pOutData = IntPtr.Zero;
            String outData = null;
            if (NativeMethods.Sett_Dec(encPass, ref pOutData, false) && pOutData != IntPtr.Zero)
            {
                outData = Marshal.PtrToStringUni(pOutData);
                NativeMethods.Sett_FreeMem(pOutData);
            }
            return outData;
        }
        internal void ValidateCertificateAndPassword(string certificatePath, string password)
        {
            // Without both a path and a password no certificate is loaded, so a certificate stored
            // without a password is never checked here.
            if (String.IsNullOrEmpty(certificatePath) || String.IsNullOrEmpty(password))
                return;

            try
            {
                // Loading the file with the password is the whole test; the certificate object is
                // disposed at once and nothing is kept.
                using (new X509Certificate2(certificatePath, password, X509KeyStorageFlags.DefaultKeySet))
                { }

            }
            catch (System.Security.Cryptography.CryptographicException cEx)
            {
                //Error code of 86 in low word of HResult means the password is invalid
                if ((cEx.HResult & 0xFFFF) == 86)
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_CERT_PASSWORD);
                }
                else
                {
                    // Any other load error reports the caller's certificate file name and the
                    // exception message.
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_FAILED_TO_IMPORT_CERTIFICATE, Path.GetFileName(CertificateFile), cEx.Message);
                }
            }
        }
        #endregion

        #region ErrorRecordCategory
        /// <summary>
        /// Adds nothing to the base validation.
        /// </summary>
        public override bool ValidateInputModel()
        {
            return base.ValidateInputModel();
        }
        #endregion
    }

    [SignalRCommand("Set", "WebAdminSettings", typeof(SetWebAdminSettingsProc), typeof(SetWebAdminSettProcModel), APIVersion.v5)]
    public class SetWebAdminSettingsProc : BaseProcess<SetWebAdminSettProcModel>
    {
        private readonly PermProcessHelper PermProcessHelper;
        public SetWebAdminSettingsProc(IContext context) : base(context)
        {
            // Sets AllowLocalAuthentication, which pairs with the local-session check at the start
            // of BeginProcess.
            this.AllowLocalAuthentication = true;
            this.PermProcessHelper = new PermProcessHelper(this.CurrentSession);
        }

        #region IProcess implementation       
        protected override Object BeginProcess()
        {
            // A locally authenticated session skips the permission lookup. Any other session must
            // hold exactly PermissionType.RootAdmin, which is compared by equality rather than
            // tested as a flag.
            if (!this.CurrentSession.GetIsLocalAuthenticated())
            {
                var permList = PermProcessHelper.GetCurrentAdminPermissions();
                if (permList.Permissions != PermissionType.RootAdmin)
                {
                    throw new RASOperationException(ErrorCode.AdminEngine_PermissionDenied, ResourceName.IDS_INSUFFICIENT_PERMISSION);
                }
            }

            // Without the configuration service nothing can be read or written, so this fails
            // before the model is touched.
            var webAdminMgr = ProcessEngine.GetService<IWebAdminConfiguration>();
            if (webAdminMgr == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_GET_WEB_ADMIN);

            // The settings are read, modified and written back: the full object is loaded, patched
            // in place by UpdateObject and saved whole, so untouched fields keep their stored
            // values. An exception from UpdateObject, such as a rejected certificate, means
            // SetSettings never runs.
            var webAdminSett = webAdminMgr.GetSettings(true);
            this.InputModel.UpdateObject(webAdminSett);
            webAdminMgr.SetSettings(webAdminSett);

            // Nothing is returned on success.
            return null;
        }
        #endregion IProcess implementation
    }
}
