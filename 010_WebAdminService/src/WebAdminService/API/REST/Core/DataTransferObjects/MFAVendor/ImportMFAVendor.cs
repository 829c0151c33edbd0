/*
 * Import request for MFA vendor details: PopulateProcModel saves the uploaded VendorFile to a temp
 * file under MFAVendor, sets ImportVendor true and passes the path on, and DeleteTmpCertFiles
 * removes that file afterwards.
 */
using Microsoft.AspNetCore.Http;
using RASAdminEngine.Processes.MFAProc;
using WebAdminService.API.REST.Core.Interfaces;

namespace WebAdminService.API.REST.Core.DataTransferObjects.MFAVendor;

public class ImportMFAVendorDetailsRequest : RASDataTransferObj {
    public IFormFile? VendorFile { get; set; }
    public string? VendorFilePath { get; set; }

    public override TProcModel PopulateProcModel<TProcModel>(TProcModel procModel) {
        var model = base.PopulateProcModel(procModel) as InvokeMFAProcModel;

        // Store the vendor file in a separate folder
        var certDirectory = FileManager.CreateTempDirectory("MFAVendor");

        // Overwrites any VendorFilePath bound from the request with the temp path; procModel must
        // be an InvokeMFAProcModel.
        VendorFilePath = FileManager.CreateTempFile("MFAVendor\\" + (Path.GetFileName(VendorFile!.FileName) ?? "VendorDetails"));

        // Save the vendor file
        FileManager.Save(VendorFilePath, VendorFile!);

        model!.ImportVendor = true;
        model.AddBoundParameter(nameof(model.ImportVendor));
        model.VendorFile = VendorFilePath;
        model.AddBoundParameter(nameof(model.VendorFile));
        return procModel;
    }
     
    internal void DeleteTmpCertFiles() {
        FileManager.Delete(VendorFilePath!);
    }
}
