/*
 * Defines the input models and processes for the certificate commands: get, invoke an ACME
 * command, export to a .crt file, and the models for creating certificates. Each process builds a
 * CertificateProcessHelper from the current session in its constructor. Its BeginProcess then
 * switches on the model's ParameterSetName to choose how the certificate is found: by name with a
 * site, by id, or by the id of a piped-in object. The file-path properties expand environment
 * variables as they are assigned. The NewCertificateProcModel subclasses differ only in the
 * default parameter set they return, which picks the creation mode.
 */
using System;
using System.IO;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;

#pragma warning disable CS0108

// ReSharper disable UnknownWords

namespace RASAdminEngine.Processes.CertificateProc
{
  /// <summary>
  /// Selects certificates by Name with an optional SiteId, or by Id. Every parameter is optional,
  /// so a call with no arguments falls into the default Name set and returns every certificate.
  /// </summary>
  public class GetCertificateProcModel : BaseInputModel
  {
    [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
    [ValidateLength]
    [RASOptions(ObjectSelector = true)]
    public string Name { get; set; }

    [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
    [ValidateRange]
    [RASOptions(ObjectSelector = true)]
    public uint SiteId { get; set; }

    [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
    [ValidateRange]
    [RASOptions(ObjectSelector = true)]
    public uint Id { get; set; }

    public override string DefaultParameterSetName()
    {
      return "Name";
    }
  }

  [SignalRCommand("Get", "Certificate", typeof(GetCertificateProc), typeof(GetCertificateProcModel),
    APIVersion.v5)]
  public class GetCertificateProc : BaseProcess<GetCertificateProcModel>
  {
    /// <summary>
    /// Helper bound to the session that this process was created with; all certificate lookups and
    /// commands in this class go through it.
    /// </summary>
    private readonly CertificateProcessHelper CertificateProcessHelper;

    public GetCertificateProc(IContext context) : base(context)
    {
      CertificateProcessHelper = new CertificateProcessHelper(CurrentSession);
    }

    protected override object BeginProcess()
    {
      switch (InputModel.ParameterSetName)
      {
        case "Name":
          if (InputModel.Name == null)
            // in case user does not send any name we should return all of the cert objects
            return CertificateProcessHelper.GetListOfCertObj(InputModel.SiteId);

          // SiteId is passed as given, which is 0 when the caller leaves it out, and APLock is
          // forwarded to the helper unchanged.
          return CertificateProcessHelper.GetCertObjByName(InputModel.Name, InputModel.SiteId, InputModel.APLock);
        case "Id":
          return CertificateProcessHelper.GetCertObjByID(InputModel.Id, InputModel.APLock);
        // A set name other than Name or Id is rejected as an invalid argument.
        default:
          throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
            ResourceName.IDS_BAD_PARAMETER_SET_NAME);
      }
    }
  }

  /// <summary>
  /// Command is required in every parameter set and is hidden from REST. The target certificate can
  /// be named, given by Id (the default set) or piped in as an object. RevokeReason defaults to
  /// Unspecified when not supplied.
  /// </summary>
  public class InvokeCertificateProcModel : BaseInputModel
  {
    [Parameter(Mandatory = true)]
    [RASOptions(HiddenInREST = true)]
    public AcmeCommand Command { get; set; }

    [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
    [ValidateLength]
    [RASOptions(ObjectSelector = true)]
    public string Name { get; set; }

    [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
    [ValidateRange]
    [RASOptions(ObjectSelector = true)]
    public uint SiteId { get; set; }

    [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
    [ValidateRange]
    [RASOptions(ObjectSelector = true)]
    public uint Id { get; set; }

    [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
    [RASOptions(ObjectSelector = true)]
    public Certificate InputObject { get; set; }

    [Parameter(Mandatory = false)]
    public AcmeRevokeReason RevokeReason { get; set; } = AcmeRevokeReason.Unspecified;

    public override string DefaultParameterSetName()
    {
      return "Id";
    }
  }

  [SignalRCommand("Invoke", "Certificate", typeof(InvokeCertificateProc), typeof(InvokeCertificateProcModel),
    APIVersion.v5)]
  public class InvokeCertificateProc : BaseProcess<InvokeCertificateProcModel>
  {
    private readonly CertificateProcessHelper CertificateProcessHelper;

    public InvokeCertificateProc(IContext context) : base(context)
    {
      CertificateProcessHelper = new CertificateProcessHelper(CurrentSession);
    }

    protected override object BeginProcess()
    {
      Certificate cert;

      switch (InputModel.ParameterSetName)
      {
        case "Name":
          cert = CertificateProcessHelper.GetCertObjByName(InputModel.Name, InputModel.SiteId);
          break;
        case "Id":
        case "InputObject":
          // The Id and InputObject sets share one lookup: a piped object's own Id takes
          // precedence, otherwise the Id parameter is used.
          cert = CertificateProcessHelper.GetCertObjByID(InputModel.InputObject != null ? InputModel.InputObject.Id : InputModel.Id);
          break;
        default:
          throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
            ResourceName.IDS_BAD_PARAMETER_SET_NAME);
      }

      // Only Let's Encrypt certificates accept ACME commands, and the type is checked before
      // InvokeCertCmd is called, so any other type fails without the command being sent.
      if (cert.Type != CertificateType.LetsEncrypt)
        throw new RASOperationException(ErrorCode.IntSett_FailedToInvokeCertCmd, ResourceName.IDS_CERT_TYPE_NOT_LE);

      CertificateProcessHelper.InvokeCertCmd(cert.Id, InputModel.Command, InputModel.RevokeReason);

      // The command's outcome is not returned to the caller; only a thrown exception signals
      // failure.
      return null;
    }
  }

  /// <summary>
  /// Export input: the certificate is chosen by Name (default set), Id or a piped object, and
  /// FilePath is optional, hidden from REST and limited to .crt.
  /// </summary>
  public class InvokeExportCertificateProcModel : BaseInputModel
  {
    private string _filePath;

    [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
    [ValidateLength]
    [RASOptions(ObjectSelector = true)]
    public string Name { get; set; }

    [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
    [ValidateRange]
    [RASOptions(ObjectSelector = true)]
    public uint SiteId { get; set; }

    [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
    [ValidateRange]
    [RASOptions(ObjectSelector = true)]
    public uint Id { get; set; }

    [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
    [RASOptions(ObjectSelector = true)]
    public Certificate InputObject { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateNotNullOrEmpty]
    [RASOptions(HiddenInREST = true)]
    [FilePath(".crt")]
    public string FilePath
    {
      get => _filePath;
      // Null is ignored so the previous value stays; any other value has variables such as %TEMP%
      // expanded before it is stored.
      set
      {
        if (value != null)
          _filePath = Environment.ExpandEnvironmentVariables(value);
      }
    }

    public override string DefaultParameterSetName()
    {
      return "Name";
    }

    public override bool ValidateInputModel()
    {
      // Refuses to run when FilePath names a file that already exists. An empty or missing path
      // skips the check and leaves the location to the process.
      if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ResourceExists,
          ResourceName.IDS_FILE_ALREADY_EXISTS, FilePath);
      return base.ValidateInputModel();
    }
  }

  [SignalRCommand("Invoke", "ExportCertificate", typeof(InvokeExportCertificateProc), typeof(InvokeExportCertificateProcModel),
    APIVersion.v5)]
  public class InvokeExportCertificateProc : BaseProcess<InvokeExportCertificateProcModel>
  {
    private readonly CertificateProcessHelper CertificateProcessHelper;

    public InvokeExportCertificateProc(Context context) : base(context)
    {
      CertificateProcessHelper = new CertificateProcessHelper(CurrentSession);
    }

    protected override object BeginProcess()
    {
      Certificate cert;

      switch (InputModel.ParameterSetName)
      {
        case "Name":
          cert = CertificateProcessHelper.GetCertObjByName(InputModel.Name, InputModel.SiteId);
          break;
        case "Id":
        case "InputObject":
          cert = CertificateProcessHelper.GetCertObjByID(InputModel.InputObject != null ? InputModel.InputObject.Id : InputModel.Id);
          break;
        default:
          throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
            ResourceName.IDS_BAD_PARAMETER_SET_NAME);
      }

      // The exported content is the private key, public key and intermediate chain, each trimmed
      // and joined by newlines. A null part becomes an empty string, so a missing part leaves an
      // empty line instead of throwing.
      var certContent = cert.PrivateKey?.Trim() + "\n" + cert.PublicKey?.Trim() + "\n" + cert.Intermediate?.Trim();
      var fileName = cert.Name + ".crt";
      // The path to write is resolved by RASFiles.CheckOrCreateFilePath from the user's FilePath
      // and the default name built from the certificate name.
      var filePath = RASFiles.CheckOrCreateFilePath(InputModel.FilePath, fileName);
      // The using block disposes the writer, which flushes the content and closes the file before
      // the path is returned.
      using (StreamWriter writer = new StreamWriter(File.Open(filePath, FileMode.OpenOrCreate)))
      {
        writer.Write(certContent);
      }

      // Returns a RASFiles collection holding the one path that was written.
      return new RASFiles() { filePath };
    }
  }

  /// <summary>
  /// Shared input for every certificate creation mode. The parameter set picks importing a PFX,
  /// importing key and certificate files, generating a self-signed certificate, writing a request
  /// file, or requesting from Let's Encrypt. Name, SiteId, Description, Usage (Gateway plus HALB by
  /// default) and Enabled apply to all sets.
  /// </summary>
  public class NewCertificateProcModel : BaseInputModel
  {
    /// <summary>
    /// Backing fields for the file-path properties; each holds the path after environment-variable
    /// expansion.
    /// </summary>
    private string _pfxFile;
    private string _privateKeyFile;
    private string _certificateFile;
    private string _requestFile;

    [Parameter(Mandatory = true, Position = 0)]
    [ValidateCertStrings]
    public string Name { get; set; }

    [Parameter(Mandatory = false, Position = 1)]
    [ValidateRange]
    public uint SiteId { get; set; }

    [Parameter(Mandatory = false)]
    [ValidateCertStrings]
    public string Description { get; set; }

    [Parameter(Mandatory = false)]
    public CertificateUsages Usage { get; set; } = CertificateUsages.Gateway | CertificateUsages.HALB;

    [Parameter(Mandatory = false)]
    public bool Enabled { get; set; } = true;

    [Parameter(ParameterSetName = "ImportPfx", Mandatory = true)]
    [ValidateLength]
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

    /// <summary>
    /// Optional PFX password, carried as a SecureString and turned to and from JSON by
    /// SecureStringConverter.
    /// </summary>
    [Parameter(ParameterSetName = "ImportPfx", Mandatory = false)]
    [RASOptions(HiddenInREST = true)]
    [ValidatePassword]
    [JsonConverter(typeof(SecureStringConverter))]
    public SecureString PfxPassword { get; set; }

    /// <summary>
    /// In the ImportCert set, both the private key file and the certificate file are mandatory,
    /// each up to 255 characters.
    /// </summary>
    [Parameter(ParameterSetName = "ImportCert", Mandatory = true)]
    [RASOptions(HiddenInREST = true)]
    [ValidateLength(0, 255)]
    [FilePath(".crt", ".key", ".p12", ".pem")]
    public string PrivateKeyFile
    {
      get => _privateKeyFile;
      set
      {
        if (value != null)
          _privateKeyFile = Environment.ExpandEnvironmentVariables(value);
      }
    }

    [Parameter(ParameterSetName = "ImportCert", Mandatory = true)]
    [RASOptions(HiddenInREST = true)]
    [ValidateLength(0, 255)]
    [FilePath(".crt", ".key", ".p12", ".pem")]
    public string CertificateFile
    {
      get => _certificateFile;
      set
      {
        if (value != null)
          _certificateFile = Environment.ExpandEnvironmentVariables(value);
      }
    }

    /// <summary>
    /// Defaults to 2048 bits. ValidateInputModel rejects the Unknown and 521 sizes for the three
    /// generate sets.
    /// </summary>
    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = false)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = false)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = false)]
    public CertificateKeySize KeySize { get; set; } = CertificateKeySize.KeySize2048;

    /// <summary>
    /// The default is the two-letter region code of the machine running the engine, taken when the
    /// model is constructed.
    /// </summary>
    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = false)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = false)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = false)]
    [ValidateCertStrings]
    public string CountryCode { get; set; } = System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName;

    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = false)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = false)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = false)]
    [ValidateCertStrings]
    public string FullStateOrProvince { get; set; }

    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = false)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = false)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = false)]
    [ValidateCertStrings]
    public string City { get; set; }

    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = false)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = false)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = false)]
    [ValidateCertStrings]
    public string Organisation { get; set; }

    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = false)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = false)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = false)]
    [ValidateCertStrings]
    public string OrganisationUnit { get; set; }

    /// <summary>
    /// Email and CommonName are mandatory in all three generate sets, while the other subject
    /// fields stay optional.
    /// </summary>
    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = true)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = true)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = true)]
    [ValidateEmail(1)]
    public string Email { get; set; }

    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = true)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = true)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = true)]
    [ValidateCertStrings]
    public string CommonName { get; set; }

    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = false)]
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = false)]
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = false)]
    [ValidateLength]
    [ValidateAlternateNames]
    public string AlternateNames { get; set; }

    /// <summary>
    /// The request output path accepts any extension and must not point at an existing file.
    /// </summary>
    [Parameter(ParameterSetName = "GenerateRequest", Mandatory = true)]
    [ValidateLength(0, 255)]
    [RASOptions(HiddenInREST = true)]
    [FilePath(".*")]
    public string RequestFile
    {
      get => _requestFile;
      set
      {
        if (value != null)
          _requestFile = Environment.ExpandEnvironmentVariables(value);
      }
    }

    /// <summary>
    /// Only used when generating a self-signed certificate; valid from 1 to 120 months, default 12.
    /// </summary>
    [Parameter(ParameterSetName = "GenerateSelfSigned", Mandatory = false)]
    [ValidateRange(1, 120)]
    public uint ExpireInMonths { get; set; } = 12;

    /// <summary>
    /// Supplying this switch selects the LetsEncrypt parameter set.
    /// </summary>
    [Parameter(ParameterSetName = "LetsEncrypt", Mandatory = true)]
    [RASOptions(ObjectSelector = true)]
    [JsonConverter(typeof(SwitchParameterConverter))]
    public SwitchParameter LetsEncrypt { get; set; }

    public override string DefaultParameterSetName()
    {
      return "GenerateSelfSigned";
    }

    public override bool ValidateInputModel()
    {
      if (ParameterSetName == "GenerateSelfSigned" || ParameterSetName == "GenerateRequest" || ParameterSetName == "LetsEncrypt")
      {
        // The RegionInfo constructor throws for a name it does not know. A culture name such as
        // "en-US" builds a region whose code "US" differs from the input, so the next check
        // rejects it.
        var region = new System.Globalization.RegionInfo(CountryCode);
        if (String.Compare(region.TwoLetterISORegionName, CountryCode, StringComparison.CurrentCultureIgnoreCase) != 0)
          throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_COUNTRY_CODE);
        // Normalizes the accepted code to the region's own casing; for example "gb" passes the
        // case-insensitive compare and is stored as "GB".
        CountryCode = region.TwoLetterISORegionName;

        if (KeySize == CertificateKeySize.KeySizeUnknown || KeySize == CertificateKeySize.KeySize521)
          throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_KEY_SIZE);
      }

      if (ParameterSetName == "GenerateRequest")
      {
        // A request file is newly written, so an existing file at RequestFile stops validation
        // with a resource-exists error.
        if (File.Exists(RequestFile))
          throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_REQUEST_FILE_ALREADY_EXISTS,
            RequestFile);
      }

      return base.ValidateInputModel();
    }
  }

  /// <summary>
  /// Uses the inherited default set, GenerateSelfSigned.
  /// </summary>
  public class GenerateSelfSignedCertificateProcModel : NewCertificateProcModel
  {
  }

  public class GenerateCertificateRequestProcModel : NewCertificateProcModel
  {
    public override string DefaultParameterSetName()
    {
      return "GenerateRequest";
    }
  }

  public class GenerateLetsEncryptCertificateProcModel : NewCertificateProcModel
  {
    /// <summary>
    /// Hides the inherited public switch with an internal one initialized to true, so code reading
    /// LetsEncrypt through this type sees it already set.
    /// </summary>
    internal new SwitchParameter LetsEncrypt { get; set; } = true;

    public override string DefaultParameterSetName()
    {
      return "LetsEncrypt";
    }
  }

  /// <summary>
  /// Defaults to the ImportCert set, which needs PrivateKeyFile and CertificateFile.
  /// </summary>
  public class ImportCertificateProcModel : NewCertificateProcModel
  {
    public override string DefaultParameterSetName()
    {
      return "ImportCert";
    }
  }

  /// <summary>
  /// Defaults to the ImportPfx set, which needs PfxFile and optionally PfxPassword.
  /// </summary>
  public class ImportPfxProcModel : NewCertificateProcModel
  {
    public override string DefaultParameterSetName()
    {
      return "ImportPfx";
    }
  }
}
