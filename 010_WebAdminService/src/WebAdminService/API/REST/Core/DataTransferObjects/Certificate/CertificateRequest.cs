/*
 * Request bodies for certificate creation and import: shared name, site, description, usage and
 * enabled fields, plus uploaded files for the two import forms. Each import request's
 * PopulateProcModel fills the base fields, saves every upload to a temp file under Certificates
 * and puts the resulting paths on the proc model; DeleteTmpCertFiles later removes those same
 * files, so it must run after PopulateProcModel.
 */
using Microsoft.AspNetCore.Http;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.CertificateProc;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Core.DataTransferObjects.Certificate;

public class CertificateRequest : RASDataTransferObj {
    public string? Name { get; set; }
    public uint SiteId { get; set; }
    public string? Description { get; set; }
    public CertificateUsages? Usage { get; set; }
    public bool? Enabled { get; set; }
}

public class ImportCertificateRequest : CertificateRequest {
    public IFormFile? CertificateFile { get; set; }
    public IFormFile? PrivateKeyFile { get; set; }

    private string? pathCertificate;
    private string? pathPrivateKey;


    public override TProcModel PopulateProcModel<TProcModel>(TProcModel procModel) {
        // procModel must be an ImportCertificateProcModel; otherwise the as-cast yields null and
        // the dereference of model below throws.
        var model = base.PopulateProcModel(procModel) as ImportCertificateProcModel;

        // Store certificate and private key in a different folder
        var certDirectory = FileManager.CreateTempDirectory("Certificates");

        // Falls back to a fixed name only when Path.GetFileName returns null; GetFileName also
        // strips any directory part of the uploaded name.
        pathCertificate = FileManager.CreateTempFile("Certificates\\" + (Path.GetFileName(CertificateFile!.FileName) ?? "Certificate"));
        pathPrivateKey = FileManager.CreateTempFile("Certificates\\" + (Path.GetFileName(PrivateKeyFile!.FileName) ?? "PrivateKey"));

        // Save certificate and private key
        FileManager.Save(pathCertificate, CertificateFile!);
        FileManager.Save(pathPrivateKey, PrivateKeyFile!);

        model!.CertificateFile = pathCertificate;
        model.AddBoundParameter(nameof(model.CertificateFile));
        model.PrivateKeyFile = pathPrivateKey;
        model.AddBoundParameter(nameof(model.PrivateKeyFile));
        return procModel;
    }

    /// <summary>
    /// Paths come from the last PopulateProcModel call; before it, both fields are null.
    /// </summary>
    internal void DeleteTmpCertFiles() {
        FileManager.Delete(pathCertificate!);
        FileManager.Delete(pathPrivateKey!);
    }
}

public class ImportPfxRequest : CertificateRequest {
    public string? PfxPassword { get; set; }
    public IFormFile? PfxFile { get; set; }

    private string? filePath;


    public override TProcModel PopulateProcModel<TProcModel>(TProcModel procModel) {
        // Requires an ImportPfxProcModel, as the certificate import requires its own proc model
        // type.
        var model = base.PopulateProcModel(procModel) as ImportPfxProcModel;

        // Store the PFX file in a different folder
        var certDirectory = FileManager.CreateTempDirectory("Certificates");

        filePath = FileManager.CreateTempFile("Certificates\\" + (Path.GetFileName(PfxFile!.FileName) ?? "PfxFile"));

        // Save the PFX file
        FileManager.Save(filePath, PfxFile!);

        model!.PfxFile = filePath;
        model.AddBoundParameter(nameof(model.PfxFile));

        return procModel;
    }

    internal void DeleteTmpCertFiles() {
        FileManager.Delete(filePath!);
    }
}
