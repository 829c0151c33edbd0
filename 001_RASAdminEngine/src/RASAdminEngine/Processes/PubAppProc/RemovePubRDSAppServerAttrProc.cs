/*
 * Removes an RDS application's per-server attributes for one server. The process is the shared
 * BaseSetPubItemProc, whose SubProcess calls this model's UpdateObject and then saves the item.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    [SignalRCommand("Remove", "PubRDSAppServerAttr", typeof(RemovePubRDSAppServerAttrProc), typeof(RemovePubRDSAppServerAttrProcModel), APIVersion.v5)]
    public class RemovePubRDSAppServerAttrProc : BaseSetPubItemProc
    {
        public RemovePubRDSAppServerAttrProc(Context context) : base(context)
        {
        }
    }

    public class RemovePubRDSAppServerAttrProcModel : BaseSetPubItemProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange(ProcessConstants.MinUInt32, ProcessConstants.MaxUInt32)]
        public uint ServerID { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
            {
                return false;
            }
            // The requested server id is written onto the app object before RemoveServerAttributes
            // runs. That call takes no id argument. Returns false only for a null model.
            var typeObj = (PubRDSApp)model;
            typeObj.ServerId = ServerID;
            typeObj.RemoveServerAttributes();
            return true;
        }
    }
}
