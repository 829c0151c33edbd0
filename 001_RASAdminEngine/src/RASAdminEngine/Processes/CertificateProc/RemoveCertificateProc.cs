/*
 * Deletes one certificate, identified by name with an optional site, by numeric id, or by a piped
 * Certificate object. BeginProcess finds the certificate through CertificateProcessHelper using
 * the lookup that matches the parameter set. It then passes the result to RemoveCertObj and
 * returns nothing.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.CertificateProc
{
    public class RemoveCertificateProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = ParameterSetId.NAME, Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = ParameterSetId.NAME, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = ParameterSetId.ID, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// A piped Certificate binds here. Only its Id is used to look the certificate up again.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetId.INPUTOBJECT, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Certificate InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return ParameterSetId.NAME;
        }
    }

    [SignalRCommand("Remove", "Certificate", typeof(RemoveCertificateProc), typeof(RemoveCertificateProcModel), APIVersion.v5)]
    public class RemoveCertificateProc : BaseProcess<RemoveCertificateProcModel>
    {
        private readonly CertificateProcessHelper CertificateProcessHelper;
        public RemoveCertificateProc(Context context) : base(context)
        {
            CertificateProcessHelper = new CertificateProcessHelper(CurrentSession);
        }
        protected override object BeginProcess()
        {
            Certificate certObj;
            switch (InputModel.ParameterSetName)
            {
                case ParameterSetId.NAME:
                    // The third argument is false here, whereas the Set command passes true to the
                    // same lookups.
                    certObj = CertificateProcessHelper.GetCertObjByName(InputModel.Name, InputModel.SiteId, false);
                    break;
                case ParameterSetId.ID:
                case ParameterSetId.INPUTOBJECT:
                {
                    // In the ID set InputObject is null, so ?? falls back to Id. In the
                    // input-object set the piped certificate's Id is used; for example, a piped
                    // certificate with Id 12 gives 12.
                    var id = InputModel?.InputObject?.Id ?? InputModel.Id;
                    certObj = CertificateProcessHelper.GetCertObjByID(id, false);
                    break;
                }
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Reached only after one of the lookups has run; an unknown set name throws before
            // this point.
            CertificateProcessHelper.RemoveCertObj(certObj);
            return null;
        }
    }
}
