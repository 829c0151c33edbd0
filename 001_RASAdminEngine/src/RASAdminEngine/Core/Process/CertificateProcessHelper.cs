/*
 * Wraps certificate operations on the remote settings session. Each method calls one session
 * method, which reports a status code (or a bool) and fills error text and results through ref
 * parameters. On failure it throws an exception carrying that code and text; on success it logs a
 * verbose message and returns a model built from the XML the session filled. The import and
 * generate paths all end by reading the new certificate back through GetCertObjByID, so callers
 * get what the session stored. A PFX import first converts the file to a temporary PEM file and
 * deletes it afterwards, whether or not the import throws.
 */
using System;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;
using CertificateProc = RASAdminEngine.Processes.CertificateProc;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Security;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// Certificate helper built on ListsProcessHelper; every call goes through the session passed
    /// to the constructor, exposed as CurrentSession.
    /// </summary>
    public class CertificateProcessHelper : ListsProcessHelper
    {
        public CertificateProcessHelper(IRemoteSettings session) : base(session)
        {
        }

        /// <summary>
        /// Lists a site's certificates: the session fills an XML document, and GetListOfRASObjs
        /// turns it into base objects. The count in the log line is the length of that list.
        /// </summary>
        internal List<RASBaseObj> GetListOfCertObj(UInt32 siteId)
        {
            var certDoc = new XmlDocument();
            string outError = "";

            // siteId is passed by value here but by ref to GetListOfRASObjs, so the site id that
            // conversion sees starts as the caller's value.
            uint status = CurrentSession.GetListOfCertObj(siteId, ref certDoc, ref outError);

            if (!CurrentSession.IsSuccess(status))
                throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_RETRIEVE_LIST_OF_CERTIFICATES, outError);

            var listRASObjs = GetListOfRASObjs(RASObject.Certificate, certDoc, ref siteId, ref outError);

            CurrentSession.Log("Successfully retrieved " + listRASObjs.Count + " Certificate Objects", LogLevel.Verbose);

            return listRASObjs;
        }

        internal Certificate GetCertObjByName(string name, UInt32 siteId, bool bLock = false)
        {
            var certDoc = new XmlDocument();
            string outError = "";
            UInt32 id = 0;

            // siteId and id go by ref, so after the call they hold the values the session reports
            // for the found certificate, and serialization uses those values.
            uint status = CurrentSession.GetCertObjByName(name, ref siteId, bLock, ref id, ref certDoc, ref outError);

            if (!CurrentSession.IsSuccess(status))
                throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_RETRIEVE_CERTIFICATE, outError);

            // A success status with an empty document means no certificate has that name, so this
            // is reported as not found rather than as a failed call.
            if (!certDoc.HasChildNodes)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_CERTIFICATE_WITH_NAME_WAS_NOT_FOUND, name);

            var certificate = new Certificate();
            // With true, the certificate is filled from certDoc and the ids. SetCertObj passes
            // false and then sends the resulting document, so this flag picks the direction.
            if (!certificate.SerializeObject(CurrentSession, true, ref certDoc, ref id, ref siteId, ref bLock, ref outError))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, outError);

            CurrentSession.Log("Successfully retrieved Certificate with Name: " + name, LogLevel.Verbose);

            // A locked read is recorded in the session's locked-object list, so the session can
            // track objects this caller holds a lock on.
            if (bLock)
                CurrentSession.AddLockedBaseObj(certificate);

            return certificate;
        }

        internal Certificate GetCertObjByID(UInt32 id, bool bLock = false)
        {
            // If InitialiseOrGetCachedObj returns an object, it is handed back at once, with no
            // session call and no lock registration in this method.
            var certificate = (Certificate)InitialiseOrGetCachedObj(bLock, RASObject.Certificate, id);
            if (certificate != null)
                return certificate;

            var certDoc = new XmlDocument();
            string outError = "";

            uint status = CurrentSession.GetCertObjByID(id, bLock, ref certDoc, ref outError);

            if (!CurrentSession.IsSuccess(status))
                throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_RETRIEVE_CERTIFICATE, outError);

            if (!certDoc.HasChildNodes)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_CERTIFICATE_WITH_ID_WAS_NOT_FOUND, id);

            certificate = new Certificate();
            // The by-ID session call returns no site id, so it starts at 0 and is passed by ref
            // for serialization to use or fill.
            UInt32 siteId = 0;

            if (!certificate.SerializeObject(CurrentSession, true, ref certDoc, ref id, ref siteId, ref bLock, ref outError))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, outError);

            CurrentSession.Log("Successfully retrieved Certificate with ID: " + id, LogLevel.Verbose);

            if (bLock)
                CurrentSession.AddLockedBaseObj(certificate);

            return certificate;
        }

        /// <summary>
        /// Writes the PEM output into a RASAdmin folder under the user's temp path, reusing the PFX
        /// file's name. For example, C:\certs\site.pfx becomes &lt;temp&gt;RASAdmin\site.pfx.
        /// CreateDirectory does nothing if the folder already exists. The session sets the two ref
        /// flags to say whether a private key and a certificate were found.
        /// </summary>
        internal String ConvertPfxToPem(String pfxFile, SecureString pfxPassword, ref bool bContainsKey, ref bool bContainsCert)
        {
            String pemDir = Path.GetTempPath() + "RASAdmin";
            Directory.CreateDirectory(pemDir);
            String pemFile = pemDir + "\\" + Path.GetFileName(pfxFile);

            String password = "";

            // A null or empty SecureString leaves the password as an empty string; only a
            // non-empty one is copied out to a plain string.
            if (pfxPassword != null && pfxPassword.Length != 0)
                password = ProcessHelpers.SecureStringToString(pfxPassword);

            string outError = "";

            // Any conversion failure is reported as an invalid argument, carrying the session's
            // error text.
            if (!CurrentSession.ConvertPfxToPem(pfxFile, password.ToString(CultureInfo.CurrentCulture), pemFile, ref bContainsKey, ref bContainsCert, ref outError))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PFX_FILE, outError);

            return pemFile;
        }

        internal Certificate ImportPfx(String name, UInt32 siteId, String description, String pfxFile, SecureString pfxPassword, UInt32 usage, bool enabled)
        {
            // Checked up front so a missing file gives a not-found error instead of a conversion
            // error.
            if (!File.Exists(pfxFile))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_PFX_FILE_DOES_NOT_EXIST, pfxFile);

            // Both flags start true; the conversion call sets them to what the PFX actually holds.
            bool bContainsKey = true;
            bool bContainsCert = true;

            String pemFile = ConvertPfxToPem(pfxFile, pfxPassword, ref bContainsKey, ref bContainsCert);

            // The single PEM file serves as both the key file and the certificate file. An empty
            // string stands for a part the PFX did not contain, and ImportCertificate passes that
            // on to validation.
            String privateKeyFile = bContainsKey ? pemFile : "";
            String certificateFile = bContainsCert ? pemFile : "";

            Certificate importedCert;
            // The finally block deletes the temporary PEM file even when the import throws, so the
            // plain-text output does not stay in the temp folder.
            try
            {
                importedCert = ImportCertificate(name, siteId, description, privateKeyFile, certificateFile, usage, enabled);
            }
            finally
            {
                if (File.Exists(pemFile))
                    File.Delete(pemFile);
            }

            return importedCert;
        }

        internal Certificate ImportCertificate(String name, UInt32 siteId, String description, String privateKeyFilePath, String certificateKeyFilePath, UInt32 usage, bool enabled)
        {
            string outError = "";

            UInt32 id = 0;
            // Validates the certificate and key files before import; a failure here stops the
            // import and reports an SSL error with the session's text.
            if (!CurrentSession.ValidSSLFiles(certificateKeyFilePath, privateKeyFilePath, ref outError))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_SSL_ERROR, outError);

            uint status = CurrentSession.ImportCertificate(name, ref siteId, description, privateKeyFilePath, certificateKeyFilePath, usage, enabled, ref id, ref outError);

            if (!CurrentSession.IsSuccess(status))
            {
                // A duplicate is reported with its own message, filled with whatever id the
                // session returned. All other failures report the name and the error text.
                if (status == (uint)ErrorCode.RemoteSett_AlreadyThere)
                    throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_CERTIFICATE_WITH_ID_ALREADY_EXISTS, id);
                else
                    throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_IMPORT_CERTIFICATE, name, outError);
            }

            CurrentSession.Log("Successfully imported Certificate with Name: " + name, LogLevel.Verbose);

            // Reads back the stored certificate without a lock, so the returned object reflects
            // what the session saved.
            return GetCertObjByID(id);
        }

        internal Certificate GenerateSelfSignedCert(String name, UInt32 siteId, String description, UInt32 usage, bool enabled, UInt32 keySize, String countryCode, UInt32 expireInMonths, String fullStateOrProvince, String city, String organisation, String organisationUnit, String email, String commonName, String alternateNames)
        {
            string outError = "";
            UInt32 id = 0;

            // The session creates the self-signed certificate from these subject fields, key size
            // and expiry in months, and returns its id by ref. siteId is also passed by ref.
            uint status = CurrentSession.GenerateSelfSignedCert(name, ref siteId, description, usage, enabled, keySize, countryCode, expireInMonths, fullStateOrProvince, city, organisation, organisationUnit, email, commonName, alternateNames, ref id, ref outError);

            if (!CurrentSession.IsSuccess(status))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_GENERATE_SELF_SIGNED_CERTIFICATE, name, outError);
            }

            CurrentSession.Log("Successfully Generated Self-Signed Certificate with Name: " + name, LogLevel.Verbose);

            return GetCertObjByID(id);
        }

        internal Certificate GenerateRequestCert(String name, UInt32 siteId, String description, UInt32 usage, bool enabled, UInt32 keySize, String countryCode, String fullStateOrProvince, String city, String organisation, String organisationUnit, String email, String commonName, String alternateNames, String requestFile)
        {
            string outError = "";
            UInt32 id = 0;

            // Same flow as the self-signed path, but with no expiry and with a requestFile path
            // handed to the session.
            uint status = CurrentSession.GenerateRequestCert(name, ref siteId, description, usage, enabled, keySize, countryCode, fullStateOrProvince, city, organisation, organisationUnit, email, commonName, alternateNames, requestFile, ref id, ref outError);

            if (!CurrentSession.IsSuccess(status))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_GENERATE_REQUEST_CERTIFICATE, outError);
            }

            CurrentSession.Log("Successfully Generated Request Certificate with Name: " + name, LogLevel.Verbose);

            return GetCertObjByID(id);
        }

        internal Certificate GenerateLetsEncryptCert(String name, UInt32 siteId, String description, UInt32 usage, bool enabled, UInt32 keySize, String countryCode, String fullStateOrProvince, String city, String organisation, String organisationUnit, String email, String commonName, String alternateNames)
        {
            string outError = "";
            UInt32 id = 0;

            // Runs the Let's Encrypt generation call with the same subject fields, then reads the
            // result back by id.
            uint status = CurrentSession.GenerateLetsEncryptCert(name, ref siteId, description, usage, enabled, keySize, countryCode, fullStateOrProvince, city, organisation, organisationUnit, email, commonName, alternateNames, ref id, ref outError);

            if (!CurrentSession.IsSuccess(status))
            {
                throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_GENERATE_REQUEST_CERTIFICATE, name, outError);
            }

            CurrentSession.Log("Successfully Generated Request Certificate with Name: " + name, LogLevel.Verbose);

            return GetCertObjByID(id);
        }

        /// <summary>
        /// Writes a changed certificate back through the session, together with the public key and
        /// intermediate file paths.
        /// </summary>
        internal void SetCertObj(Certificate certificate, String publicKeyFile, String intermediateFile, bool apLock)
        {
            // With apLock set, nothing is written: the certificate is only added to the session's
            // locked-object list.
            if (apLock)
            {
                CurrentSession.AddLockedBaseObj(certificate);
                return;
            }

            var xmlDoc = new XmlDocument();
            UInt32 objectId = 0;
            UInt32 siteId = 0;
            bool bLocked = false;
            string outError = "";

            // Serializing with false fills xmlDoc and sets objectId from the certificate, so the
            // session update targets that id.
            if (!certificate.SerializeObject(CurrentSession, false, ref xmlDoc, ref objectId, ref siteId, ref bLocked, ref outError))
                throw new RASSerializationException(ResourceName.IDS_ERROR_MESSAGE, outError);

            string certName = certificate.GetObjectName();

            uint status = CurrentSession.SetCertObj(objectId, certName, xmlDoc, publicKeyFile, intermediateFile, ref outError);

            if (!CurrentSession.IsSuccess(status))
                throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_UPDATE_CERTIFICATE, outError);

            CurrentSession.Log("Successfully updated Certificate - " + certName, LogLevel.Verbose);
        }


        internal void RemoveCertObj(Certificate certificate)
        {
            string outWarning = "";

            // outWarning holds warning text on success and the error detail on failure; both
            // branches use it.
            uint status = CurrentSession.RemoveCertObj(certificate.Id, ref outWarning);

            if (CurrentSession.IsSuccess(status))
            {
                // A non-empty warning does not fail the removal; it is only logged at warning
                // level.
                if (!string.IsNullOrEmpty(outWarning))
                    CurrentSession.Log(outWarning, LogLevel.Warning);

                CurrentSession.Log("Successfully removed " + certificate.GetObjectTableDesc() + " - " + certificate.Name, LogLevel.Verbose);
            }
            else
            {
                throw new RASOperationExceptionWithParams((ErrorCode)status, ResourceName.IDS_FAILED_TO_REMOVE, certificate.GetObjectTableDesc(), outWarning);
            }
        }

        internal void InvokeCertCmd(uint id, CertificateProc.AcmeCommand cmd, CertificateProc.AcmeRevokeReason reason)
        {

            String outError = "";

            // The command and revoke reason enums are passed as their underlying uint values.
            uint status = CurrentSession.InvokeCertCmd(id, (uint)cmd, (uint)reason, ref outError);

            if (!CurrentSession.IsSuccess(status))
                throw new RASSerializationException((ErrorCode)status, ResourceName.IDS_ERROR_MESSAGE, outError);

            CurrentSession.Log("Successfully invoked command " + cmd.ToString() + " to certificate with Id: " + id, LogLevel.Verbose);
        }

        internal string GetLetsEncryptEULA()
        {

            String outEULA = "";
            String outError = "";

            // The session returns the Let's Encrypt EULA text through outEULA, which is returned
            // unchanged on success.
            uint status = CurrentSession.GetLetsEncryptEULA(ref outEULA, ref outError);

            if (!CurrentSession.IsSuccess(status))
                throw new RASSerializationException((ErrorCode)status, ResourceName.IDS_ERROR_MESSAGE, outError);

            CurrentSession.Log("Successfully retrieved Let's Encrypt EULA.", LogLevel.Verbose);

            
            return outEULA;
        }
    }
}
