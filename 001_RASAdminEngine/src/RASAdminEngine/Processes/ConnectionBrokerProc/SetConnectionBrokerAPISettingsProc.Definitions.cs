/*
 * Input for changing a connection broker's API settings: an optional site selector and an optional
 * encryption certificate id, which UpdateObject applies.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels.ConnectionBrokers;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    #region Input Model


    public class SetConnectionBrokerAPISettingsProcModel : BaseInputModel<CBAPISettings>
    {

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(0, uint.MaxValue)]
        public uint? EncryptionCertificateId { get; set; }

        public override bool UpdateObject(CBAPISettings model)
        {            
            if (model == null)
                return false;


            // Only a supplied id is applied: null keeps the current value, while 7 replaces it
            // with 7.
            model.EncryptionCertificateId = EncryptionCertificateId ?? model.EncryptionCertificateId;
            return true;
        }

    }
    #endregion
}
